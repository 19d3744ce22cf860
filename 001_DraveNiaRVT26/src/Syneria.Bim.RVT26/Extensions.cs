using Autodesk.Revit.UI;
using System.Reflection;

namespace Syneria.Bim.RVT26.Extensions
{
    public static class UIControlledApplicationExtensions
    {
        /// <summary>
        /// The UIApplication behind the UIControlledApplication that Revit hands to OnStartup.
        /// Revit keeps it in the private field m_uiapplication, so it is read by reflection.
        /// </summary>
        public static UIApplication GetUIApp(this UIControlledApplication application)
        {
            FieldInfo field = typeof(UIControlledApplication).GetField("m_uiapplication", BindingFlags.NonPublic | BindingFlags.Instance);
            return field?.GetValue(application) as UIApplication;
        }
    }
}
