// Stand-in for ArcObjects' maps and layers: a map keeps its layers and graphics and is its own
// active view, as in ArcMap's data view.
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase { esriViewNone, esriViewGeography, esriViewGeoSelection, esriViewGraphics }

    public interface ILayer
    {
        string Name { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
    }

    public interface IGeoFeatureLayer : IFeatureLayer { }

    public class FeatureLayerClass : IGeoFeatureLayer
    {
        public string Name { get; set; }
        public IFeatureClass FeatureClass { get; set; }
    }

    public interface IRasterLayer : ILayer
    {
        void CreateFromDataset(IRasterDataset dataset);
    }

    public class RasterLayerClass : IRasterLayer
    {
        private IRasterDataset _dataset;
        public string Name { get; set; }
        public void CreateFromDataset(IRasterDataset dataset) { _dataset = dataset; }
    }

    public interface IElement
    {
        IGeometry Geometry { get; set; }
    }

    public interface IFillShapeElement
    {
        IFillSymbol Symbol { get; set; }
    }

    public class RectangleElementClass : IElement, IFillShapeElement
    {
        public IGeometry Geometry { get; set; }
        public IFillSymbol Symbol { get; set; }
    }

    public interface IGraphicsContainer
    {
        void AddElement(IElement element, int zorder);
        void DeleteAllElements();
    }

    public interface IMap
    {
        ISpatialReference SpatialReference { get; set; }
        void AddLayer(ILayer layer);
    }

    public interface IActiveView
    {
        IMap FocusMap { get; }
        IScreenDisplay ScreenDisplay { get; }
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
        short get_ScreenCacheID(esriViewDrawPhase phase, object data);
    }

    public class MapClass : IMap, IActiveView, IGraphicsContainer
    {
        private readonly List<ILayer> _layers = new List<ILayer>();
        private readonly List<IElement> _graphics = new List<IElement>();
        private readonly ScreenDisplayClass _screenDisplay = new ScreenDisplayClass();

        public ISpatialReference SpatialReference { get; set; } = new UnknownCoordinateSystemClass();
        public IList<IElement> Graphics { get { return _graphics.AsReadOnly(); } }
        public void AddLayer(ILayer layer) { _layers.Add(layer); }

        public IMap FocusMap { get { return this; } }
        public IScreenDisplay ScreenDisplay { get { return _screenDisplay; } }
        /// <summary>
        /// PartialRefresh does nothing here, where ArcMap redraws the given phase.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope) { }
        /// <summary>
        /// Always gives the no-cache value here, whatever the phase, unlike ArcMap, which gives
        /// that phase's own cache.
        /// </summary>
        public short get_ScreenCacheID(esriViewDrawPhase phase, object data) { return (short)esriScreenCache.esriNoScreenCache; }

        public void AddElement(IElement element, int zorder) { _graphics.Insert(zorder, element); }
        public void DeleteAllElements() { _graphics.Clear(); }
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    using ESRI.ArcGIS.Carto;

    public interface IMxDocument : IDocument
    {
        IActiveView ActiveView { get; }
        IMap FocusMap { get; }
    }

    public class MxDocumentClass : IMxDocument
    {
        private readonly MapClass _map;

        public MxDocumentClass(MapClass map) { _map = map; }

        public IActiveView ActiveView { get { return _map; } }
        public IMap FocusMap { get { return _map; } }
    }
}
