// Stands in for the CAD program's managed interface: the ids of entities, layers and the
// database, and the entity, table and general utilities (Quatania.CADFactoryMgd.CADFactory),
// all working on the in-memory drawing CADDrawing.
using System;
using System.Collections.Generic;
using System.Linq;
using Quatania.GenericDatoMgd;

namespace Quatania.CADInterfaceMgd
{
    public partial class EntityIDMgd : IEntityIDMgd, IBlockRefIDMgd
    {
        protected readonly string _handle;

        public EntityIDMgd(string handle) { _handle = handle; }

        protected CADEntity Entita { get { return CADDrawing.Trova(_handle); } }

        public bool IsNull() { return _handle == null; }
        public bool IsValid() { return Entita != null; }

        public int GetAsciiHandle(ref string handle)
        {
            handle = _handle;
            return _handle == null ? 0 : 1;
        }

        public string GetAsciiHandle() { return _handle; }

        public int GetGraphicalType()
        {
            CADEntity e = Entita;
            if (e == null) return (int)GRAPHCAL_TYPE.NONE;
            if (e.Tipo.EndsWith("POLYLINE")) return (int)GRAPHCAL_TYPE.POLYLINE;
            GRAPHCAL_TYPE t;
            return Enum.TryParse(e.Tipo, out t) ? (int)t : (int)GRAPHCAL_TYPE.NONE;
        }

        public int GetDato(CADDatoArrayMgd dati)
        {
            CADEntity e = Entita;
            if (e == null) return 0;
            int n = 0;
            foreach (CADDatoArrayMgd.CADDato d in dati)
            {
                object v = d.Codice == (int)TIPO_CAD_DATO.ENTITYNAMEEX ? e.Tipo
                    : d.Codice == (int)TIPO_CAD_DATO.POLYLINE_VERTEXES ? e.Valore(10) as CADDatoArrayMgd
                    : d.Codice == 8 ? e.Layer : e.Valore(d.Codice);
                if (v == null) continue;
                d.Valore = v;
                n++;
            }
            return n;
        }

        public int SetDato(CADDatoArrayMgd dati)
        {
            CADEntity e = Entita;
            if (e == null) return 0;
            foreach (CADDatoArrayMgd.CADDato d in dati)
            {
                e.Imposta(d.Codice, d.Valore);
                if (d.Codice == 8) CADDrawing.AggiungiLayer(d.GetStringa(), null);
            }
            return 1;
        }

        public int GetXData(string applicazione, CADDatoArrayMgd dati)
        {
            CADEntity e = Entita;
            CADDatoArrayMgd x;
            if (e == null || !e.XData.TryGetValue(applicazione, out x)) return 0;
            foreach (CADDatoArrayMgd.CADDato d in x) dati.Add(d);
            return x.GetCount();
        }

        public int SetXData(string applicazione, CADDatoArrayMgd dati)
        {
            CADEntity e = Entita;
            if (e == null) return 0;
            if (dati.GetCount() <= 1) { e.XData.Remove(applicazione); return 1; } // the application name alone removes its xdata
            CADDatoArrayMgd x = new CADDatoArrayMgd();
            foreach (CADDatoArrayMgd.CADDato d in dati) x.Add(d);
            e.XData[applicazione] = x;
            return 1;
        }
    }

    public partial class PolylineIDMgd : EntityIDMgd, IPolylineIDMgd
    {
        public PolylineIDMgd(string handle) : base(handle) { }

        public int GetVertexes(CADDatoArrayMgd vertici)
        {
            foreach (CADDatoArrayMgd.CADDato d in vertici)
                if (d.Codice == (int)TIPO_CAD_DATO.POLYLINE_VERTEXES) d.Valore = Entita?.Valore(10) as CADDatoArrayMgd;
            return Entita == null ? 0 : 1;
        }
    }

    public partial class LayerIDMgd : ILayerIDMgd
    {
        readonly string _nome;
        public LayerIDMgd(string nome) { _nome = nome; }
        public string GetNome() { return _nome; }
        public bool IsNull() { return _nome == null; }
        public bool IsValid() { return _nome != null && CADDrawing.Layers.ContainsKey(_nome); }
        public int GetAsciiHandle(ref string handle) { handle = _nome; return 1; }
        public string GetAsciiHandle() { return _nome; }
    }

    public partial class DatabaseMgd : IDatabaseMgd
    {
        public int GetFileName(ref string fileName) { fileName = CADDrawing.FileName; return 1; }
        public int GetLuprec(ref int luprec) { luprec = CADDrawing.Luprec; return 1; }
    }

    public partial class EntityUtilsMgd : IEntityUtilsMgd
    {
        public int SSGetEntity(CADDatoArrayMgd ids, string modo, Point3DMgd p1, Point3DMgd p2, CADDatoArrayMgd filtro, int tipo)
        {
            List<CADEntity> scelte = new List<CADEntity>();
            if (modo == "_X" || modo == "X")
                scelte.AddRange(CADDrawing.Entita);
            else
            {
                string r = CADDrawing.Chiedi("Selezionare oggetti (handle separati da spazi): ");
                if (r == null) return 0;
                foreach (string h in r.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    CADEntity e = CADDrawing.Trova(h);
                    if (e == null) CADDrawing.Out.WriteLine("Handle " + h + " non trovato.");
                    else if (!scelte.Contains(e)) scelte.Add(e);
                }
            }
            int n = 0;
            foreach (CADEntity e in scelte)
                if (filtro == null || Filtra(e, filtro.Cast<CADDatoArrayMgd.CADDato>().ToList(), 0, "<and") > 0)
                    ids.Add(n++, CADDrawing.GetID(e.Handle));
            if (modo != "_X" && modo != "X") CADDrawing.Out.WriteLine(n + " trovati.");
            return n;
        }

