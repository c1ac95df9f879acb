/*
 * Supports the shapefile export by reading and writing an application's xdata on CAD entities,
 * listing every entity of the drawing, and turning an entity's geometry into 2D coordinates.
 * Vertici picks a path by graphical type. For polylines it reads the vertices together with the
 * bulge list (code 42) and the flag (code 70), and calls Arco for each segment with a non-zero
 * bulge. Arcs and circles are sampled from centre, radius and angles, and any other entity gives
 * its code 10 and 11 points. Curves are split into chords about PassoArchi long.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Topology;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace GdtShapeIO
{
    public partial class ShapeIO
    {
        /// <summary>
        /// Group code that WriteXData puts first, together with the application name, ahead of the
        /// values.
        /// </summary>
        const int XD_APPLICAZIONE = 1001;

        /// <summary>The xdata of an application: item 0 the application name, then the values.</summary>
        internal static List<object> ReadXData(IEntityIDMgd id, string app)
        {
            CADDatoArrayMgd x = new CADDatoArrayMgd();
            id.GetXData(app, x);
            // The values come back in the order the array holds them, so the application name is
            // at index 0.
            return x.Cast<CADDatoArrayMgd.CADDato>().Select(d => d.Valore).ToList();
        }

        /// <summary>Writes the values as xdata of app (after its name); null removes the application's xdata.</summary>
        internal static void WriteXData(IEntityIDMgd id, string app, List<object> valori)
        {
            CADDatoArrayMgd x = new CADDatoArrayMgd();
            // The name has to come before the values so that they are stored under app.
            x.Add(XD_APPLICAZIONE, app);
            // A null list counts as empty, so only the name is written.
            foreach (object v in valori ?? new List<object>())
            {
                // Only int and double keep their own codes; any other value, for example a float,
                // long or bool, is stored as its string.
                if (v is int) x.Add(XD_INTERO, (int)v);
                else if (v is double) x.Add(XD_REALE, (double)v);
                else x.Add(XD_STRINGA, Convert.ToString(v));
            }
            id.SetXData(app, x);
        }

        /// <summary>Every entity of the drawing.</summary>
        internal static List<IEntityIDMgd> AllEntities()
        {
            CADDatoArrayMgd ids = new CADDatoArrayMgd();
            // Selection mode "_X" with no point or filter arguments; each returned item is read
            // back as an entity id.
            CADFactory.GetEntityUtils().SSGetEntity(ids, "_X", null, null, null, (int)TIPO_SSGET.WITH_ALL_PROPERTY);
            return ids.Cast<CADDatoArrayMgd.CADDato>().Select(d => d.GetEntityID()).ToList();
        }

        /// <summary>The points of an entity: its point, the ends of a line, a polyline's vertices (its arcs, code 42, in chords of PassoArchi; back to the first when closed, code 70 bit 1), an arc or circle in chords of PassoArchi.</summary>
        List<Coordinate> Vertici(IEntityIDMgd id)
        {
            List<Coordinate> pts = new List<Coordinate>();
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            int tipo = id.GetGraphicalType();
            if (tipo == (int)GRAPHCAL_TYPE.POLYLINE)
            {
                d.Add((int)TIPO_CAD_DATO.POLYLINE_VERTEXES);
                IPolylineIDMgd pl = id as IPolylineIDMgd;
                CADDatoArrayMgd b = new CADDatoArrayMgd(), v;
                // Bulges (42) and the flag (70) are fetched in one call and come back in request
                // order as b[0] and b[1].
                b.Add(42); b.Add(70);
                id.GetDato(b);
                // Without a bulge list, no segment is treated as an arc.
                CADDatoArrayMgd bulge = b[0].GetArray() ?? new CADDatoArrayMgd();
                // With no polyline interface or no vertices, the result stays empty.
                if (pl != null && pl.GetVertexes(d) != 0 && (v = d[0].GetArray()) != null)
                {
                    // Bit 1 of code 70 marks the polyline as closed.
                    bool chiusa = b[1].Valore != null && (b[1].GetIntero() & 1) == 1;
                    for (int i = 0; i < v.GetCount(); i++)
                    {
                        Coordinate p = new Coordinate(v[i].GetPunto().x, v[i].GetPunto().y);
                        pts.Add(p);
                        // The last vertex pairs with the first only when the polyline is closed,
                        // so the closing segment can be an arc too.
                        Point3DMgd q = i + 1 < v.GetCount() ? v[i + 1].GetPunto() : chiusa ? v[0].GetPunto() : null;
                        // Arc points go between p and the next vertex, which the next iteration
                        // adds; on the closing segment they go before the repeated first point.
                        if (q != null && i < bulge.GetCount() && bulge[i].GetReale() != 0)
                            Arco(pts, p, new Coordinate(q.x, q.y), bulge[i].GetReale());
                    }
                    // Repeats the first vertex to close the ring; a closed square of 4 vertices
                    // gives 5 points.
                    if (chiusa && pts.Count > 1)
                        pts.Add(new Coordinate(pts[0].X, pts[0].Y));
                }
            }
            else if (tipo == (int)GRAPHCAL_TYPE.CIRCLE || tipo == (int)GRAPHCAL_TYPE.ARC)
            {
                // Centre, radius, and start and end angles in radians; a circle ignores the angles
                // and uses 0 to 2π.
                d.Add(10); d.Add(40); d.Add(50); d.Add(51);
                id.GetDato(d);
                Point3DMgd c = d[0].GetPunto();
                double r = d[1].Valore == null ? 0 : d[1].GetReale();
                double a0 = tipo == (int)GRAPHCAL_TYPE.ARC ? d[2].GetReale() : 0;
                double a1 = tipo == (int)GRAPHCAL_TYPE.ARC ? d[3].GetReale() : 2 * Math.PI;
                // Keeps the sweep positive: a0 = 5.5 and a1 = 0.5 become a1 ≈ 6.78, a sweep of
                // about 1.28.
                if (a1 < a0) a1 += 2 * Math.PI;
                if (c == null || r <= 0) return pts;
                // Chord count is arc length over PassoArchi, rounded up, with at least 1 for an
                // arc and 3 for a circle; a circle of r = 10 with step 1 gives ceil(62.83) = 63
                // chords.
                int n = Math.Max(tipo == (int)GRAPHCAL_TYPE.ARC ? 1 : 3, (int)Math.Ceiling(r * (a1 - a0) / PassoArchi));
                // The loop yields n + 1 points, so both ends of an arc are included and a circle
                // ends on its first point.
                for (int i = 0; i <= n; i++)
                {
                    double a = a0 + (a1 - a0) * i / n;
                    pts.Add(new Coordinate(c.x + r * Math.Cos(a), c.y + r * Math.Sin(a)));
                }
            }
            else
            {
                d.Add(10); d.Add(11);
                id.GetDato(d);
                foreach (CADDatoArrayMgd.CADDato v in d)
                    if (v.GetPunto() != null)
                        pts.Add(new Coordinate(v.GetPunto().x, v.GetPunto().y));
                // An entity other than a line keeps only its first point.
                if (tipo != (int)GRAPHCAL_TYPE.LINE && pts.Count > 1)
                    pts.RemoveRange(1, pts.Count - 1);
            }
            return pts;
        }

        /// <summary>Adds the points inside the arc from p to q of bulge b (the tangent of a quarter of its angle, counter-clockwise when positive), in chords of PassoArchi.</summary>
        void Arco(List<Coordinate> pts, Coordinate p, Coordinate q, double b)
        {
            // t is the arc's included angle (b = 1 gives π, a semicircle), and h is the signed
            // centre offset from the chord midpoint per unit of chord length.
            double t = 4 * Math.Atan(b), h = 0.5 / Math.Tan(t / 2);
            // The centre lies along the chord's left-hand normal, scaled by h; p = (0,0), q =
            // (2,0) with b = 1 gives h ≈ 0 and centre (1,0).
            double cx = (p.X + q.X) / 2 - (q.Y - p.Y) * h, cy = (p.Y + q.Y) / 2 + (q.X - p.X) * h;
            // Radius times |t| is the arc length; in the example above, radius 1 × π with step 1
            // gives 4 chords.
            int n = Math.Max(1, (int)Math.Ceiling(Math.Sqrt((p.X - cx) * (p.X - cx) + (p.Y - cy) * (p.Y - cy)) * Math.Abs(t) / PassoArchi));
            // Only interior points are added (k = 1 to n − 1), because the caller adds p and q
            // itself; with n = 1 nothing is added.
            for (int k = 1; k < n; k++)
            {
                double a = t * k / n;
                // Rotates p about the centre by a; in the example, k = 1 gives about (0.29,
                // −0.71), so a positive bulge turns counter-clockwise.
                pts.Add(new Coordinate(cx + (p.X - cx) * Math.Cos(a) - (p.Y - cy) * Math.Sin(a), cy + (p.X - cx) * Math.Sin(a) + (p.Y - cy) * Math.Cos(a)));
            }
        }
    }
}
