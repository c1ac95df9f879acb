// Stand-ins of the native engineering objects' C++ classes as the wrappers of 003 see them:
// unsafe structs holding the id of their managed object (Modello.cs, Profilo.cs), whose methods
// do the work on that object.
using System;
using System.Collections;
using System.Collections.Generic;
using NativeCore;
using Quatania.GenericDatoMgd;

public unsafe partial struct ICPROFILO
{
	long _id;
	public Profilo O { get { return NativeTable.ById(_id) as Profilo; } }
	static Vertice V(ICVertice* v) { return v == null ? null : v->O; }

	public bool isValido() { return O != null; }
	public ICPROFILO* getCopia() { return (ICPROFILO*)O.Copia().P; }
	public void release() { fixed (ICPROFILO* me = &this) NativeTable.Free(me); }
	public int getDato(ICVertice* v, DatoMgd d) { return v == null && d.tipo != 3144 && d.tipo != 3145 && d.tipo != 1003 && d.tipo != 22503 ? 0 : O.getDato(V(v), d); }
	public int setDato(ICVertice* v, DatoMgd d) { return O.setDato(V(v), d); }
	/// <summary>Data at a progressive: the elevation on the profile (3148) or the grade there (3128).</summary>
	public int getDato(double prog, DatoMgd d)
	{
		Profilo p = O;
		for (int k = 0; k < p.Vertici.Count - 1; k++)
			if (prog >= p.Vertici[k].X && prog <= p.Vertici[k + 1].X)
			{
				double i = p.Pendenza(k);
				if (d.tipo == 3128) { d.reale = i; return 1; }
				if (d.tipo == 3148) { d.reale = p.Vertici[k].Y + i * (prog - p.Vertici[k].X); return 1; }
			}
		return 0;
	}
	public ICVertice* getPrimoVertice() { Profilo p = O; return p.Vertici.Count == 0 ? null : (ICVertice*)p.Vertici[0].P; }
	public bool verifica() { return O.Verifica(); }
	public int verificaNormativa(string cdPath, ICTRACCIATO* trac) { return O.VerificaNormativa(trac == null ? null : trac->O); }
	public ICGestioneOggetto* getCartiglio() { Cartiglio c = O.Cartiglio; return c == null ? null : (ICGestioneOggetto*)c.P; }
	public void setCartiglio(ICGestioneOggetto* c) { O.Cartiglio = c == null || c->O == null ? new Cartiglio() : c->O; }
	public int trasla(double dx, double dy) { return O.Trasla(dx, dy); }
	public void setNomeInterno(string n) { O.NomeInterno = n ?? ""; }
	public string getNomeInterno() { return O.NomeInterno; }
	public string getLayer() { return O.Layer; }
	public NORME_NAMESPACE.CNorma* getNorma() { Norma n = O.Norma; return n == null ? null : (NORME_NAMESPACE.CNorma*)n.P; }
	public void setNorma(NORME_NAMESPACE.CNorma* n) { O.Norma = n == null ? null : n->O; }
	public int inserisciVertice(ICVertice* prima, double x, double y) { return O.InserisciVertice(V(prima), x, y); }
	public int eliminaVertice(ICVertice* v) { return v != null && V(v) == null ? 0 : O.EliminaVertice(V(v)); }
	public int inserisciRaccordo(ICVertice* v, int tipo, double raggio) { return O.InserisciRaccordo(V(v), tipo, raggio); }
	public int eliminaRaccordo(ICVertice* v) { return O.EliminaRaccordo(V(v)); }
	public int cambiaTipoTuttiRaccordi(int tipo) { return O.CambiaTipoTuttiRaccordi(tipo); }
	public void setFlagCoordinateLocali(int f) { O.CoordinateLocali = f; }
}

public unsafe struct ICVertice
{
	long _id;
	public Vertice O { get { return NativeTable.ById(_id) as Vertice; } }
	public bool isValido() { Vertice v = O; return v != null && v.Profilo != null && v.Indice >= 0; }
	ICVertice* At(int k) { Vertice v = O; return v == null || v.Profilo == null || k < 0 || k >= v.Profilo.Vertici.Count ? null : (ICVertice*)v.Profilo.Vertici[k].P; }
	public ICVertice* getNext() { return At(O == null ? -1 : O.Indice + 1); }
	public ICVertice* getPrec() { Vertice v = O; return v == null || v.Indice <= 0 ? null : At(v.Indice - 1); }
	public bool hasRaccordo(int tipo) { Vertice v = O; return isValido() && v.Profilo.HaRaccordo(v.Indice) && Profilo.HaTipo(v.TipoRacc, tipo); }
	public List<Verifica> getVerificheLivSucc() { return isValido() ? O.VerLiv : new List<Verifica>(); }
	public List<Verifica> getVerificheRaccordo() { return isValido() ? O.VerRacc : new List<Verifica>(); }
}

