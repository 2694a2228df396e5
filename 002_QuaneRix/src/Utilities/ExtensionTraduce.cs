/*
 * Translates the captions of a Windows Forms control tree using a text file whose lines start with
 * a key built from each original caption. ControlTraduce resolves the file, collects labels,
 * buttons, tab pages, check boxes, radio buttons, group boxes and grids below the root, and
 * replaces each caption or grid column header with the text that follows its key. GenerateFile
 * works the other way: it appends key lines built from the current captions, ready to be edited
 * into translations. Both depend on TraduceData.GenerateKeyPlusEq giving the same key for the same
 * caption.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Windows.Forms;


namespace QuaneRix.Utilities
{
    public static class ExtensionsTraduce
    {

        public static bool FormTraduce(this Form frm, string fileTraduce)
        {         
              return ControlTraduce(frm, fileTraduce);       
        }


        public static bool ControlTraduce(this Control frm, string fileTraduce)
        {         

            // A bare name such as main becomes main.ini. When the name has no backslash and the
            // file exists in LangLocation, it is taken from there; otherwise it is used as given,
            // relative to the working directory.
            if (!fileTraduce.EndsWith(".ini")) fileTraduce += ".ini";

            if (!fileTraduce.Contains(@"\"))
            {
                if (File.Exists(QuaneRix.Application.Environment.LangLocation + fileTraduce))
                    fileTraduce = QuaneRix.Application.Environment.LangLocation + fileTraduce;
            }

            if (!File.Exists(fileTraduce)) return false;
            string[]  strings= File.ReadAllLines(fileTraduce);
            List<Control> lstControls = GetAllControlsTraduce(frm);

            // The root control's own caption is translated first, before its descendants.
            frm.Text = TraduceSingle(frm, strings);
            foreach (Control c in lstControls)
            {
                if (c.GetType() == typeof(DataGridView))
                {
                    DataGridView dgw = c as DataGridView;
                    foreach (DataGridViewColumn dgwc in dgw.Columns)
                    {
                        dgwc.HeaderText = TraduceSingle(dgwc, strings);
                    }
                }
                else
                    c.Text = TraduceSingle(c, strings);
            }

            // When the root itself is a grid, its column headers are handled here, because the
            // collected list holds only descendants.
            if (frm.GetType() == typeof(DataGridView))
            {
                DataGridView dgw = (DataGridView)frm;
                for (int i = 0; i < dgw.Columns.Count; i++)
                {
                    DataGridViewColumn dgwc = dgw.Columns[i];
                    dgwc.HeaderText = TraduceSingle(dgwc, strings);
                }

            }


            return File.Exists(fileTraduce);
        }

        /// <summary>
        /// Uses fileTraduce exactly as given, with no .ini suffix and no language-folder lookup,
        /// and translates only this control's own Text.
        /// </summary>
        public static bool SingleControlTraduce(this Control frm, string fileTraduce)
        {
            if (!File.Exists(fileTraduce)) return false;
            string[] strings = File.ReadAllLines(fileTraduce);
            frm.Text = TraduceSingle(frm, strings);
            return File.Exists(fileTraduce);
        }

        /// <summary>
        /// Takes the first line that starts with the caption's key and returns that line with the
        /// key text removed; without a matching line the caption is kept. A matching line with
        /// nothing after the key gives an empty caption.
        /// </summary>
        private static string TraduceSingle(Control c, string[] strings)
        {
            string t = c.Text;
            string key = TraduceData.GenerateKeyPlusEq(c.Text);
            string v = strings.Where(x => x.StartsWith(key)).FirstOrDefault();            
            if (!string.IsNullOrEmpty(v))
            {               
                t = v.Replace(key, "");
            }
         return t;
        }

        private static string TraduceSingle(DataGridViewColumn c, string[] strings)
        {
            string t = c.HeaderText;
            string key = TraduceData.GenerateKeyPlusEq(c.HeaderText);
            string v = strings.Where(x => x.StartsWith(key)).FirstOrDefault();            
            if (!string.IsNullOrEmpty(v))
            {               
                t = v.Replace(key, "");
            }
         return t;
        }


        #region GenerarIni    
        /// <summary>
        /// Generar un fichero basico con el contenido de la aplicacion
        /// </summary>
        public static bool GenerateFile(this Control frm, string fileConf)
        {
            string s = "";

            FileInfo fil = new FileInfo(fileConf);
            string content = "";
            if (fil.Exists) content = File.ReadAllText(fileConf);

            //Probar si no existe el fichero
            if (!fil.Directory.Exists) fil.Directory.Create();
            // The [strings] header is written only when the file is missing or empty, so repeated
            // runs append further key lines, duplicates included, below the existing header. The
            // root's own caption and the grid column headers are not written.
            if (string.IsNullOrEmpty(content))
                s += "[strings]" + Environment.NewLine;
            
            List<Control> lstControls = GetAllControlsTraduce(frm);
            foreach (Control c in lstControls)
            {
                string line = string.Format(TraduceData.GenerateKeyPlusEq(c.Text) + "{0}", c.Text);
                s += line + Environment.NewLine;
             }

            File.AppendAllText(fileConf, s);

            return true;
        }

        #endregion

        #region GetControls


        /// <summary>
        /// Controls are grouped by type in a fixed order, so all labels come before all buttons and
        /// so on, regardless of form layout.
        /// </summary>
        private static List<Control> GetAllControlsTraduce(Control frm)
        {
            List<Control> lstControls = GetAll(frm, typeof(Label)).ToList();
            lstControls.AddRange(GetAll(frm, typeof(Button)).ToList());
            lstControls.AddRange(GetAll(frm, typeof(TabPage)).ToList());
            lstControls.AddRange(GetAll(frm, typeof(CheckBox)).ToList());
            lstControls.AddRange(GetAll(frm, typeof(RadioButton)).ToList());
            lstControls.AddRange(GetAll(frm, typeof(System.Windows.Forms.ColumnHeader)).ToList());            
            lstControls.AddRange(GetAll(frm, typeof(System.Windows.Forms.GroupBox)).ToList());
            lstControls.AddRange(GetAll(frm, typeof(System.Windows.Forms.DataGridView)).ToList());//Datagridview


            return lstControls;
        }

        /// <summary>
        /// Matches the exact runtime type, so a control derived from, say, Label is not collected.
        /// At each level the descendants of the children come before the children themselves.
        /// </summary>
        public static IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls).Where<Control>(c => c.GetType() == type);
        }

        private static bool RecursiveTraduceControl(Control c)
        {
            return
                (c.GetType() == typeof(Label) ||
                c.GetType() == typeof(Button) ||
                c.GetType() == typeof(TabPage) ||
                c.GetType() == typeof(CheckBox) ||
                c.GetType() == typeof(RadioButton) ||
                c.GetType() == typeof(ColumnHeader) ||
                c.GetType() == typeof(GroupBox));
        }
        #endregion Controls
    }


}
