// Stand-in for ArcObjects' shapefile workspace: a folder of shapefiles whose attribute tables are
// read from the real .dbf files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using NetTopologySuite.IO.Esri.Dbf;

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class ShapefileWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (!Directory.Exists(fileName))
                throw new DirectoryNotFoundException("No shapefile workspace at " + fileName);
            return new ShapefileWorkspace(fileName);
        }
    }

    internal class ShapefileWorkspace : IWorkspace, IFeatureWorkspace
    {
        public ShapefileWorkspace(string pathName) { PathName = pathName; }

        public string PathName { get; private set; }

        public IEnumDataset get_Datasets(esriDatasetType datasetType)
        {
            throw new NotSupportedException("The stand-in does not list a shapefile workspace's datasets.");
        }

        public IFeatureClass OpenFeatureClass(string name)
        {
            string dbfPath = Path.Combine(PathName, name + ".dbf");
            if (!File.Exists(dbfPath))
                throw new FileNotFoundException("No shapefile named " + name + " in " + PathName, dbfPath);
            return new ShapefileFeatureClass(name, dbfPath);
        }
    }

    /// <summary>
    /// Fields come from the .dbf alone; an ArcObjects shapefile feature class lists FID and Shape
    /// before them.
    /// </summary>
    internal class ShapefileFeatureClass : IFeatureClass, IFields
    {
        private readonly string _dbfPath;
        private readonly List<IField> _fields;

        public ShapefileFeatureClass(string name, string dbfPath)
        {
            AliasName = name;
            _dbfPath = dbfPath;
            using (DbfReader reader = new DbfReader(dbfPath, null))
                _fields = reader.Fields.Select(f => (IField)new Field(f.Name)).ToList();
        }

        public string AliasName { get; private set; }
        public IFields Fields { get { return this; } }
        public int FieldCount { get { return _fields.Count; } }
        public IField get_Field(int index) { return _fields[index]; }

        /// <summary>
        /// The filter and recycling are ignored: all rows come back through one reused object,
        /// where ArcObjects, with recycling false, gives a new feature on each call.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter filter, bool recycling)
        {
            return new Cursor(new DbfReader(_dbfPath, null));
        }

        private class Field : IField
        {
            public Field(string name) { Name = name; }
            public string Name { get; private set; }
        }

        private class Cursor : IFeatureCursor, IFeature
        {
            private readonly DbfReader _reader;
            private object[] _values;

            public Cursor(DbfReader reader) { _reader = reader; }

            public IFeature NextFeature()
            {
                if (!_reader.Read())
                {
                    _reader.Dispose();
                    return null;
                }
                _values = _reader.Fields.Select(f => f.Value).ToArray();
                return this;
            }

            public object get_Value(int index) { return _values[index]; }
        }
    }
}