public unsafe partial struct ICGestioneOggetto
{
	long _id;
	public Cartiglio O { get { return NativeTable.ById(_id) as Cartiglio; } }
	public bool isValido() { Cartiglio c = O; return c != null && c.Valido; }
	public Point3DMgd getOrigine() { Cartiglio c = O; return new Point3DMgd(c.OX, c.OY, c.OZ); }
	public double getProgressivaIniziale() { return O.ProgI; }
	public double getProgressivaFinale() { return O.ProgF; }
	public double getQuotaRiferimento() { return O.QuotaRif; }
	public double getQuotaMax() { return O.QuotaMax; }
	public string getNome() { return O.Nome; }
	public int getTipoCartiglio() { return O.TipoCartiglio; }
	public ICTRACCIATO* getTracciatoAssociato() { Tracciato t = O?.Tracciato; return t == null ? null : (ICTRACCIATO*)t.P; }
	public void release() { fixed (ICGestioneOggetto* me = &this) NativeTable.Free(me); }
}

namespace NORME_NAMESPACE
{
	public unsafe struct CNorma
	{
		long _id;
		public Norma O { get { return NativeTable.ById(_id) as Norma; } }
		public bool isValido() { return O != null; }
		public int getCodNorma() { return O.Codice; }
		public int setTipo(int cod) { return O.setTipo(cod); }
		public int setTipo(int cod, string nomePers) { int r = O.setTipo(cod); if (r == 1 && !string.IsNullOrEmpty(nomePers)) O.Nome = nomePers; return r; }
		public int isA(int tipo) { return O.isA(tipo); }
		public int getDato(int tipo, DatoMgd d) { return O.getDato(tipo, d); }
		public int calcolaDato(int f, ArrayList i, ArrayList o) { return O.calcolaDato(f, i, o); }
		public CNorma* getCopia() { return (CNorma*)O.Copia().P; }
		public void release() { fixed (CNorma* me = &this) NativeTable.Free(me); }
		/// <summary>The norm codes of one kind (road 999 or railway -1) with their names.</summary>
		public static ArrayList listaTipi(bool ferroviaria)
		{
			ArrayList l = new ArrayList();
			int[] codici = ferroviaria ? new[] { 0, 1, 2, 3, 4, 5 } : new[] { 999, 1000, 1001, 1007 };
			foreach (int c in codici) l.Add(new DatoMgd(1) { intero = c, stringa = new Norma(c).Nome + " " + c });
			return l;
		}
		/// <summary>Norms saved under a name of their own, and the default norm of each kind.</summary>
		public static readonly Dictionary<string, Norma> Personalizzate = new Dictionary<string, Norma>();
		public static readonly Dictionary<bool, int> Default = new Dictionary<bool, int> { { false, 999 }, { true, -1 } };
	}
}

public unsafe partial struct ICTRACCIATO
{
	long _id;
	public Tracciato O { get { return NativeTable.ById(_id) as Tracciato; } }
	public bool isValido() { return O != null; }
	public ICTRACCIATO* getCopia() { return (ICTRACCIATO*)O.Copia().P; }
	public void release() { fixed (ICTRACCIATO* me = &this) NativeTable.Free(me); }
	public int getDato(DatoMgd d) { return O.getDato(d); }
	public int getTipoTracciato() { return O.TipoTracciato; }
	public int hasDiagrammaVelocita() { return O.DiagVel.Count > 0 ? 1 : 0; }
	public int calcolaVelDaProg(ref double vel, double prog) { return O.VelDaProg(prog, out vel) ? 1 : 0; }
	public NORME_NAMESPACE.CNorma* getNormativa(double prog) { Norma n = O.Norma; return n == null ? null : (NORME_NAMESPACE.CNorma*)n.P; }
	public int associaProfili(string h1, string h2) { O.Profilo1 = h1; O.Profilo2 = h2; return 1; }
	public int aggiornaDisegno(long cdUpdate, int tipoModifica, int cmType) { O.Aggiornamenti++; return NativeCore.Disegno.AggiornaTracciato(O); }
}

/// <summary>Native objects with no engineering of their own here: a type code and data.</summary>
public unsafe struct ICGenerico
{
	long _id;
	public Generico O { get { return NativeTable.ById(_id) as Generico; } }
	public void release() { fixed (ICGenerico* me = &this) NativeTable.Free(me); }
}

