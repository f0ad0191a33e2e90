/*
 * ArcMap add-in button that looks up a dockable window by UID string on each click. If the window
 * exists and is visible, it floats the window, passes it through a resize and docks it at the top.
 * An absent or hidden window is left alone.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;


namespace SLR_surface_calculator
{
    public class DockSLRcmdbtn : Button
    {
        private static IDockableWindow s_dockWindow = null;

        public DockSLRcmdbtn()
        {

        }

        protected override void OnClick()
        {
            UID windowID = new UIDClass();
            windowID.Value = "Bradazo_Center_SLR_surface_calculator_SLRDockableWindow1";
            s_dockWindow = ArcMap.DockableWindowManager.GetDockableWindow(windowID);  //Dock window

            if (s_dockWindow != null)
            {
                if (s_dockWindow.IsVisible())
                {
                    s_dockWindow.Dock(esriDockFlags.esriDockFloat); 
                    // Factors of 1 keep the size: a 300 by 200 window moves to 0,0 and stays 300
                    // by 200.
                    ResizeDockableWindow(s_dockWindow, 1, 1);
                    s_dockWindow.Dock(esriDockFlags.esriDockTop);
                }
            }
        }
        public void ResizeDockableWindow(IDockableWindow dockableWindow, int width, int height)
        {
            IWindowPosition windowPosition = dockableWindow as IWindowPosition;
            if (windowPosition != null)
            {
                // Only a normal-state window is moved; minimized or maximized ones are skipped.
                if (windowPosition.State == esriWindowState.esriWSNormal)
                {
                    windowPosition.Move(0, 0, windowPosition.Width * width, windowPosition.Height * height);
                }
            }
        }

        protected override void OnUpdate()
        {
        }
    }
}
