/*
 * Turns the members of a WFS answer into a shapefile with NetTopologySuite's writer. Write asks
 * MemberGeometry for each member's geometry. MemberGeometry walks the member's GML properties
 * through Convert, Ring, Coords and Coord, and Combine merges several parts into one. Write keeps
 * only the members whose shape kind, as Kind sorts them, matches the first. It then derives one
 * DBF field per property name, with FieldKind choosing integer, double or text, deletes any older
 * files at the target path and writes one record per kept member. The shared factory builds every
 * geometry, and the swap flag is passed from Write down to Coord.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using RaldaDor.WfsServiceClient.Geometrics;
using RaldaDor.WfsServiceClient.GmlEntities;
using RaldaDor.WfsServiceClient.WfsEntities;

namespace CDImportManager
{
    /// <summary>
    /// The members of a WFS answer as a shapefile: the geometry of each member (points, lines,
    /// polygons with their holes) and its text properties as the attributes. A shapefile holds
    /// one kind of shape, that of the first member with a geometry; members of another kind are
    /// left out and counted on the console.
    /// </summary>
    public static class FeatureShapefile
    {
        /// <summary>
        /// One factory with default settings builds every geometry here; the class is static, so
        /// all calls share it.
        /// </summary>
        static GeometryFactory factory = new GeometryFactory();

        /// <summary>
        /// Returns the number of records written and throws InvalidDataException when no member has
        /// a non-empty geometry; swapAxes exchanges X and Y of every coordinate, and output
        /// receives the count of members left out for their kind.
        /// </summary>
        public static int Write(WfsFeature feature, bool swapAxes, string shp, TextWriter output)
        {
            // Each geometry stays paired with its member, so the attributes still follow their
            // geometry after filtering by kind.
            List<KeyValuePair<Geometry, WfsFeatureMember>> items = new List<KeyValuePair<Geometry, WfsFeatureMember>>();
            foreach (WfsFeatureMember m in feature.FeatureCollection.Items)
            {
                Geometry g = MemberGeometry(m, swapAxes);
                // Members with no geometry or an empty one are dropped here without being counted
                // as skipped.
                if (g != null && !g.IsEmpty)
                    items.Add(new KeyValuePair<Geometry, WfsFeatureMember>(g, m));
            }
            if (items.Count == 0)
                throw new InvalidDataException("il servizio non ha restituito elementi con geometria");

            // The first kept member decides the kind: for geometries Point, Polygon, Point the
            // file holds points and one member is reported as skipped.
            ShapeType shapeType = Kind(items[0].Key);
            int skipped = items.Count(i => Kind(i.Key) != shapeType);
            if (skipped > 0)
                output.WriteLine(skipped + " elementi di altro tipo tralasciati.");
            // The filtered list replaces items, so field kinds and text widths below come only
            // from members that are written.
            items = items.Where(i => Kind(i.Key) == shapeType).ToList();

            // Fields in the order first met; DBF names are at most 10 characters.
            ShapefileWriterOptions options = new ShapefileWriterOptions(shapeType);
            // fieldOf maps a property name to its DBF field name, and kindOf maps it to "int",
            // "double" or "text"; both keep the order fields were first met.
            Dictionary<string, string> fieldOf = new Dictionary<string, string>();
            Dictionary<string, string> kindOf = new Dictionary<string, string>();
            foreach (var i in items)
            {
                // A member without TextProperties adds no fields and later gets nulls in every
                // field.
                foreach (var p in i.Value.TextProperties ?? new List<RaldaDor.WfsServiceClient.TextProperties.TextProperty>())
                {
                    if (fieldOf.ContainsKey(p.Name))
                        continue;
                    string name = p.Name.Length > 10 ? p.Name.Substring(0, 10) : p.Name;
                    // Clashes after truncation get a numeric suffix cut from the current name:
                    // "ELEVATION_MAX" and "ELEVATION_MIN" both give "ELEVATION_", so the second
                    // becomes "ELEVATION1"; if that is taken too, n = 2 gives "ELEVATION2".
                    for (int n = 1; fieldOf.ContainsValue(name); n++)
                        name = name.Substring(0, Math.Min(name.Length, 10 - n.ToString().Length)) + n;
                    fieldOf[p.Name] = name;
                    // The kind is judged over all kept members, not only the one where the
                    // property was first met.
                    string kind = FieldKind(p.Name, items);
                    kindOf[p.Name] = kind;
                    // A text field is as wide as the longest value among kept members, held
                    // between 1 and 254 characters.
                    if (kind == "int")
                        options.AddNumericInt64Field(name);
                    else if (kind == "double")
                        options.AddNumericDoubleField(name);
                    else
                        options.AddCharacterField(name, Math.Max(1, Math.Min(254, items.Max(e => (Text(e.Value, p.Name) ?? "").Length))));
                }
            }

            // All five companion files are removed first, so a .prj or .cpg from an earlier run
            // cannot remain beside the new files.
            foreach (string ext in new string[] { ".shp", ".shx", ".dbf", ".prj", ".cpg" })
                File.Delete(Path.ChangeExtension(shp, ext));
            using (ShapefileWriter w = Shapefile.OpenWrite(shp, options))
            {
                foreach (var i in items)
                {
                    // The writer takes the geometry and every field value before Write stores the
                    // record.
                    w.Geometry = i.Key;
                    foreach (string prop in fieldOf.Keys)
                    {
                        // A member lacking the property writes a null value in that field.
                        string t = Text(i.Value, prop);
                        object v = t;
                        // Numbers are parsed with the invariant culture, as FieldKind did when it
                        // chose the kind.
                        if (t != null && kindOf[prop] == "int")
                            v = long.Parse(t, CultureInfo.InvariantCulture);
                        else if (t != null && kindOf[prop] == "double")
                            v = double.Parse(t, CultureInfo.InvariantCulture);
                        w.Fields[fieldOf[prop]].Value = v;
                    }
                    w.Write();
                }
            }
            // The count is the members of the chosen kind, which all were written.
            return items.Count;
        }

        /// <summary>
        /// Returns the Content of the first property with exactly this name, or null when there is
        /// none.
        /// </summary>
        static string Text(WfsFeatureMember m, string name)
        {
            if (m.TextProperties == null)
                return null;
            var p = m.TextProperties.FirstOrDefault(e => e.Name == name);
            return p == null ? null : p.Content;
        }

        /// <summary>int or double when every value present reads as one, else text.</summary>
        static string FieldKind(string name, List<KeyValuePair<Geometry, WfsFeatureMember>> items)
        {
            // Missing and empty values are ignored, so a property that is empty on every member
            // becomes text.
            List<string> values = items.Select(i => Text(i.Value, name)).Where(v => !string.IsNullOrEmpty(v)).ToList();
            if (values.Count == 0)
                return "text";
            long l;
            double d;
            // For "12" and "7" the field is int; "12" and "7.5" fail the integer test and give
            // double; "12" and "n/a" give text, as would "1,5", since the float style accepts no
            // group separator.
            if (values.All(v => long.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)))
                return "int";
            if (values.All(v => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d)))
                return "double";
            return "text";
        }

        /// <summary>
        /// MultiPoint is kept apart from Point; every geometry that is not a point or a line,
        /// MultiPolygon included, counts as Polygon.
        /// </summary>
        static ShapeType Kind(Geometry g)
        {
            if (g is Point) return ShapeType.Point;
            if (g is MultiPoint) return ShapeType.MultiPoint;
            if (g is LineString || g is MultiLineString) return ShapeType.PolyLine;
            return ShapeType.Polygon;
        }

        /// <summary>The geometry of the member's first geometric property that has one.</summary>
        static Geometry MemberGeometry(WfsFeatureMember m, bool swap)
        {
            // Without GML properties the member has no geometry, and Write drops it.
            if (m.GmlProperties == null)
                return null;
            // The first property that yields at least one non-empty part wins; later properties
            // are not read.
            foreach (GmlProperty p in m.GmlProperties)
            {
                if (p == null)
                    continue;
                List<Geometry> parts = new List<Geometry>();
                if (p is GmlGeometryProperty)
                    parts.AddRange(((GmlGeometryProperty)p).Items.Select(e => Convert(e, swap)));
                else if (p is GmlMultiSurfaceProperty)
                    parts.AddRange(((GmlMultiSurfaceProperty)p).Items.Select(e => Convert(e, swap)));
                else if (p is GmlPointProperty)
                    parts.Add(Convert(((GmlPointProperty)p).Point, swap));
                else
                    parts.AddRange(p.GetGmlGeometricsWithPoints().Select(e => Convert(e, swap)));
                // Parts that failed to convert or came out empty are removed before counting.
                parts = parts.Where(g => g != null && !g.IsEmpty).ToList();
                if (parts.Count == 1)
                    return parts[0];
                if (parts.Count > 1)
                    return Combine(parts);
            }
            return null;
        }

        /// <summary>
        /// Flattens each part into its members, then builds a MultiPoint, MultiLineString or
        /// MultiPolygon when all share one simple type; for a mix, such as a Point and a
        /// LineString, only the first flattened element (the Point) is returned.
        /// </summary>
        static Geometry Combine(List<Geometry> parts)
        {
            List<Geometry> flat = new List<Geometry>();
            foreach (Geometry g in parts)
                for (int n = 0; n < g.NumGeometries; n++)
                    flat.Add(g.GetGeometryN(n));
            if (flat.All(g => g is Point))
                return factory.CreateMultiPoint(flat.Cast<Point>().ToArray());
            if (flat.All(g => g is LineString))
                return factory.CreateMultiLineString(flat.Cast<LineString>().ToArray());
            if (flat.All(g => g is Polygon))
                return factory.CreateMultiPolygon(flat.Cast<Polygon>().ToArray());
            return flat[0];
        }

        /// <summary>
        /// Maps one GML geometric to a NetTopologySuite geometry, returning null for null input or
        /// for anything too incomplete to build.
        /// </summary>
        static Geometry Convert(GmlGeometric g, bool swap)
        {
            if (g == null)
                return null;
            if (g is GmlPoint)
            {
                GeometricPoint p = ((GmlPoint)g).Pos;
                return p == null ? null : factory.CreatePoint(Coord(p, swap));
            }
            if (g is GmlPolygon)
            {
                GmlPolygon pg = (GmlPolygon)g;
                // A polygon without an exterior ring gives no geometry at all.
                if (!pg.HasExterior || pg.Exterior.Ring == null)
                    return null;
                LinearRing shell = Ring(pg.Exterior.Ring, swap);
                List<LinearRing> holes = new List<LinearRing>();
                // The single Interior ring, when present, becomes the hole; a hole that Ring
                // rejects is left out below.
                if (pg.HasInterior && pg.Interior.Ring != null)
                    holes.Add(Ring(pg.Interior.Ring, swap));
                return shell == null ? null : factory.CreatePolygon(shell, holes.Where(h => h != null).ToArray());
            }
            if (g is GmlMultiSurface)
            {
                GmlSurfaceMembers sm = ((GmlMultiSurface)g).SurfaceMembers;
                if (sm == null || sm.Items == null)
                    return null;
                // Surface members that do not convert to a Polygon are dropped; with one left the
                // Polygon itself is returned, and with none an empty MultiPolygon, which
                // MemberGeometry then discards as empty.
                Polygon[] polys = sm.Items.Select(s => Convert(s, swap) as Polygon).Where(s => s != null).ToArray();
                return polys.Length == 1 ? (Geometry)polys[0] : factory.CreateMultiPolygon(polys);
            }
            // A geometric with its own point list becomes a LineString, and fewer than two points
            // give null.
            if (g.HasGeometricPoints)
            {
                Coordinate[] c = Coords(g.GetGeometricPoints(), swap);
                if (c == null || c.Length < 2)
                    return null;
                return factory.CreateLineString(c);
            }
            // Any other geometric is converted through its children, and the results are merged by
            // Combine.
            List<Geometry> parts = g.GetGeometricWithPoints().Select(e => Convert(e, swap)).Where(e => e != null).ToList();
            return parts.Count == 0 ? null : Combine(parts);
        }

        /// <summary>
        /// Returns a closed ring or null. Three open points (0,0), (1,0), (1,1) get (0,0) appended,
        /// making the four points a LinearRing needs; an already closed (0,0), (1,0), (0,0) stays
        /// at three points and gives null.
        /// </summary>
        static LinearRing Ring(GmlRing r, bool swap)
        {
            Coordinate[] c = Coords(r.GetGeometricPoints(), swap);
            if (c == null || c.Length < 3)
                return null;
            // Equals2D compares X and Y only; the closing point is a copy, so it is not the same
            // object as the first.
            if (!c[0].Equals2D(c[c.Length - 1]))
                c = c.Concat(new Coordinate[] { c[0].Copy() }).ToArray();
            return c.Length < 4 ? null : factory.CreateLinearRing(c);
        }

        /// <summary>
        /// Returns null when the point list is missing, which callers treat as no geometry.
        /// </summary>
        static Coordinate[] Coords(GeometricPoints pts, bool swap)
        {
            if (pts == null || pts.Items == null)
                return null;
            return pts.Items.Select(p => Coord(p, swap)).ToArray();
        }

        static Coordinate Coord(GeometricPoint p, bool swap)
        {
            // With swap, a GML position X = 45.1, Y = 9.2 becomes Coordinate(9.2, 45.1).
            return swap ? new Coordinate(p.Y, p.X) : new Coordinate(p.X, p.Y);
        }
    }
}
