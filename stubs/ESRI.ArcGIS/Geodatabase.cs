// Stand-in for ArcObjects' geodatabase: workspaces, datasets, feature classes and cursors.
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriDatasetType { esriDTAny, esriDTFeatureClass, esriDTRasterDataset }

    public interface IWorkspace
    {
        string PathName { get; }
        IEnumDataset get_Datasets(esriDatasetType datasetType);
    }

    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
    }

    public interface IDataset
    {
        string Name { get; }
        IWorkspace Workspace { get; }
        esriDatasetType Type { get; }
    }

    public interface IEnumDataset
    {
        IDataset Next();
    }

    public interface IField
    {
        string Name { get; }
    }

    public interface IFields
    {
        int FieldCount { get; }
        IField get_Field(int index);
    }

    public interface IQueryFilter { }

    /// <summary>
    /// IFeature here only reads values by index; the ArcObjects interface also gives the shape and
    /// object ID and can set and store values.
    /// </summary>
    public interface IFeature
    {
        object get_Value(int index);
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IFeatureClass
    {
        string AliasName { get; }
        IFields Fields { get; }
        IFeatureCursor Search(IQueryFilter filter, bool recycling);
    }

    public interface IFeatureWorkspace
    {
        IFeatureClass OpenFeatureClass(string name);
    }

    public interface IRasterDataset { }

    public interface IRasterWorkspaceEx
    {
        IRasterDataset OpenRasterDataset(string name);
    }
}
