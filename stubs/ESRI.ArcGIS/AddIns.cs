// Stand-in for ArcMap's add-in framework: the host calls the public members below where ArcMap
// would call the add-in's overrides.
using System;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>Keeps the application the host hands the add-in.</summary>
    public static class AddInFramework
    {
        public static IApplication Application { get; set; }
    }

    public abstract class Command
    {
        public bool Enabled { get; protected set; } = true;

        public void Update() { OnUpdate(); }

        protected virtual void OnUpdate() { }
    }

    public abstract class Button : Command
    {
        public void Click() { OnClick(); }

        protected virtual void OnClick() { }
    }

    public abstract class Tool : Command, ICommandItem
    {
        public class MouseEventArgs : EventArgs { }

        public void Activate() { OnActivate(); }

        public void MouseDown(MouseEventArgs arg) { OnMouseDown(arg); }

        protected virtual void OnActivate() { }

        protected virtual void OnMouseDown(MouseEventArgs arg) { }

        protected virtual void OnDoubleClick() { }
    }

    public abstract class DockableWindow : IDisposable
    {
        public IntPtr CreateChild() { return OnCreateChild(); }

        protected virtual IntPtr OnCreateChild() { return IntPtr.Zero; }

        public void Dispose() { Dispose(true); }

        protected virtual void Dispose(bool disposing) { }
    }
}
