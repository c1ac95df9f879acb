using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace GdtShapeIO
{
    /// <summary>
    /// A generic data table: a named list of fields. Its definition is saved as
    /// &lt;name&gt;.xgdt (XML) in the GenericDataTables folder of the install path; on an entity
    /// the table name is xdata of ShapeIO.DATA_TABLE_Name (item 1) and the fields with their values
    /// are xdata of ShapeIO.SHP_Application_Name.
    /// </summary>
    [Serializable]
    public partial class GenericDataTable
    {
        public string Name { get; set; } = "";

        public List<GenericDataRow> Rows { get; set; } = new List<GenericDataRow>();

        [XmlIgnore]
        public IEntityIDMgd EntID { get; set; }

        public GenericDataTable() { }

        public GenericDataTable(string name) { Name = name; }

        /// <summary>
        /// Reads the table an entity carries: its name (empty when not linked) and its fields with
        /// values. The label field is the saved table's of that name, else the first field.
        /// </summary>
        public GenericDataTable(IEntityIDMgd id, IDizionarioMgd diz)
        {
            EntID = id;
            if (id == null || id.IsNull())
                return;
            List<object> dt = ShapeIO.ReadXData(id, ShapeIO.DATA_TABLE_Name);
            if (dt.Count >= 2)
                Name = Convert.ToString(dt[1]);
            Rows = ShapeIO.ReadRows(id);
            GenericDataRow tag = null;
            try { tag = Leggi(Path.Combine(CDProjectManager.Utils().GetCDPath(), "GenericDataTables", Name + ".xgdt")).Rows.FirstOrDefault(r => r.IsTagField); }
            catch { }   // no saved table of this name, or not readable
            foreach (GenericDataRow r in Rows)
                r.IsTagField = tag != null && r.Name == tag.Name;
            if (Rows.Count > 0 && !Rows.Any(r => r.IsTagField))
                Rows[0].IsTagField = true;
        }

        public override string ToString() { return Name; }

        /// <summary>
        /// Fills list with the tables of folder, each named after its file. Returns 1 when loaded,
        /// -1 when two files give the same table name (case aside), -2 when there is no table,
        /// 0 when a file can't be read.
        /// </summary>
        public static int LoadGenericDataTable(ref List<GenericDataTable> list, string folder)
        {
            if (!Directory.Exists(folder))
                return -2;
            string[] files = Directory.GetFiles(folder, "*.xgdt").OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
            if (files.Length == 0)
                return -2;
            if (files.Select(f => Path.GetFileNameWithoutExtension(f).ToUpperInvariant()).Distinct().Count() != files.Length)
                return -1;
            foreach (string f in files)
            {
                try
                {
                    list.Add(Leggi(f));
                }
                catch
                {
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>A saved table, named after its file.</summary>
        static GenericDataTable Leggi(string file)
        {
            GenericDataTable t;
            using (StreamReader sr = new StreamReader(file))
                t = (GenericDataTable)new XmlSerializer(typeof(GenericDataTable)).Deserialize(sr);
            t.Name = Path.GetFileNameWithoutExtension(file);
            return t;
        }

        /// <summary>Writes the table (name and fields with their values) on EntID. Returns 1, or 0 without an entity.</summary>
        public int SaveEntDataTable()
        {
            if (EntID == null || EntID.IsNull())
                return 0;
            ShapeIO.WriteRows(EntID, Rows);
            ShapeIO.WriteXData(EntID, ShapeIO.DATA_TABLE_Name, new List<object> { Name });
            return 1;
        }

        /// <summary>
        /// Removes the table and its values from EntID or, with all, from every entity that carries
        /// a table of this name. Returns the number of entities cleared.
        /// </summary>
        public int DeleteEntDataTable(bool all, IDizionarioMgd diz)
        {
            List<IEntityIDMgd> ids = all ? EntitiesWithTable(Name) : new List<IEntityIDMgd> { EntID };
            foreach (IEntityIDMgd id in ids.Where(i => i != null && !i.IsNull()))
            {
                ShapeIO.WriteXData(id, ShapeIO.DATA_TABLE_Name, null);
                ShapeIO.WriteXData(id, ShapeIO.SHP_Application_Name, null);
            }
            return ids.Count;
        }

        /// <summary>
        /// Links table to table.EntID or, with all, to every entity whose fields have the names and
        /// types of this table's, in order: the entity gets the table's fields (name, type, label
        /// field), keeps its values where the fields match, and -9999 / "" in the others.
        /// Returns the number of entities linked.
        /// </summary>
        public int LinkTableToEnt(GenericDataTable table, bool all, IDizionarioMgd diz)
        {
            List<IEntityIDMgd> ids;
            if (all)
                ids = ShapeIO.AllEntities().Where(id => SameFields(ShapeIO.ReadRows(id), Rows)).ToList();
            else
                ids = new List<IEntityIDMgd> { table.EntID };
            int n = 0;
            foreach (IEntityIDMgd id in ids.Where(i => i != null && !i.IsNull()))
            {
                List<GenericDataRow> own = ShapeIO.ReadRows(id);
                GenericDataTable linked = new GenericDataTable(table.Name) { EntID = id };
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    GenericDataRow r = table.Rows[i];
                    object v = i < own.Count && own[i].Name == r.Name && own[i].Type == r.Type ? own[i].value : null;
                    linked.Rows.Add(new GenericDataRow { Name = r.Name, Type = r.Type, Length = r.Length, IsTagField = r.IsTagField, value = v });
                }
                linked.SaveEntDataTable();
                n++;
            }
            return n;
        }

        static bool SameFields(List<GenericDataRow> a, List<GenericDataRow> b)
        {
            if (a.Count == 0 || a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
                if (a[i].Name != b[i].Name || a[i].Type != b[i].Type)
                    return false;
            return true;
        }

        /// <summary>The entities of the drawing that carry a table named name, with their values.</summary>
        internal static List<IEntityIDMgd> EntitiesWithTable(string name)
        {
            return ShapeIO.AllEntities().Where(id =>
            {
                List<object> dt = ShapeIO.ReadXData(id, ShapeIO.DATA_TABLE_Name);
                return dt.Count >= 2 && Convert.ToString(dt[1]) == name;
            }).ToList();
        }
    }
}
