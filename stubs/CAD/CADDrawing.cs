// Stands in for the CAD program's drawing database: an in-memory drawing of entities (handle,
// type, group-code data, xdata by application name), layers and images, read from and written
// to a plain text form of its own. Picks and prompts go through In/Out (the host's console,
// or a TextReader a test hands in).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Quatania.GenericDatoMgd;

namespace Quatania.CADInterfaceMgd
{
    public partial class CADEntity
    {
        public string Handle;
        public string Tipo;
        /// <summary>Group codes: 8 layer, 62 colour, 10201-10203 RGB, 10-13 points (10 holds the
        /// vertex array of a polyline), 1 text, 40 height, 30 elevation, ...</summary>
        public CADDatoArrayMgd Dati = new CADDatoArrayMgd();
        public Dictionary<string, CADDatoArrayMgd> XData = new Dictionary<string, CADDatoArrayMgd>();

        public object Valore(int codice)
        {
            CADDatoArrayMgd.CADDato d = Dati.Trova(codice);
            return d == null ? null : d.Valore;
        }

        /// <summary>Replaces (or adds) the value of a code.</summary>
        public void Imposta(int codice, object valore)
        {
            CADDatoArrayMgd nuovi = new CADDatoArrayMgd();
            bool fatto = false;
            foreach (CADDatoArrayMgd.CADDato d in Dati)
            {
                if (d.Codice == codice) { if (!fatto) nuovi.Aggiungi(codice, valore); fatto = true; }
                else nuovi.Add(d);
            }
            if (!fatto) nuovi.Aggiungi(codice, valore);
            Dati = nuovi;
        }

        public string Layer { get { return (Valore(8) ?? "0").ToString(); } }
    }

    public partial class CADDatoArrayMgd
    {
        internal void Aggiungi(int codice, object valore) { _dati.Add(new CADDato(codice, valore)); }
    }

    public static partial class CADDrawing
    {
        public static TextReader In = Console.In;
        public static TextWriter Out = Console.Out;

        public static string FileName = "";
        public static int Luprec = 4;
        public static bool Bloccato;
        public static List<CADEntity> Entita = new List<CADEntity>();
        /// <summary>Layer name to its data (62 colour index, 10201-10203 RGB).</summary>
        public static Dictionary<string, CADDatoArrayMgd> Layers = new Dictionary<string, CADDatoArrayMgd>();
        static int _prossimo = 1;

        static readonly Dictionary<int, string> _tipi = new Dictionary<int, string>
        {
            { 10022, "LWPOLYLINE" }, { 10023, "POLYLINE" }, { 10025, "TEXT" }, { 10026, "SOLID" }, { 10029, "POINT" },
        };

        static CADDrawing() { Nuovo(); }

        public static void Nuovo()
        {
            Entita.Clear();
            Layers.Clear();
            FileName = "";
            Luprec = 4;
            _prossimo = 1;
            CADDatoArrayMgd l0 = new CADDatoArrayMgd();
            l0.Add(62, 7);
            Layers["0"] = l0;
        }

        public static string Chiedi(string messaggio)
        {
            Out.Write(messaggio);
            Out.Flush();
            string r = In.ReadLine();
            if (r != null && (In != Console.In || Console.IsInputRedirected)) Out.WriteLine(r);
            return r;
        }

        public static CADEntity Trova(string handle)
        {
            if (handle == null) return null;
            return Entita.Find(e => string.Equals(e.Handle, handle, StringComparison.OrdinalIgnoreCase));
        }

        public static IEntityIDMgd GetID(string handle)
        {
            CADEntity e = Trova(handle);
            if (e == null) return new EntityIDMgd(null);
            return e.Tipo.EndsWith("POLYLINE") ? new PolylineIDMgd(e.Handle) : new EntityIDMgd(e.Handle);
        }

        /// <summary>Adds an entity of the given type with a copy of the data; a layer named in
        /// the data is created when missing.</summary>
        public static CADEntity Aggiungi(string tipo, CADDatoArrayMgd dati)
        {
            CADEntity e = new CADEntity { Handle = (_prossimo++).ToString("X"), Tipo = tipo };
            if (dati != null)
                foreach (CADDatoArrayMgd.CADDato d in dati) e.Dati.Add(d);
            if (!Layers.ContainsKey(e.Layer)) AggiungiLayer(e.Layer, null);
            Entita.Add(e);
            return e;
        }

        public static string NomeTipo(int tipo)
        {
            string n;
            return _tipi.TryGetValue(tipo, out n) ? n : tipo.ToString();
        }

        public static bool AggiungiLayer(string nome, CADDatoArrayMgd dati)
        {
            if (Layers.ContainsKey(nome)) return false;
            CADDatoArrayMgd l = new CADDatoArrayMgd();
            if (dati != null)
                foreach (CADDatoArrayMgd.CADDato d in dati) l.Add(d);
            if (l.GetCount() == 0) l.Add(62, 7);
            Layers[nome] = l;
            return true;
        }

        /// <summary>An image placed by its origin and the ends of its u and v sides.</summary>
        public static CADEntity InserisciImmagine(string file, string nome, Point3DMgd origine, Point3DMgd u, Point3DMgd v)
        {
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            d.Add(1, file);
            d.Add(2, nome);
            d.Add(10, origine);
            d.Add(11, u);
            d.Add(12, v);
            return Aggiungi("IMAGE", d);
        }

