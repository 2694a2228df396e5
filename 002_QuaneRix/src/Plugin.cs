/*
 * Plugin is an empty class with only a parameterless constructor and no state.
 */
namespace QuaneRix
{
    public class Plugin
    {
        public Plugin()
        {
        }
    }
}
