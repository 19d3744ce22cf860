/*
 * Holds the constant names and the dockable pane GUID shared by ribbon setup, pane registration
 * and the toggle command.
 */
namespace DraveNia.RVT26.Plugin
{
    public static class BaseData
    {
        public const string RIBBON_PANEL_TITLE = "SelroTia AddOn";
        public const string RIBBON_PANE_NAME = "SYTAVO_MainView";
        public const string DOCKABLE_PANE_ID = "059ce744-e13d-45b2-b81f-092d6017ec78";
        public const string RIBBON_TAB_NAME = "SelroTia";
    }
}
