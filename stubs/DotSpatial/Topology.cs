// Stands in for DotSpatial.Topology (not served): only the geometry members melmero calls,
// each a thin wrapper over a NetTopologySuite geometry.
using System.Collections.Generic;
using System.Linq;
using NG = NetTopologySuite.Geometries;

namespace DotSpatial.Topology
{
    /// <summary>
    /// Thin DotSpatial-shaped wrappers, each holding a NetTopologySuite geometry in Nts.
    /// Geometry.From picks the wrapper by NTS type: a MultiPolygon with one polygon becomes a
    /// Polygon, and anything unmatched becomes a plain Geometry. Coordinates carry Z across both
    /// ways, and Z is NaN when unset.
    /// </summary>
    public enum FeatureType { Unspecified, Point, Line, Polygon, MultiPoint }

    public class Coordinate
    {
        public double X, Y, Z = double.NaN;
        public Coordinate() { }
        public Coordinate(double x, double y) { X = x; Y = y; }
        internal NG.Coordinate ToNts() => new NG.CoordinateZ(X, Y, Z);
        internal static Coordinate From(NG.Coordinate c) => new Coordinate(c.X, c.Y) { Z = c.Z };
    }

    public interface IBasicGeometry
    {
        NG.Geometry Nts { get; }
        int NumGeometries { get; }
        IBasicGeometry GetBasicGeometryN(int index);
    }

    public class Geometry : IBasicGeometry
    {
        protected static readonly NG.GeometryFactory Factory = new NG.GeometryFactory();
        public NG.Geometry Nts { get; protected set; }
        public IList<Coordinate> Coordinates => Nts.Coordinates.Select(Coordinate.From).ToList();
        public int NumGeometries => Nts.NumGeometries;
        public IBasicGeometry GetBasicGeometryN(int index) => From(Nts.GetGeometryN(index));
        internal static IBasicGeometry From(NG.Geometry g)
        {
            if (g is NG.Polygon p) return new Polygon(p);
            if (g is NG.MultiPolygon mp && mp.NumGeometries == 1) return new Polygon((NG.Polygon)mp.GetGeometryN(0));
            if (g is NG.LinearRing r) return new LinearRing(r);
            if (g is NG.LineString l) return new LineString(l);
            return new Geometry { Nts = g };
        }
    }

    public class Point : Geometry
    {
        public Point(Coordinate c) { Nts = Factory.CreatePoint(c.ToNts()); }
    }

    public class LineString : Geometry
    {
        public LineString(IEnumerable<Coordinate> coords) { Nts = Factory.CreateLineString(coords.Select(c => c.ToNts()).ToArray()); }
        internal LineString(NG.LineString l) { Nts = l; }
        protected LineString() { }
    }

    public interface ILinearRing : IBasicGeometry { IList<Coordinate> Coordinates { get; } }

    public class LinearRing : LineString, ILinearRing
    {
        public LinearRing(IEnumerable<Coordinate> coords) { Nts = Factory.CreateLinearRing(coords.Select(c => c.ToNts()).ToArray()); }
        internal LinearRing(NG.LinearRing r) : base(r) { }
    }

    public class Polygon : Geometry
    {
        public Polygon(ILinearRing shell) { Nts = Factory.CreatePolygon((NG.LinearRing)shell.Nts); }
        internal Polygon(NG.Polygon p) { Nts = p; }
        NG.Polygon P => (NG.Polygon)Nts;
        public ILinearRing ExteriorRing => new LinearRing((NG.LinearRing)P.ExteriorRing);
        public ILinearRing[] Holes => P.InteriorRings.Select(r => (ILinearRing)new LinearRing((NG.LinearRing)r)).ToArray();
    }
}