        /// <summary>Evaluates the filter items from pos up to the closing bracket of the group
        /// op ("&lt;or", "&lt;and", "&lt;not"): 1 when true, else 0. _pos ends on that bracket.</summary>
        int _pos;
        int Filtra(CADEntity e, List<CADDatoArrayMgd.CADDato> f, int pos, string op)
        {
            List<bool> esiti = new List<bool>();
            for (_pos = pos; _pos < f.Count; _pos++)
            {
                CADDatoArrayMgd.CADDato d = f[_pos];
                string s = d.GetStringa() ?? "";
                if (d.Codice == (int)TIPO_CAD_DATO.FST_RBRACKET)
                {
                    if (s.StartsWith("<")) { esiti.Add(Filtra(e, f, _pos + 1, s.ToLowerInvariant()) > 0); continue; }
                    break;
                }
                if (d.Codice == (int)TIPO_CAD_DATO.ENTITYNAMEEX) esiti.Add(string.Equals(e.Tipo, s, StringComparison.OrdinalIgnoreCase));
                else if (d.Codice == (int)IIdMgd.EType.EE_DT_Name) esiti.Add(e.XData.ContainsKey(s));
                else if (d.Codice == 8) esiti.Add(string.Equals(e.Layer, s, StringComparison.OrdinalIgnoreCase));
                else esiti.Add(string.Equals(Convert.ToString(e.Valore(d.Codice)), s));
            }
            bool esito = op == "<or" ? esiti.Contains(true) : op == "<not" ? !esiti.Contains(true) : !esiti.Contains(false);
            return esito ? 1 : 0;
        }

        public int SelEntity(string messaggio, out IEntityIDMgd id, out Point3DMgd punto)
        {
            id = new EntityIDMgd(null);
            punto = null;
            while (true)
            {
                string r = CADDrawing.Chiedi(messaggio + " (handle [x,y,z]): ");
                string[] p = (r ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0) return -1;
                CADEntity e = CADDrawing.Trova(p[0]);
                if (e == null) { CADDrawing.Out.WriteLine("Handle " + p[0] + " non trovato."); continue; }
                id = CADDrawing.GetID(e.Handle);
                punto = p.Length > 1 ? CADDrawing.Punto(p[1]) : null;
                if (punto == null)
                {
                    object v = e.Valore(10);
                    punto = v as Point3DMgd ?? (v as CADDatoArrayMgd)?[0].GetPunto() ?? new Point3DMgd();
                }
                return 1;
            }
        }

        public int DrawEntity(out IEntityIDMgd id, int tipo, CADDatoArrayMgd dati)
        {
            id = CADDrawing.GetID(CADDrawing.Aggiungi(CADDrawing.NomeTipo(tipo), dati).Handle);
            return 1;
        }

        public int DrawPolyline(out IPolylineIDMgd id, int tipo, CADDatoArrayMgd dati)
        {
            id = new PolylineIDMgd(CADDrawing.Aggiungi(CADDrawing.NomeTipo(tipo), dati).Handle);
            return 1;
        }

        public int EraseEntity(IEntityIDMgd id)
        {
            string h = null;
            id.GetAsciiHandle(ref h);
            return CADDrawing.Entita.Remove(CADDrawing.Trova(h)) ? 1 : 0;
        }
    }

    public partial class TableUtilsMgd : ITableUtilsMgd
    {
        public int AddLayer(out ILayerIDMgd id, string nome, CADDatoArrayMgd dati, CADDatoArrayMgd retDati = null)
        {
            CADDrawing.AggiungiLayer(nome, dati);
            id = new LayerIDMgd(nome);
            return 1;
        }

        public int FindTableRecordsByNamePrefix(CADDatoArrayMgd nomi, int tabella, string prefisso, CADDatoArrayMgd filtro)
        {
            if (tabella != (int)IIdMgd.EType.EE_IT_Layer) return 0;
            foreach (string n in CADDrawing.Layers.Keys)
                if (n.StartsWith(prefisso ?? "", StringComparison.OrdinalIgnoreCase)) nomi.Add(nomi.GetCount(), n);
            return nomi.GetCount();
        }
    }

    public partial class GeneralUtilsMgd : IGeneralUtilsMgd
    {
        public int Prompt(string messaggio)
        {
            CADDrawing.Out.Write(messaggio);
            return 1;
        }

        public int GetPoint(Point3DMgd base_, string messaggio, out Point3DMgd punto)
        {
            punto = null;
            while (punto == null)
            {
                string r = CADDrawing.Chiedi(messaggio + " (x,y[,z]): ");
                if (string.IsNullOrWhiteSpace(r)) return 0;
                punto = CADDrawing.Punto(r.Trim());
            }
            return 1;
        }

        public int GetCurDb(out IDatabaseMgd db)
        {
            db = new DatabaseMgd();
            return 1;
        }

        public int LockCurDoc(bool blocca)
        {
            CADDrawing.Bloccato = blocca;
            return 1;
        }

        /// <summary>No view to move: the drawing has no screen.</summary>
        public int Zoom(Point3DMgd p1, Point3DMgd p2, string opzione) { return 1; }

        public int UpdateDisplay() { return 1; }
    }
}

namespace Quatania.CADFactoryMgd
{
    using Quatania.CADInterfaceMgd;

    public static partial class CADFactory
    {
        public static IEntityUtilsMgd GetEntityUtils() { return new EntityUtilsMgd(); }
        public static ITableUtilsMgd GetTableUtils() { return new TableUtilsMgd(); }
        public static IGeneralUtilsMgd GetGeneralUtils() { return new GeneralUtilsMgd(); }
    }
}
