// Stands in for the suite's native C++ engineering core behind 003/004/014: the profile with its
// vertices and vertical curves, the norm, the alignment and the frame (cartiglio). Plain managed
// objects; the unsafe structs in Strutture.cs are the "native" pointers the wrappers hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quatania.GenericDatoMgd;

namespace NativeCore
{
	/// <summary>
	/// The managed table behind the native pointers: each pointer is a small block holding the id
	/// of its object. A released block keeps id 0, so a stale pointer finds no object.
	/// </summary>
	public static unsafe class NativeTable
	{
		static readonly Dictionary<long, object> _objs = new Dictionary<long, object>();
		static long _next = 1;

		public static void* Alloc(object o)
		{
			long* p = (long*)Marshal.AllocHGlobal(sizeof(long));
			lock (_objs) { *p = _next++; _objs[*p] = o; }
			if (o is NObj n) n.Ptr = p;
			return p;
		}
		public static object Get(void* p)
		{
			if (p == null) return null;
			lock (_objs) return _objs.TryGetValue(*(long*)p, out object o) ? o : null;
		}
		public static T Get<T>(void* p) where T : class { return Get(p) as T; }
		public static IntPtr PtrOf(NObj o) { return o == null ? IntPtr.Zero : new IntPtr(o.Ptr); }
		public static object ById(long id) { lock (_objs) return _objs.TryGetValue(id, out object o) ? o : null; }
		public static void Free(void* p)
		{
			if (p == null) return;
			lock (_objs) { _objs.Remove(*(long*)p); *(long*)p = 0; }
		}
	}

	/// <summary>An object that has its own native pointer (made on first use).</summary>
	public abstract unsafe class NObj
	{
		public void* Ptr;
		public void* P { get { if (Ptr == null || NativeTable.Get(Ptr) != this) NativeTable.Alloc(this); return Ptr; } }
		public int Tipo;
	}

	/// <summary>Any other native object: a type code and its data by code.</summary>
	public class Generico : NObj
	{
		public readonly Dictionary<int, object> Dati = new Dictionary<int, object>();
		public readonly List<Generico> Figli = new List<Generico>();
		public string Nome = "";
		public Generico(int tipo) { Tipo = tipo; }
		public Generico Copia()
		{
			Generico g = new Generico(Tipo) { Nome = Nome };
			foreach (var kv in Dati) g.Dati[kv.Key] = kv.Value;
			g.Figli.AddRange(Figli);
			return g;
		}
	}

	/// <summary>One check result, as the wrappers hand it on in a VerificaMgd.</summary>
	public class Verifica
	{
		public string Descrizione, Stringa;
		public double Corrente, Limite;
		public int TipoValore, Risultato, Codice;
	}

	/// <summary>
	/// A norm: road (code 999 and the road codes from 1000) or railway (code -1 and 0 to 20).
	/// Gives the design speed range, the curve type, the maximum grade and the minimum vertical
	/// radius for a speed.
	/// </summary>
	public class Norma : NObj
	{
		public int Codice;
		public string Nome = "";
		public double VelMin, VelMax, PendMax;
		public int TipoRaccordo;
		public bool Sorpasso, Autostradale;

		public const int VEL_COSTANTE = 22301, VEL_MINIMA = 22302, TIPO_RACCORDO = 22185,
			IS_AUTOSTRADALE = 2002, IS_POSSIBILE_SORPASSO = 2004;

		public Norma(int codice) { setTipo(codice); Tipo = 999; }

		public bool Ferroviaria { get { return Codice < 999; } }

		public int setTipo(int codice)
		{
			if (codice > 1008 || (codice > 20 && codice < 999) || codice < -1) return 0;
			Codice = codice;
			if (Ferroviaria)
			{ Nome = "Norma ferroviaria"; VelMin = 80; VelMax = 160; PendMax = 0.012; TipoRaccordo = 3111; Sorpasso = false; Autostradale = false; }
			else
			{ Nome = "Norma stradale"; VelMin = 60; VelMax = 100; PendMax = 0.07; TipoRaccordo = 3112; Sorpasso = true; Autostradale = false; }
			return 1;
		}

		public Norma Copia() { return (Norma)MemberwiseClone(); }

		public int isA(int tipo)
		{
			if (tipo == IS_POSSIBILE_SORPASSO) return Sorpasso ? 1 : 0;
			if (tipo == IS_AUTOSTRADALE) return Autostradale ? 1 : 0;
			if (tipo == 999) return Ferroviaria ? 0 : 1;
			return tipo == Codice ? 1 : 0;
		}

		public int getDato(int tipo, DatoMgd d)
		{
			switch (tipo)
			{
				case VEL_COSTANTE: d.reale = VelMax; return 1;
				case VEL_MINIMA: d.reale = VelMin; return 1;
				case TIPO_RACCORDO: d.intero = TipoRaccordo; return 1;
				case 1: case 100: d.intero = Codice; d.stringa = Nome; return 1;
				case 3: d.stringa = Nome; return 1;
				case 1006: d.reale = PendMax; return 1;
			}
			return 0;
		}

