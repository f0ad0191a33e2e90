// Stand-in for ArcCatalog's browse dialog: it returns what the host's user picks, when the
// dialog's filter accepts it, or nothing.
using System.IO;
using ESRI.ArcGIS.Catalog;

namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObject
    {
        string FullName { get; }
    }

    public interface IEnumGxObject
    {
        IGxObject Next();
    }

    public interface IGxObjectFilter
    {
        bool CanChooseObject(IGxObject obj);
    }
}

namespace ESRI.ArcGIS.CatalogUI
{
    public interface IGxDialog
    {
        string Title { get; set; }
        bool AllowMultiSelect { get; set; }
        IGxObjectFilter ObjectFilter { get; set; }
        bool DoModalOpen(int parentWindow, out IEnumGxObject selection);
    }

    public class GxDialogClass : IGxDialog
    {
        /// <summary>The path the host's user picks in the next dialog; null when the user cancels.</summary>
        public static string UserPick { get; set; }

        public string Title { get; set; }
        public bool AllowMultiSelect { get; set; }
        public IGxObjectFilter ObjectFilter { get; set; }

        public bool DoModalOpen(int parentWindow, out IEnumGxObject selection)
        {
            selection = null;
            if (UserPick == null) return false;
            GxObject picked = new GxObject(UserPick);
            if (ObjectFilter != null && !ObjectFilter.CanChooseObject(picked)) return false;
            selection = picked;
            return true;
        }

        private class GxObject : IGxObject, IEnumGxObject
        {
            private bool _read;
            public GxObject(string fullName) { FullName = fullName; }
            public string FullName { get; private set; }
            public IGxObject Next()
            {
                if (_read) return null;
                _read = true;
                return this;
            }
        }
    }

    /// <summary>Raster datasets: a raster file, or a folder as a grid is.</summary>
    public class GxFilterRasterDatasetsClass : IGxObjectFilter
    {
        public bool CanChooseObject(IGxObject obj) { return File.Exists(obj.FullName) || Directory.Exists(obj.FullName); }
    }

    /// <summary>Workspaces: a folder, or a file geodatabase's folder.</summary>
    public class GxFilterWorkspacesClass : IGxObjectFilter
    {
        public bool CanChooseObject(IGxObject obj) { return Directory.Exists(obj.FullName); }
    }
}
