// Stands in for the native engineering core's drawing side: how a profile, its frame (cartiglio)
// and an alignment are read from and written to the drawing, through the CAD stand-in.
// A profile is a polyline; its data are the xdata "CD-PROFILO" (70 type, 71 norm code, 1005 frame
// handle, one 1000 "vertex;curve type;radius;speed;overtaking;user speed" per curve). A frame
// is any entity with xdata "CD-CARTIGLIO" (70 type, 1 name, 10 origin, 40/41 first/last
// progressive, 42/43 reference/maximum elevation, 1005 alignment handle); an alignment has
// "CD-TRACCIATO" (70 type: 0 railway, 1 road; 1 name; 71 norm code; 11 "progressive,speed"
// points of its speed diagram). Frame-local coordinates: progressive and elevation are the
// drawing x and y less the frame's origin.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace NativeCore
{
	public static class Disegno
	{
		public const string APP_PROFILO = "CD-PROFILO", APP_CARTIGLIO = "CD-CARTIGLIO", APP_TRACCIATO = "CD-TRACCIATO";
		static readonly CultureInfo C = CultureInfo.InvariantCulture;

		public static string Handle(IEntityIDMgd id)
		{
			string h = null;
			if (id == null || id.IsNull()) return null;
			id.GetAsciiHandle(ref h);
			return h;
		}

		/// <summary>Asks the user for an entity; null when the pick is cancelled.</summary>
		public static IEntityIDMgd Seleziona(string messaggio, IPoint3DMgd punto)
		{
			IEntityIDMgd id;
			Point3DMgd p;
			return CADFactory.GetEntityUtils().SelEntity(messaggio, out id, out p) == 1 ? id : null;
		}

		static CADDatoArrayMgd XData(IEntityIDMgd id, string app)
		{
			CADDatoArrayMgd x = new CADDatoArrayMgd();
			return id != null && id.IsValid() && id.GetXData(app, x) > 0 ? x : null;
		}
		static object Val(CADDatoArrayMgd x, int codice) { return x.Trova(codice)?.Valore; }
		static double Reale(CADDatoArrayMgd x, int codice) { object v = Val(x, codice); return v == null ? 0 : Convert.ToDouble(v, C); }

		public static Tracciato CaricaTracciato(IEntityIDMgd id)
		{
			CADDatoArrayMgd x = XData(id, APP_TRACCIATO);
			if (x == null) return null;
			Tracciato t = new Tracciato { Handle = Handle(id), TipoTracciato = Convert.ToInt32(Val(x, 70) ?? 1), Nome = Convert.ToString(Val(x, 1)) ?? "" };
			object cod = Val(x, 71);
			t.Norma = new Norma(cod != null ? Convert.ToInt32(cod) : t.TipoTracciato == 0 ? -1 : 999);
			foreach (CADDatoArrayMgd.CADDato d in x)
				if (d.Codice == 11 && d.GetPunto() != null) t.DiagVel.Add(new[] { d.GetPunto().x, d.GetPunto().y });
			t.DiagVel.Sort((a, b) => a[0].CompareTo(b[0]));
			return t;
		}

		/// <summary>Writes the alignment's norm back to its xdata.</summary>
		public static int AggiornaTracciato(Tracciato t)
		{
			IEntityIDMgd id = CADDrawing.GetID(t.Handle);
			CADDatoArrayMgd x = XData(id, APP_TRACCIATO);
			if (x == null) return 0;
			CADDatoArrayMgd n = new CADDatoArrayMgd();
			foreach (CADDatoArrayMgd.CADDato d in x) if (d.Codice != 71) n.Add(d);
			n.Add(71, t.Norma.Codice);
			return id.SetXData(APP_TRACCIATO, n);
		}

		public static bool CaricaCartiglio(Cartiglio c, IEntityIDMgd id)
		{
			CADDatoArrayMgd x = XData(id, APP_CARTIGLIO);
			c.Valido = x != null;
			if (x == null) return false;
			c.Handle = Handle(id);
			c.TipoCartiglio = Convert.ToInt32(Val(x, 70) ?? 0);
			c.Nome = Convert.ToString(Val(x, 1)) ?? "";
			Point3DMgd o = Val(x, 10) as Point3DMgd ?? new Point3DMgd();
			c.OX = o.x; c.OY = o.y; c.OZ = o.z;
			c.ProgI = Reale(x, 40); c.ProgF = Reale(x, 41); c.QuotaRif = Reale(x, 42); c.QuotaMax = Reale(x, 43);
			c.Tracciato = CaricaTracciato(CADDrawing.GetID(Convert.ToString(Val(x, 1005))));
			return true;
		}

		/// <summary>The frame whose area (progressives by elevations from its origin) holds the point.</summary>
		static Cartiglio CartiglioIntorno(double x, double y)
		{
			foreach (CADEntity e in CADDrawing.Entita.Where(e => e.XData.ContainsKey(APP_CARTIGLIO)))
			{
				Cartiglio c = new Cartiglio();
				if (CaricaCartiglio(c, CADDrawing.GetID(e.Handle)) && x >= c.OX + c.ProgI && x <= c.OX + c.ProgF && y >= c.OY + c.QuotaRif && y <= c.OY + c.QuotaMax)
					return c;
			}
			return new Cartiglio();
		}

		/// <summary>
		/// Loads a profile from a polyline: 1 with its profile data, 2 from a plain polyline (no
		/// data: default norm, the frame around it), 0 when the entity is not a polyline.
		/// </summary>
		public static int CaricaProfilo(Profilo p, IEntityIDMgd id)
		{
			IPolylineIDMgd pol = id as IPolylineIDMgd;
			if (pol == null || !pol.IsValid()) return 0;
			CADDatoArrayMgd v = new CADDatoArrayMgd();
			v.Add((int)TIPO_CAD_DATO.POLYLINE_VERTEXES);
			CADDatoArrayMgd punti;
			if (pol.GetVertexes(v) == 0 || (punti = v[0].GetArray()) == null || punti.GetCount() < 2) return 0;
			CADDatoArrayMgd l = new CADDatoArrayMgd();
			l.Add(8);
			pol.GetDato(l);
			p.EliminaVertice(null);
			foreach (CADDatoArrayMgd.CADDato d in punti) p.InserisciVertice(null, d.GetPunto().x, d.GetPunto().y);
			p.Layer = l[0].GetStringa() ?? "";
			p.Handle = Handle(id);
			CADDatoArrayMgd x = XData(id, APP_PROFILO);
			if (x == null)
			{
				p.Cartiglio = CartiglioIntorno(p.Vertici[0].X, p.Vertici[0].Y);
				return 2;
			}
			p.TipoProfilo = Convert.ToInt32(Val(x, 70) ?? 3103) == 3105 ? 3105 : 3103;
			p.Norma = new Norma(Convert.ToInt32(Val(x, 71) ?? (p.TipoProfilo == 3105 ? -1 : 999)));
			Cartiglio c = new Cartiglio();
			p.Cartiglio = CaricaCartiglio(c, CADDrawing.GetID(Convert.ToString(Val(x, 1005)))) ? c : CartiglioIntorno(p.Vertici[0].X, p.Vertici[0].Y);
			foreach (CADDatoArrayMgd.CADDato d in x)
			{
				if (d.Codice != 1000) continue;
				string[] r = d.GetStringa().Split(';');
				int k = int.Parse(r[0], C);
				if (k <= 0 || k >= p.Vertici.Count - 1) continue;
				Vertice vt = p.Vertici[k];
				vt.TipoRacc = int.Parse(r[1], C); vt.Raggio = double.Parse(r[2], C); vt.Vel = double.Parse(r[3], C);
				vt.Sorpasso = int.Parse(r[4], C); vt.VelUtente = int.Parse(r[5], C);
			}
			return 1;
		}

		static CADDatoArrayMgd Dati(Profilo p, string layer)
		{
			CADDatoArrayMgd punti = new CADDatoArrayMgd();
			foreach (Vertice v in p.Vertici) punti.Add(punti.GetCount(), new Point3DMgd(v.X, v.Y, 0));
			CADDatoArrayMgd d = new CADDatoArrayMgd();
			d.Add(10, punti);
			d.Add(8, string.IsNullOrEmpty(layer) ? "0" : layer);
			return d;
		}

		static CADDatoArrayMgd DatiProfilo(Profilo p)
		{
			CADDatoArrayMgd x = new CADDatoArrayMgd();
			x.Add(70, p.TipoProfilo);
			if (p.Norma != null) x.Add(71, p.Norma.Codice);
			if (p.Cartiglio != null && p.Cartiglio.Valido) x.Add(1005, p.Cartiglio.Handle);
			for (int k = 0; k < p.Vertici.Count; k++)
			{
				Vertice v = p.Vertici[k];
				if (v.TipoRacc != 0)
					x.Add(1000, string.Join(";", k.ToString(C), v.TipoRacc.ToString(C), v.Raggio.ToString("R", C), v.Vel.ToString("R", C), v.Sorpasso.ToString(C), v.VelUtente.ToString(C)));
			}
			return x;
		}

		/// <summary>Draws the profile as a new polyline on the layer; its id.</summary>
		public static IEntityIDMgd DisegnaProfilo(Profilo p, string layer)
		{
			if (p.Vertici.Count < 2) return null;
			IPolylineIDMgd id;
			if (CADFactory.GetEntityUtils().DrawPolyline(out id, 10022, Dati(p, layer)) != 1) return null;
			id.SetXData(APP_PROFILO, DatiProfilo(p));
			p.Handle = Handle(id);
			p.Layer = layer ?? "";
			return id;
		}

		/// <summary>Rewrites the profile's own polyline (vertices, layer, data); 0 when it has none.</summary>
		public static int AggiornaProfilo(Profilo p)
		{
			IEntityIDMgd id = p.Handle == null ? null : CADDrawing.GetID(p.Handle);
			if (id == null || !id.IsValid() || p.Vertici.Count < 2) return 0;
			id.SetDato(Dati(p, p.Layer));
			return id.SetXData(APP_PROFILO, DatiProfilo(p));
		}

		public static IEntityIDMgd IdProfilo(Profilo p) { return CADDrawing.GetID(p.Handle); }
	}
}