		/// <summary>
		/// Minimum vertical radius for the design speed V (km/h). Railway: 0.35·V². Road: from the
		/// stopping distance (or the overtaking distance 20·v on a convex curve where overtaking is
		/// checked): convex D²/(2(h1+h2+2√(h1·h2))) with eye 1.1 m and obstacle 0.1 m (1.1 m when
		/// overtaking); concave D²/(2(h+D·sin 1°)) with headlights 0.5 m.
		/// </summary>
		public double RaggioMinimo(double vel, bool concavo, bool sorpasso)
		{
			if (vel <= 0) return 0;
			if (Ferroviaria) return 0.35 * vel * vel;
			double v = vel / 3.6;
			double d = sorpasso && !concavo ? 20 * v : v * 2.8 + v * v / (2 * 9.81 * 0.35);
			if (concavo) return d * d / (2 * (0.5 + d * Math.Sin(Math.PI / 180)));
			double h1 = 1.1, h2 = sorpasso ? 1.1 : 0.1;
			return d * d / (2 * (h1 + h2 + 2 * Math.Sqrt(h1 * h2)));
		}

		/// <summary>
		/// Function 13: minimum radius. In: speed, overtaking flag, check type, previous grade,
		/// current grade. Out: the radius.
		/// </summary>
		public int calcolaDato(int funzione, ArrayList datiIn, ArrayList datiOut)
		{
			if (funzione != 13 || datiIn == null || datiIn.Count < 5) return 0;
			double vel = ((DatoMgd)datiIn[0]).reale;
			bool sorp = ((DatoMgd)datiIn[1]).intero == 1;
			bool concavo = ((DatoMgd)datiIn[4]).reale > ((DatoMgd)datiIn[3]).reale;
			datiOut.Add(new DatoMgd(1000) { reale = RaggioMinimo(vel, concavo, sorp) });
			return 1;
		}
	}

	/// <summary>
	/// An alignment: road or railway, its norm, and optionally a speed diagram (progressive,
	/// speed) read by linear interpolation.
	/// </summary>
	public unsafe class Tracciato : NObj
	{
		public string Handle = "", Nome = "";
		public int TipoTracciato = 1;
		public Norma Norma;
		public readonly List<double[]> DiagVel = new List<double[]>();
		public string Profilo1, Profilo2;
		public int Aggiornamenti;
		public Tracciato() { Tipo = 22000; }

		public Tracciato Copia()
		{
			Tracciato t = (Tracciato)MemberwiseClone();
			t.Ptr = null;
			t.Norma = Norma?.Copia();
			return t;
		}

		public bool VelDaProg(double prog, out double vel)
		{
			vel = 0;
			if (DiagVel.Count == 0) return false;
			if (prog <= DiagVel[0][0]) { vel = DiagVel[0][1]; return true; }
			for (int i = 1; i < DiagVel.Count; i++)
				if (prog <= DiagVel[i][0])
				{
					double[] a = DiagVel[i - 1], b = DiagVel[i];
					vel = b[0] == a[0] ? b[1] : a[1] + (b[1] - a[1]) * (prog - a[0]) / (b[0] - a[0]);
					return true;
				}
			vel = DiagVel[DiagVel.Count - 1][1];
			return true;
		}

		public int getDato(DatoMgd d)
		{
			if (d.tipo == Norma.IS_POSSIBILE_SORPASSO || d.tipo == Norma.IS_AUTOSTRADALE) { d.intero = Norma.isA(d.tipo); return 1; }
			if (d.tipo == 3144) { d.intero = TipoTracciato; return 1; }
			return Norma.getDato(d.tipo, d);
		}
	}

	/// <summary>
	/// A frame (cartiglio) of the profile drawing: its type (3 for a profile frame), origin,
	/// progressive and elevation limits, and the alignment it belongs to.
	/// </summary>
	public class Cartiglio : NObj
	{
		public string Handle = "", Nome = "";
		public int TipoCartiglio;
		public double OX, OY, OZ, ProgI, ProgF, QuotaRif, QuotaMax;
		public Tracciato Tracciato;
		public bool Valido;
		public Cartiglio() { Tipo = 4; }
	}

	/// <summary>A vertex of a profile, with its vertical curve (type 0 = none) and its checks.</summary>
	public class Vertice : NObj
	{
		public Profilo Profilo;
		public double X, Y, Raggio, Vel;
		public int TipoRacc, Sorpasso, VelUtente = 1;
		public List<Verifica> VerLiv = new List<Verifica>(), VerRacc = new List<Verifica>();
		public Vertice() { Tipo = 3107; }
		public int Indice { get { return Profilo == null ? -1 : Profilo.Vertici.IndexOf(this); } }
	}
}