        public static bool ImmagineInUso(string nome)
        {
            return Entita.Any(e => e.Tipo == "IMAGE" && (string)e.Valore(2) == nome);
        }

        // ---- the text form: LUPREC n / LAYER name code value ... / ENTITY handle TYPE, then
        // its lines "code value" and "XDATA app code value". A value is a number, a point
        // "x,y,z", a vertex list "[x,y,z x,y,z ...]" or else text.

        public static void Scrivi(TextWriter w)
        {
            w.WriteLine("LUPREC " + Luprec);
            foreach (KeyValuePair<string, CADDatoArrayMgd> l in Layers)
                w.WriteLine("LAYER " + l.Key + string.Concat(l.Value.Cast<CADDatoArrayMgd.CADDato>().Select(d => " " + d.Codice + " " + Testo(d.Valore))));
            foreach (CADEntity e in Entita)
            {
                w.WriteLine("ENTITY " + e.Handle + " " + e.Tipo);
                foreach (CADDatoArrayMgd.CADDato d in e.Dati)
                    w.WriteLine("  " + d.Codice + " " + Testo(d.Valore));
                foreach (KeyValuePair<string, CADDatoArrayMgd> x in e.XData)
                    foreach (CADDatoArrayMgd.CADDato d in x.Value)
                        w.WriteLine("  XDATA " + x.Key + " " + d.Codice + " " + Testo(d.Valore));
            }
        }

        public static void Apri(string file)
        {
            Nuovo();
            CADEntity e = null;
            foreach (string riga in File.ReadAllLines(file))
            {
                string r = riga.Trim();
                if (r.Length == 0 || r.StartsWith("#")) continue;
                string[] p = r.Split(new[] { ' ' }, 2);
                string resto = p.Length > 1 ? p[1] : "";
                switch (p[0].ToUpperInvariant())
                {
                    case "LUPREC": Luprec = int.Parse(resto); break;
                    case "LAYER":
                        string[] lp = resto.Split(' ');
                        CADDatoArrayMgd ld = new CADDatoArrayMgd();
                        for (int i = 1; i + 1 < lp.Length; i += 2) ld.Aggiungi(int.Parse(lp[i]), Valore(lp[i + 1]));
                        Layers.Remove(lp[0]);
                        AggiungiLayer(lp[0], ld);
                        break;
                    case "ENTITY":
                        string[] ep = resto.Split(' ');
                        e = new CADEntity { Handle = ep[0], Tipo = ep[1].ToUpperInvariant() };
                        Entita.Add(e);
                        _prossimo = Math.Max(_prossimo, Convert.ToInt32(ep[0], 16) + 1);
                        break;
                    case "XDATA":
                        string[] xp = resto.Split(new[] { ' ' }, 3);
                        if (!e.XData.ContainsKey(xp[0])) e.XData[xp[0]] = new CADDatoArrayMgd();
                        e.XData[xp[0]].Aggiungi(int.Parse(xp[1]), Valore(xp.Length > 2 ? xp[2] : ""));
                        break;
                    default:
                        e.Dati.Aggiungi(int.Parse(p[0]), Valore(resto));
                        break;
                }
            }
            foreach (CADEntity x in Entita)
                if (!Layers.ContainsKey(x.Layer)) AggiungiLayer(x.Layer, null);
            FileName = Path.GetFullPath(file);
        }

        static string Testo(object v)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            if (v is double)
            {
                string s = ((double)v).ToString("R", c);
                return s.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? s + ".0" : s;
            }
            if (v is Point3DMgd p) return string.Format(c, "{0},{1},{2}", p.x, p.y, p.z);
            if (v is CADDatoArrayMgd a) return "[" + string.Join(" ", a.Cast<CADDatoArrayMgd.CADDato>().Select(d => Testo(d.Valore))) + "]";
            if (v is IIdMgd id) { string h = null; id.GetAsciiHandle(ref h); return h; }
            return v == null ? "" : v.ToString();
        }

        public static object Valore(string s)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            int i; double d;
            if (s.StartsWith("[") && s.EndsWith("]"))
            {
                CADDatoArrayMgd a = new CADDatoArrayMgd();
                foreach (string t in s.Trim('[', ']').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    a.Aggiungi(a.GetCount(), Valore(t));
                return a;
            }
            Point3DMgd p = Punto(s);
            if (p != null) return p;
            if (int.TryParse(s, NumberStyles.Integer, c, out i)) return i;
            if (double.TryParse(s, NumberStyles.Float, c, out d)) return d;
            return s;
        }

        /// <summary>"x,y" or "x,y,z" (a point as typed at a prompt), else null.</summary>
        public static Point3DMgd Punto(string s)
        {
            string[] v = (s ?? "").Split(',');
            double[] n = new double[3];
            if (v.Length < 2 || v.Length > 3) return null;
            for (int k = 0; k < v.Length; k++)
                if (!double.TryParse(v[k], NumberStyles.Float, CultureInfo.InvariantCulture, out n[k])) return null;
            return new Point3DMgd(n[0], n[1], n[2]);
        }
    }
}
