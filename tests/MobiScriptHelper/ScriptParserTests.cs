/*
 * Tests ScriptParser on a script with one @VAR declaration and a main call: reading values,
 * rewriting a variable inside a given string, and editing a parameter of the main call through
 * ModifiedScript.
 */
using MelbeRo.Utils;
using Xunit;

namespace AsistElemBajoEscalera.Tests.MobiScriptHelper
{
    public class ScriptParserTests
    {
        private const string SCRIPT = "@VAR(\"ANCHO\"=600,T=\"Ancho\") CAJA(LMIN=300,LMAX=900)";

        [Fact]
        public void Parser_ReadsVariablesAndParametersAndSetsThem()
        {
            ScriptParser parser = new ScriptParser(SCRIPT);

            Assert.True(parser.HaveVars);
            Assert.Equal("600", parser.Variables["ANCHO"].VarValue);
            Assert.Equal("Ancho", parser.Variables["ANCHO"].VarText);
            // Principal is what follows the @VAR declarations.
            Assert.Equal("CAJA(LMIN=300,LMAX=900)", parser.Principal);
            Assert.Equal("900", parser.RecuperaValorParametroDePrincipal("LMAX"));
            Assert.Equal(300, parser.LMINint);
            // HMIN is absent from the main call, so its int reads as -1.
            Assert.Equal(-1, parser.HMINint);

            Assert.Equal("600", parser.RecuperarValorVariable(SCRIPT, "ANCHO"));
            // Works on the string passed in: ModifiedScript below still has ANCHO=600, and the T
            // text is kept.
            string cambiado = parser.EstablecerValorVariable(SCRIPT, "ANCHO", "750");
            Assert.Equal("@VAR(\"ANCHO\"=750,T=\"Ancho\") CAJA(LMIN=300,LMAX=900)", cambiado);

            parser.EstableceValorParametroDePrincipal("LMAX", "800");
            Assert.Equal("@VAR(\"ANCHO\"=600,T=\"Ancho\") CAJA(LMIN=300,LMAX=800)", parser.ModifiedScript);
        }

        [Fact]
        public void Parser_VariableAusenteOValorAlFinalYCorchetesConservanElScript()
        {
            ScriptParser parser = new ScriptParser("CAJA(LMIN=300) PATA[2]");

            // Sin la variable el script no cambia; con su valor al final se lee y se sustituye entero
            Assert.Equal(SCRIPT, parser.EstablecerValorVariable(SCRIPT, "ALTO", "700"));
            Assert.Equal("600", parser.RecuperaValor("\"=600"));
            Assert.Equal("\"=750", parser.ColocaValorVariable("\"=600", "750"));
            // Nothing was set on this parser, so ModifiedScript equals its input, brackets
            // included.
            Assert.Equal("CAJA(LMIN=300) PATA[2]", parser.ModifiedScript);
        }
    }
}
