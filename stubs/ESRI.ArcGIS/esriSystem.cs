// Stand-in for ArcObjects' system types.
namespace ESRI.ArcGIS.esriSystem
{
    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
    }
}

// Namespaces the add-in names only in using lines.
namespace ESRI.ArcGIS.Editor { public interface IEditor { } }
namespace ESRI.ArcGIS.Geoprocessing { public interface IGeoProcessor { } }
namespace ESRI.ArcGIS.DataSourcesRaster { public interface IRasterWorkspace { } }
