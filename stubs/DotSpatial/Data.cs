// Stands in for DotSpatial.Data (not served): the feature set members melmero calls, reading and
// writing shapefiles through NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotSpatial.Topology;
using NetTopologySuite.Features;
using NetTopologySuite.IO.Esri;
using NG = NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    /// <summary>
    /// Wraps NetTopologySuite shapefile reading and writing in DotSpatial-shaped types. Open turns
    /// each record into a Feature whose DataRow sits in one shared DataTable, adding columns as
    /// records first name them, and takes the set's FeatureType from the first record alone. SaveAs
    /// writes each feature's geometry with its row's columns, turning DBNull into null. ShapeIndex
    /// and ShapeIndices rebuild their parts from the geometry on every access, one part per polygon
    /// ring.
    /// </summary>
    public class Vertex
    {
        public double X, Y;
        public Vertex(double x, double y) { X = x; Y = y; }
    }

    public class PartRange : IEnumerable<Vertex>
    {
        readonly NG.Coordinate[] coords;
        public PartRange(NG.Coordinate[] c) { coords = c; }
        public IEnumerator<Vertex> GetEnumerator() => coords.Select(c => new Vertex(c.X, c.Y)).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ShapeRange
    {
        public FeatureType FeatureType;
        public List<PartRange> Parts = new List<PartRange>();
        public ShapeRange(NG.Geometry g)
        {
            FeatureType = FeatureSet.TypeOf(g);
            for (int i = 0; i < g.NumGeometries; i++)
            {
                var part = g.GetGeometryN(i);
                if (part is NG.Polygon p)
                    foreach (var r in new[] { p.ExteriorRing }.Concat(p.InteriorRings))
                        Parts.Add(new PartRange(r.Coordinates));
                else
                    Parts.Add(new PartRange(part.Coordinates));
            }
        }
    }

    public interface IFeature
    {
        IBasicGeometry BasicGeometry { get; }
        ShapeRange ShapeIndex { get; }
        DataRow DataRow { get; set; }
    }

    public class Feature : IFeature
    {
        public IBasicGeometry BasicGeometry { get; }
        public ShapeRange ShapeIndex => new ShapeRange(BasicGeometry.Nts);
        public DataRow DataRow { get; set; }
        public Feature(IBasicGeometry g) { BasicGeometry = g; }
    }

    public interface IFeatureSet
    {
        IList<IFeature> Features { get; }
        List<ShapeRange> ShapeIndices { get; }
        FeatureType FeatureType { get; }
        DataTable DataTable { get; }
        void SaveAs(string fileName, bool overwrite);
    }

    public class FeatureSet : IFeatureSet
    {
        public IList<IFeature> Features { get; } = new List<IFeature>();
        public List<ShapeRange> ShapeIndices => Features.Select(f => f.ShapeIndex).ToList();
        public FeatureType FeatureType { get; set; }
        public DataTable DataTable { get; } = new DataTable();

        public FeatureSet(FeatureType type) { FeatureType = type; }

        internal static FeatureType TypeOf(NG.Geometry g)
        {
            if (g is NG.Point) return FeatureType.Point;
            if (g is NG.MultiPoint) return FeatureType.MultiPoint;
            if (g is NG.Polygon || g is NG.MultiPolygon) return FeatureType.Polygon;
            if (g is NG.LineString || g is NG.MultiLineString) return FeatureType.Line;
            return FeatureType.Unspecified;
        }

        /// <summary>Reads a shapefile: each record's geometry and its attribute row.</summary>
        public static IFeatureSet Open(string fileName)
        {
            var read = Shapefile.ReadAllFeatures(fileName);
            var fs = new FeatureSet(read.Length > 0 ? TypeOf(read[0].Geometry) : FeatureType.Unspecified);
            foreach (var f in read)
            {
                foreach (var n in f.Attributes.GetNames())
                    if (!fs.DataTable.Columns.Contains(n))
                        fs.DataTable.Columns.Add(n, f.Attributes.GetType(n) ?? typeof(string));
                DataRow row = fs.DataTable.NewRow();
                foreach (var n in f.Attributes.GetNames())
                    row[n] = f.Attributes[n] ?? DBNull.Value;
                fs.DataTable.Rows.Add(row);
                fs.Features.Add(new Feature(Geometry.From(f.Geometry)) { DataRow = row });
            }
            return fs;
        }

        /// <summary>Writes the features with the columns of DataTable (a feature without a row gets an id).</summary>
        public void SaveAs(string fileName, bool overwrite)
        {
            if (!overwrite && System.IO.File.Exists(fileName))
                throw new System.IO.IOException(fileName);
            var list = new List<NetTopologySuite.Features.Feature>();
            int i = 0;
            foreach (var f in Features)
            {
                var at = new AttributesTable();
                if (f.DataRow != null)
                    foreach (DataColumn c in f.DataRow.Table.Columns)
                        at.Add(c.ColumnName, f.DataRow[c] == DBNull.Value ? null : f.DataRow[c]);
                else
                    at.Add("ID", i);
                list.Add(new NetTopologySuite.Features.Feature(f.BasicGeometry.Nts, at));
                i++;
            }
            Shapefile.WriteAllFeatures(list, fileName);
        }
    }
}