public unsafe struct ICSegmentoTr { long _id; public void Release() { fixed (ICSegmentoTr* me = &this) NativeTable.Free(me); } }
public unsafe struct ICCalcoloVelocita { long _id; public struct IterVel { long _id; } }
namespace ASSE_PUNTI_CONTROLLO { public unsafe struct ICAsseCPoint { long _id; public Generico O { get { return NativeTable.ById(_id) as Generico; } } public ICAsseCPoint* getCopia() { return (ICAsseCPoint*)O.Copia().P; } } }
public unsafe struct ICScenarioVerifica
{
	long _id;
	public Generico O { get { return NativeTable.ById(_id) as Generico; } }
	public bool isValido() { return O != null; }
	public object get(int k) { return O.Dati.TryGetValue(k, out object v) ? v : null; }
	public void set(int k, object v) { O.Dati[k] = v; }
	public List<Generico> figli() { return O.Figli; }
	public string nome { get { return O.Nome; } set { O.Nome = value ?? ""; } }
	public void release() { NativeTable.Free((void*)NativeTable.PtrOf(O)); }
}
public unsafe struct IC3DSezAut
{
	long _id;
	public Generico O { get { return NativeTable.ById(_id) as Generico; } }
	public bool isValido() { return O != null; }
	public object get(int k) { return O.Dati.TryGetValue(k, out object v) ? v : null; }
	public void set(int k, object v) { O.Dati[k] = v; }
	public List<Generico> figli() { return O.Figli; }
	public string nome { get { return O.Nome; } set { O.Nome = value ?? ""; } }
	public void release() { NativeTable.Free((void*)NativeTable.PtrOf(O)); }
}
public unsafe struct ICSezioneTipoAmbiente { long _id; public Generico O { get { return NativeTable.ById(_id) as Generico; } } }
public unsafe struct ICSezioni { long _id; }
public struct ICSezione { long _id; }
public struct ICSezioneTipo { long _id; }
public struct ICSezioneTipoBlocco { long _id; }
public struct ICCalcoloVisibilita { long _id; }
public struct ICCalcoloVisibilitaVerifica { long _id; }
/// <summary>The 4x4 matrix of the CAD's geometry library (128 bytes).</summary>
public unsafe struct AcGeMatrix3d { public fixed double m[16]; }

namespace ICDOBJECT
{
	public enum cdistancetypes
	{
		GESTIONE_OGGETTO = 4,
		NORMA = 999,
		PROFILO = 3102,
		PROFILO_STRADALE = 3103,
		PROFILO_FERROVIARIO = 3105,
		TRACCIATO = 22000
	}
}

/// <summary>The engineering core's global functions that the wrappers call.</summary>
public static unsafe class Module1
{
	/// <summary>
	/// A new native object of the given type (a frame manager may be handed in; the profile then
	/// takes it as its frame). Unknown types give a plain object of that type.
	/// </summary>
	public static void* creaOggetto(ICDOBJECT.cdistancetypes type, ICGestioneOggetto* cartiglio)
	{
		int t = (int)type;
		switch (t)
		{
			case 3102: case 3103: case 3105:
				return new Profilo(t) { Cartiglio = cartiglio == null ? new Cartiglio() : cartiglio->O, Norma = new Norma(t == 3105 ? -1 : 999) }.P;
			case 4: return new Cartiglio().P;
			case 999: case -1: return new Norma(t).P;
			case 22000: return new Tracciato { Norma = new Norma(999) }.P;
		}
		return new Generico(t).P;
	}
	/// <summary>A copy of a norm.</summary>
	public static NORME_NAMESPACE.CNorma* copiaNorma(NORME_NAMESPACE.CNorma* n) { return n == null || n->O == null ? null : n->getCopia(); }
	/// <summary>A new platform (control point of the axis) of the given type.</summary>
	public static ASSE_PUNTI_CONTROLLO.ICAsseCPoint* creaPiattaforma(int tipo) { return (ASSE_PUNTI_CONTROLLO.ICAsseCPoint*)new Generico(tipo).P; }
	/// <summary>A new geometry object (polyline, point) of the given type.</summary>
	public static void* CreateNativeObject(int type) { return new Generico(type).P; }
	/// <summary>Per-call set-up of the point-cloud module: nothing to prepare here.</summary>
	public static void uv() { }
	/// <summary>Frees a block of the given size made by the core.</summary>
	public static void delete(void* p, ulong size) { System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr(p)); }
}
