// Stand-in for ArcObjects' geometry.
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReference { }

    public class UnknownCoordinateSystemClass : ISpatialReference { }

    public interface IGeometry
    {
        ISpatialReference SpatialReference { get; set; }
        IEnvelope Envelope { get; }
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
    }

    public class EnvelopeClass : IEnvelope
    {
        public ISpatialReference SpatialReference { get; set; }
        /// <summary>
        /// Gives this same envelope here; ArcObjects returns a copy.
        /// </summary>
        public IEnvelope Envelope { get { return this; } }
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }
    }
}
