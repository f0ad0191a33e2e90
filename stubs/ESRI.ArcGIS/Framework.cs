// Stand-in for ArcMap's application and dockable windows.
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public enum esriDockFlags { esriDockShow, esriDockFloat, esriDockLeft, esriDockRight, esriDockTop, esriDockBottom }

    public enum esriWindowState { esriWSNormal, esriWSMinimize, esriWSMaximize }

    public interface IDocument { }

    public interface ICommandItem { }

    public interface IApplication
    {
        IDocument Document { get; }
        ICommandItem CurrentTool { get; set; }
    }

    public interface IDockableWindow
    {
        bool IsVisible();
        void Show(bool show);
        void Dock(esriDockFlags dockFlags);
    }

    public interface IWindowPosition
    {
        int Left { get; }
        int Top { get; }
        int Width { get; }
        int Height { get; }
        esriWindowState State { get; }
        void Move(int left, int top, int width, int height);
    }

    public interface IDockableWindowManager
    {
        IDockableWindow GetDockableWindow(UID id);
    }

    public class ApplicationClass : IApplication, IDockableWindowManager
    {
        private readonly Dictionary<string, IDockableWindow> _dockableWindows = new Dictionary<string, IDockableWindow>();

        public ApplicationClass(IDocument document) { Document = document; }

        public IDocument Document { get; private set; }

        public ICommandItem CurrentTool { get; set; }

        public void RegisterDockableWindow(string id, IDockableWindow window) { _dockableWindows[id] = window; }

        public IDockableWindow GetDockableWindow(UID id)
        {
            IDockableWindow window;
            return _dockableWindows.TryGetValue(id.Value.ToString(), out window) ? window : null;
        }
    }

    public class DockableWindowClass : IDockableWindow, IWindowPosition
    {
        private bool _visible;

        public DockableWindowClass(esriDockFlags dockState, int width, int height)
        {
            DockState = dockState;
            Width = width;
            Height = height;
        }

        public esriDockFlags DockState { get; private set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public esriWindowState State { get; set; }

        public bool IsVisible() { return _visible; }

        /// <summary>
        /// Show, Dock and Move only record their arguments; in ArcMap they change the window on
        /// screen.
        /// </summary>
        public void Show(bool show) { _visible = show; }

        public void Dock(esriDockFlags dockFlags) { DockState = dockFlags; }

        public void Move(int left, int top, int width, int height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }
    }
}
