// Stand-in for ArcObjects' display: symbols keep what they are given, and the rubber band
// returns the rectangle the host's user drags on the screen display.
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleLineStyle { esriSLSSolid, esriSLSDash, esriSLSNull }

    public enum esriSimpleFillStyle { esriSFSSolid, esriSFSHollow }

    public enum esriScreenCache : short { esriNoScreenCache = -1 }

    public interface IColor { }

    public interface IRgbColor : IColor
    {
        int Red { get; set; }
    }

    public class RgbColorClass : IRgbColor
    {
        public int Red { get; set; }
    }

    public interface ISymbol { }

    public interface ILineSymbol : ISymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public interface ISimpleLineSymbol : ILineSymbol
    {
        esriSimpleLineStyle Style { get; set; }
    }

    public class SimpleLineSymbolClass : ISimpleLineSymbol
    {
        public IColor Color { get; set; }
        public double Width { get; set; }
        public esriSimpleLineStyle Style { get; set; }
    }

    public interface IFillSymbol : ISymbol
    {
        IColor Color { get; set; }
        ILineSymbol Outline { get; set; }
    }

    public interface ISimpleFillSymbol : IFillSymbol
    {
        esriSimpleFillStyle Style { get; set; }
    }

    public class SimpleFillSymbolClass : ISimpleFillSymbol
    {
        public IColor Color { get; set; }
        public ILineSymbol Outline { get; set; }
        public esriSimpleFillStyle Style { get; set; }
    }

    public interface IScreenDisplay
    {
        int hDC { get; }
        void SetSymbol(ISymbol symbol);
        void StartDrawing(int hDC, short cacheID);
        void DrawRectangle(IEnvelope rectangle);
        void FinishDrawing();
        void Invalidate(IEnvelope rectangle, bool erase, short cacheIndex);
    }

    public class ScreenDisplayClass : IScreenDisplay
    {
        /// <summary>The rectangle the host's user drags next, in map units; null for no drag.</summary>
        public IEnvelope UserDrag { get; set; }

        /// <summary>
        /// hDC is 0 and the drawing calls do nothing here; ArcObjects draws on the display's
        /// window.
        /// </summary>
        public int hDC { get { return 0; } }
        public void SetSymbol(ISymbol symbol) { }
        public void StartDrawing(int hDC, short cacheID) { }
        public void DrawRectangle(IEnvelope rectangle) { }
        public void FinishDrawing() { }
        public void Invalidate(IEnvelope rectangle, bool erase, short cacheIndex) { }
    }

    public interface IRubberBand
    {
        IGeometry TrackNew(IScreenDisplay display, ISymbol symbol);
    }

    public class RubberEnvelopeClass : IRubberBand
    {
        /// <summary>
        /// Returns the host's UserDrag at once, or null if none is set, where ArcObjects waits for
        /// the user to drag on screen.
        /// </summary>
        public IGeometry TrackNew(IScreenDisplay display, ISymbol symbol)
        {
            return ((ScreenDisplayClass)display).UserDrag;
        }
    }
}
