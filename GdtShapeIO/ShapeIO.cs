using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotSpatial.Data;
using DotSpatial.Topology;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace GdtShapeIO
{
    public enum TIPO_SHAPE { POINT, POLYLINE, POLYGON }

    /// <summary>
    /// Shapefile export of drawing entities and the xdata that carries the generic data tables:
    /// DATA_TABLE_Name holds the table name (item 1), SHP_Application_Name the fields, as
    /// name, type name and value for each field after the application name.
    /// </summary>
    public partial class ShapeIO
    {
        public const string DATA_TABLE_Name = "CD_DATA_TABLE";
        public const string SHP_Application_Name = "CD_SHP_DATA";

        const int XD_STRINGA = 1000, XD_REALE = 1040, XD_INTERO = 1071;

        IDizionarioMgd diz;

        public TIPO_SHAPE Tipo = TIPO_SHAPE.POINT;
        /// <summary>The entities to export, filled by the caller's selection.</summary>
        public CADDatoArrayMgd EntIDarray = new CADDatoArrayMgd();
        /// <summary>The .shp file to write.</summary>
        public string FileName = "";
        /// <summary>Length of the chords that replace arcs and circles.</summary>
        public double PassoArchi = 1;
        public string MsgErr = "";

        public ShapeIO(IDizionarioMgd _diz) { diz = _diz; }

        string Tr(string s) { return diz != null ? diz.TrMsg(s) : s; }

        /// <summary>
        /// Writes EntIDarray to FileName as shapes of Tipo, with the fields the entities carry as
        /// attributes. Returns 1, or 0 with MsgErr set.
        /// </summary>
        public int ExportSHP()
        {
            MsgErr = "";
            FeatureSet fs = new FeatureSet(Tipo == TIPO_SHAPE.POINT ? FeatureType.Point : Tipo == TIPO_SHAPE.POLYLINE ? FeatureType.Line : FeatureType.Polygon);
            foreach (CADDatoArrayMgd.CADDato d in EntIDarray)
            {
                IEntityIDMgd id = d.GetEntityID();
                List<Coordinate> pts = Vertici(id);
                if (pts.Count == 0)
                    continue;
                IBasicGeometry g;
                if (Tipo == TIPO_SHAPE.POINT)
                    g = new Point(pts[0]);
                else if (Tipo == TIPO_SHAPE.POLYLINE)
                    g = new LineString(pts);
                else
                {
                    if (pts.Count < 3)
                        continue;
                    if (pts[0].X != pts[pts.Count - 1].X || pts[0].Y != pts[pts.Count - 1].Y)
                        pts.Add(new Coordinate(pts[0].X, pts[0].Y));
                    g = new Polygon(new LinearRing(pts));
                }
                DataRow row = fs.DataTable.NewRow();
                foreach (GenericDataRow r in ReadRows(id))
                {
                    if (!fs.DataTable.Columns.Contains(r.Name))
                        fs.DataTable.Columns.Add(r.Name, r.Type);
                    if (fs.DataTable.Columns[r.Name].DataType == r.Type)
                        row[r.Name] = r.value;
                }
                fs.DataTable.Rows.Add(row);
                fs.Features.Add(new Feature(g) { DataRow = row });
            }
            if (fs.Features.Count == 0)
            {
                MsgErr = Tr("Nessuna entità esportabile selezionata.");
                return 0;
            }
            try
            {
                fs.SaveAs(FileName, true);
                return 1;
            }
            catch (Exception ex)
            {
                MsgErr = ex.Message;
                return 0;
            }
        }

        /// <summary>Stores a shapefile record's attributes on an entity, as SHP_Application_Name xdata.</summary>
        public static void SaveDataTableToEntity(IFeature feature, IEntityIDMgd id)
        {
            if (feature == null || feature.DataRow == null || id == null || id.IsNull())
                return;
            List<GenericDataRow> rows = new List<GenericDataRow>();
            foreach (DataColumn c in feature.DataRow.Table.Columns)
            {
                Type t = c.DataType == typeof(double) || c.DataType == typeof(float) || c.DataType == typeof(decimal) ? typeof(double)
                    : c.DataType == typeof(int) || c.DataType == typeof(short) || c.DataType == typeof(long) || c.DataType == typeof(byte) ? typeof(int)
                    : typeof(string);
                object v = feature.DataRow[c];
                rows.Add(new GenericDataRow { Name = c.ColumnName, Type = t, Length = Lunghezza(t), value = v == DBNull.Value ? null : v });
            }
            WriteRows(id, rows);
        }

        #region xdata

        /// <summary>The fields an entity carries (SHP_Application_Name xdata), with their values typed.</summary>
        internal static List<GenericDataRow> ReadRows(IEntityIDMgd id)
        {
            List<GenericDataRow> rows = new List<GenericDataRow>();
            List<object> x = ReadXData(id, SHP_Application_Name);
            for (int i = 1; i + 2 < x.Count; i += 3)
            {
                Type t = Type.GetType("System." + x[i + 1]) ?? typeof(string);
                GenericDataRow r = new GenericDataRow { Name = Convert.ToString(x[i]), Type = t, Length = Lunghezza(t), value = x[i + 2] };
                r.value = r.TypedValue();
                rows.Add(r);
            }
            return rows;
        }

        static int Lunghezza(Type t) { return t == typeof(string) ? 255 : t == typeof(int) ? 10 : 20; }

        internal static void WriteRows(IEntityIDMgd id, List<GenericDataRow> rows)
        {
            List<object> x = new List<object>();
            foreach (GenericDataRow r in rows)
            {
                x.Add(r.Name);
                x.Add(r.Type.Name);
                x.Add(r.TypedValue());
            }
            WriteXData(id, SHP_Application_Name, x);
        }

        /// <summary>A value as text, with the -9999 of an empty number as "".</summary>
        internal static string Testo(GenericDataRow r)
        {
            object v = r.TypedValue();
            if ((v is int && (int)v == -9999) || (v is double && (double)v == -9999d))
                return "";
            return Convert.ToString(v);
        }

        #endregion
    }
}
