using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;

namespace SLR_surface_calculator
{
    /// <summary>
    /// What the add-in build generates from Config.esriaddinx: the add-in's way to the application
    /// that the host hands it through the add-in framework.
    /// </summary>
    internal static class ArcMap
    {
        public static IApplication Application
        {
            get { return AddInFramework.Application; }
        }

        public static IDockableWindowManager DockableWindowManager
        {
            get { return Application as IDockableWindowManager; }
        }
    }
}