public unsafe partial struct ICPROFILO
{
	public IEntityIDMgd seleziona(string msg) { return NativeCore.Disegno.Seleziona(msg, null); }
	public int caricaDaId(IEntityIDMgd id) { return NativeCore.Disegno.CaricaProfilo(O, id); }
	public IEntityIDMgd disegna(string layer) { return NativeCore.Disegno.DisegnaProfilo(O, layer); }
	public IEntityIDMgd getEntityID() { return NativeCore.Disegno.IdProfilo(O); }
	public int aggiornaDisegno() { return NativeCore.Disegno.AggiornaProfilo(O); }
	/// <summary>The graphics tied to the profile are the drawing's own: refreshes the display.</summary>
	public int aggiornaDisegnoAltro(int cdUpdate, int tipoModifica, int cmType) { return Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils().UpdateDisplay(); }
	/// <summary>The axis points of the profile (progressive, elevation), one DatoMgd each.</summary>
	public int getIProcedures(int codice, ArrayList procedure, int riempiSerie, StringBuilder stylepath)
	{
		foreach (NativeCore.Vertice v in O.Vertici) procedure.Add(new DatoMgd(3107) { punto = new Point3DMgd(v.X, v.Y, 0) });
		return O.Vertici.Count;
	}
	/// <summary>No polyline object of the geometry core stands behind a profile here.</summary>
	public void* getPolilinea() { return null; }
}

public unsafe partial struct ICGestioneOggetto
{
	public int caricaDaId(IEntityIDMgd id) { return NativeCore.Disegno.CaricaCartiglio(O, id) ? 1 : 0; }
	public void* getGruppoPolilinee() { return null; }
	public void* getPolilinea(string nome) { return null; }
	/// <summary>The frame holds no sections here: every section operation finds none.</summary>
	public int sezioni(ICSezioni* s, int operazione) { return 0; }
	public bool attiva() { return isValido(); }
	public void attivaWCS() { }
}

public unsafe partial struct ICTRACCIATO
{
	public static ICTRACCIATO* seleziona(string msg)
	{
		NativeCore.Tracciato t = NativeCore.Disegno.CaricaTracciato(NativeCore.Disegno.Seleziona(msg, null));
		return t == null ? null : (ICTRACCIATO*)t.P;
	}
	public static ICTRACCIATO* caricaDaId(IEntityIDMgd id)
	{
		NativeCore.Tracciato t = NativeCore.Disegno.CaricaTracciato(id);
		return t == null ? null : (ICTRACCIATO*)t.P;
	}
}
