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
        const int XD_APPLICAZIONE = 1001;

        /// <summary>The xdata of an application: item 0 the application name, then the values.</summary>
        internal static List<object> ReadXData(IEntityIDMgd id, string app)
        {
            CADDatoArrayMgd x = new CADDatoArrayMgd();
            id.GetXData(app, x);
            return x.Cast<CADDatoArrayMgd.CADDato>().Select(d => d.Valore).ToList();
        }

        /// <summary>Writes the values as xdata of app (after its name); null removes the application's xdata.</summary>
        internal static void WriteXData(IEntityIDMgd id, string app, List<object> valori)
        {
            CADDatoArrayMgd x = new CADDatoArrayMgd();
            x.Add(XD_APPLICAZIONE, app);
            foreach (object v in valori ?? new List<object>())
            {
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
            CADFactory.GetEntityUtils().SSGetEntity(ids, "_X", null, null, null, (int)TIPO_SSGET.WITH_ALL_PROPERTY);
            return ids.Cast<CADDatoArrayMgd.CADDato>().Select(d => d.GetEntityID()).ToList();
        }

        /// <summary>The points of an entity: its point, the ends of a line, a polyline's vertices, an arc or circle in chords of PassoArchi.</summary>
        List<Coordinate> Vertici(IEntityIDMgd id)
        {
            List<Coordinate> pts = new List<Coordinate>();
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            int tipo = id.GetGraphicalType();
            if (tipo == (int)GRAPHCAL_TYPE.POLYLINE)
            {
                d.Add((int)TIPO_CAD_DATO.POLYLINE_VERTEXES);
                IPolylineIDMgd pl = id as IPolylineIDMgd;
                if (pl != null && pl.GetVertexes(d) != 0 && d[0].GetArray() != null)
                    foreach (CADDatoArrayMgd.CADDato v in d[0].GetArray())
                        pts.Add(new Coordinate(v.GetPunto().x, v.GetPunto().y));
            }
            else if (tipo == (int)GRAPHCAL_TYPE.CIRCLE || tipo == (int)GRAPHCAL_TYPE.ARC)
            {
                d.Add(10); d.Add(40); d.Add(50); d.Add(51);
                id.GetDato(d);
                Point3DMgd c = d[0].GetPunto();
                double r = d[1].Valore == null ? 0 : d[1].GetReale();
                double a0 = tipo == (int)GRAPHCAL_TYPE.ARC ? d[2].GetReale() : 0;
                double a1 = tipo == (int)GRAPHCAL_TYPE.ARC ? d[3].GetReale() : 2 * Math.PI;
                if (a1 < a0) a1 += 2 * Math.PI;
                if (c == null || r <= 0) return pts;
                int n = Math.Max(tipo == (int)GRAPHCAL_TYPE.ARC ? 1 : 3, (int)Math.Ceiling(r * (a1 - a0) / PassoArchi));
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
                if (tipo != (int)GRAPHCAL_TYPE.LINE && pts.Count > 1)
                    pts.RemoveRange(1, pts.Count - 1);
            }
            return pts;
        }
    }
}
