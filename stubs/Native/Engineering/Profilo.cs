// Stands in for the native profile of the engineering core: vertices (progressive, elevation)
// with vertical curves (type, radius), and what is derived from them.
using System;
using System.Collections.Generic;
using Quatania.GenericDatoMgd;

namespace NativeCore
{
	public class Profilo : NObj
	{
		public readonly List<Vertice> Vertici = new List<Vertice>();
		public int TipoProfilo = 3103;
		public Norma Norma;
		public Cartiglio Cartiglio = new Cartiglio();
		public string Layer = "", NomeInterno = "", Handle;
		public int CoordinateLocali;

		public Profilo(int tipo) { Tipo = 3102; TipoProfilo = tipo == 3105 ? 3105 : 3103; }

		public Profilo Copia()
		{
			Profilo p = new Profilo(TipoProfilo) { Norma = Norma, Cartiglio = Cartiglio, Layer = Layer, NomeInterno = NomeInterno, Handle = Handle, CoordinateLocali = CoordinateLocali };
			foreach (Vertice v in Vertici)
			{
				Vertice c = (Vertice)v.MemberwiseCloneVertice();
				c.Profilo = p;
				p.Vertici.Add(c);
			}
			return p;
		}

		public static bool Circolare(int t) { return t == 3111 || t == 3113; }

		/// <summary>Grade of the stretch following vertex k (0 past the last vertex).</summary>
		public double Pendenza(int k)
		{
			if (k < 0 || k >= Vertici.Count - 1) return 0;
			Vertice a = Vertici[k], b = Vertici[k + 1];
			return (b.Y - a.Y) / (b.X - a.X);
		}

		public bool HaRaccordo(int k) { return k > 0 && k < Vertici.Count - 1 && Vertici[k].TipoRacc != 0; }

		/// <summary>Slope difference at vertex k: outgoing minus incoming grade.</summary>
		public double DeltaI(int k) { return Pendenza(k) - Pendenza(k - 1); }

		/// <summary>
		/// Start and end of the curve at vertex k. Parabolic: tangent R·|Δi|/2 measured along the
		/// progressive. Circular: tangent R·tan(θ/2) along each grade, θ the angle between them.
		/// </summary>
		public void Estremi(int k, out double xi, out double yi, out double xf, out double yf)
		{
			Vertice v = Vertici[k];
			double i1 = Pendenza(k - 1), i2 = Pendenza(k);
			if (Circolare(v.TipoRacc))
			{
				double a1 = Math.Atan(i1), a2 = Math.Atan(i2);
				double t = v.Raggio * Math.Tan(Math.Abs(a2 - a1) / 2);
				xi = v.X - t * Math.Cos(a1); yi = v.Y - t * Math.Sin(a1);
				xf = v.X + t * Math.Cos(a2); yf = v.Y + t * Math.Sin(a2);
			}
			else
			{
				double t = v.Raggio * Math.Abs(i2 - i1) / 2;
				xi = v.X - t; yi = v.Y - i1 * t;
				xf = v.X + t; yf = v.Y + i2 * t;
			}
		}

		/// <summary>Development: R·θ for a circular curve, R·|Δi| for a parabolic one.</summary>
		public double Sviluppo(int k)
		{
			Vertice v = Vertici[k];
			if (Circolare(v.TipoRacc)) return v.Raggio * Math.Abs(Math.Atan(Pendenza(k)) - Math.Atan(Pendenza(k - 1)));
			return v.Raggio * Math.Abs(DeltaI(k));
		}

		/// <summary>Tangent length of the curve at vertex k.</summary>
		public double Tangente(int k)
		{
			Vertice v = Vertici[k];
			if (Circolare(v.TipoRacc)) return v.Raggio * Math.Tan(Math.Abs(Math.Atan(Pendenza(k)) - Math.Atan(Pendenza(k - 1))) / 2);
			return v.Raggio * Math.Abs(DeltaI(k)) / 2;
		}

		/// <summary>
		/// The radius that makes the curve's horizontal projection (end minus start) equal dx.
		/// </summary>
		public double RaggioDaDeltaX(int k, double dx)
		{
			Vertice v = Vertici[k];
			double i1 = Pendenza(k - 1), i2 = Pendenza(k);
			if (Circolare(v.TipoRacc))
			{
				double a1 = Math.Atan(i1), a2 = Math.Atan(i2), tt = Math.Tan(Math.Abs(a2 - a1) / 2);
				return tt == 0 ? 0 : dx / (tt * (Math.Cos(a1) + Math.Cos(a2)));
			}
			double di = Math.Abs(i2 - i1);
			return di == 0 ? 0 : dx / di;
		}

		/// <summary>
		/// Geometric check: progressives strictly increasing, curves only on inner vertices with a
		/// positive radius, each curve within its two grades and no two curves overlapping.
		/// </summary>
		public bool Verifica()
		{
			double fine = double.NegativeInfinity;
			for (int k = 0; k < Vertici.Count; k++)
			{
				Vertice v = Vertici[k];
				if (k > 0 && !(v.X > Vertici[k - 1].X)) return false;
				if (v.TipoRacc == 0) { fine = Math.Max(fine, v.X); continue; }
				if (k == 0 || k == Vertici.Count - 1 || !(v.Raggio > 0)) return false;
				Estremi(k, out double xi, out _, out double xf, out _);
				const double eps = 1e-9;
				if (xi < Vertici[k - 1].X - eps || xf > Vertici[k + 1].X + eps || xi < fine - eps) return false;
				fine = xf;
			}
			return true;
		}

		/// <summary>
		/// Norm checks of every vertex: for the grade that follows it, the maximum grade and the
		/// straight left between the curves at its ends; for its curve, the minimum radius from
		/// the design speed (from the alignment's speed diagram when the vertex takes it from
		/// there, else its own speed) under the norm in force at its progressive.
		/// </summary>
		public int VerificaNormativa(Tracciato trac)
		{
			for (int k = 0; k < Vertici.Count; k++)
			{
				Vertice v = Vertici[k];
				v.VerLiv.Clear(); v.VerRacc.Clear();
				Norma norma = trac != null ? trac.Norma : Norma;
				if (norma == null) continue;
				if (k < Vertici.Count - 1)
				{
					double i = Math.Abs(Pendenza(k));
					v.VerLiv.Add(new Verifica { Descrizione = "Pendenza massima", Corrente = i, Limite = norma.PendMax, TipoValore = 0, Codice = 2,
						Risultato = i <= norma.PendMax ? 1 : 0, Stringa = (i * 100).ToString("F3") + " <= " + (norma.PendMax * 100).ToString("F3") });
					double da = v.X, a = Vertici[k + 1].X;
					if (HaRaccordo(k)) Estremi(k, out _, out _, out da, out _);
					if (HaRaccordo(k + 1)) Estremi(k + 1, out a, out _, out _, out _);
					v.VerLiv.Add(new Verifica { Descrizione = "Sviluppo livelletta", Corrente = a - da, Limite = 0, TipoValore = 0, Codice = 3,
						Risultato = a - da >= 0 ? 1 : 0, Stringa = (a - da).ToString("F3") + " >= 0" });
				}
				if (k == 0 || k == Vertici.Count - 1) continue;
				double vel = v.Vel;
				if (v.VelUtente == 0 && trac != null && trac.VelDaProg(v.X, out double vd)) vel = vd;
				bool concavo = DeltaI(k) > 0;
				double rmin = norma.RaggioMinimo(vel, concavo, v.Sorpasso == 1 && norma.Sorpasso);
				int ris = v.TipoRacc == 0 ? -1 : (vel <= 0 ? -1 : (v.Raggio >= rmin ? 1 : 0));
				v.VerRacc.Add(new Verifica { Descrizione = "Raggio minimo", Corrente = v.Raggio, Limite = rmin, TipoValore = 1, Codice = 1,
					Risultato = ris, Stringa = v.Raggio.ToString("F3") + " >= " + rmin.ToString("F3") });
			}
			return 1;
		}

		/// <summary>Profile data (vertex null) and vertex data by code; 0 when not available.</summary>
		public int getDato(Vertice v, DatoMgd d)
		{
			if (v == null)
			{
				switch (d.tipo)
				{
					case 3144: d.intero = TipoProfilo; return 1;
					case 3145: d.stringa = Layer; return 1;
					case 1003: d.booleano = Norma != null && Norma.Sorpasso; d.intero = d.booleano ? 1 : 0; return 1;
					case 22503: d.intero = Vertici.Count; return 1;
				}
				return 0;
			}
			int k = Vertici.IndexOf(v);
			if (k < 0) return 0;
			bool racc = HaRaccordo(k);
			double xi = 0, yi = 0, xf = 0, yf = 0;
			if (racc) Estremi(k, out xi, out yi, out xf, out yf);
			switch (d.tipo)
			{
				case 3107: d.punto.x = v.X; d.punto.y = v.Y; d.punto.z = 0; return 1;
				case 3139: d.reale = v.X; return 1;
				case 3148: d.reale = v.Y; return 1;
				case 3128: d.reale = Pendenza(k); return 1;
				case 3129: d.reale = DeltaI(k); return 1;
				case 3126: d.booleano = DeltaI(k) > 0; return 1;
				case 3143: d.intero = v.TipoRacc; return racc ? 1 : 0;
				case 3117: case 3118: d.reale = v.Raggio; return racc ? 1 : 0;
				case 3142: d.reale = racc ? Sviluppo(k) : 0; return racc ? 1 : 0;
				case 3147: d.reale = xf - xi; return racc ? 1 : 0;
				case 3119: d.punto.x = xi; d.punto.y = yi; return racc ? 1 : 0;
				case 3120: case 3136: d.punto.x = xf; d.punto.y = yf; return racc ? 1 : 0;
				case 1000: d.reale = v.Vel; return 1;
				case 1001: d.intero = v.Sorpasso; return 1;
				case 1002: d.intero = v.VelUtente; return 1;
				case 3110: d.reale = racc ? Tangente(k) : 0; return racc ? 1 : 0;
			}
			return 0;
		}

		public int setDato(Vertice v, DatoMgd d)
		{
			if (v == null)
			{
				if (d.tipo == 3145) { Layer = d.stringa ?? ""; return 1; }
				if (d.tipo == 3144 && (d.intero == 3103 || d.intero == 3105))
				{
					// A new type starts on that type's default norm.
					TipoProfilo = d.intero;
					Norma = new Norma(d.intero == 3105 ? -1 : 999);
					foreach (Vertice x in Vertici) if (x.TipoRacc != 0) x.TipoRacc = TipoPerProfilo(x.TipoRacc);
					return 1;
				}
				return 0;
			}
			int k = Vertici.IndexOf(v);
			if (k < 0) return 0;
			switch (d.tipo)
			{
				case 3107: v.X = d.punto.x; v.Y = d.punto.y; return 1;
				case 3139: v.X = d.reale; return 1;
				case 3148: v.Y = d.reale; return 1;
				case 3143:
					if (!HaRaccordo(k) || d.intero < 3111 || d.intero > 3114) return 0;
					v.TipoRacc = d.intero; return 1;
				case 3117: case 3118:
					if (!HaRaccordo(k)) return 0;
					v.Raggio = d.reale; return 1;
				case 3147:
					if (!HaRaccordo(k)) return 0;
					v.Raggio = RaggioDaDeltaX(k, d.reale); return 1;
				case 3136:
					// The curve passes through the given start (before the vertex) or end.
					if (!HaRaccordo(k)) return 0;
					v.Raggio = RaggioDaDeltaX(k, 2 * Math.Abs(d.punto.x - v.X)); return 1;
				case 1000: v.Vel = d.reale; return 1;
				case 1001: v.Sorpasso = d.intero; return 1;
				case 1002: v.VelUtente = d.intero; return 1;
			}
			return 0;
		}

		/// <summary>Inserts a vertex before v (at the end for null); 1 on success.</summary>
		public int InserisciVertice(Vertice prima, double x, double y)
		{
			Vertice nv = new Vertice { Profilo = this, X = x, Y = y };
			int k = prima == null ? Vertici.Count : Vertici.IndexOf(prima);
			if (k < 0) return 0;
			Vertici.Insert(k, nv);
			return 1;
		}

		/// <summary>Deletes vertex v, or every vertex for null; a curve left on the first or last vertex goes.</summary>
		public int EliminaVertice(Vertice v)
		{
			if (v == null) { foreach (Vertice x in Vertici) x.Profilo = null; Vertici.Clear(); return 1; }
			if (!Vertici.Remove(v)) return 0;
			v.Profilo = null;
			if (Vertici.Count > 0) { EliminaRaccordo(Vertici[0]); EliminaRaccordo(Vertici[Vertici.Count - 1]); }
			return 1;
		}

		public int InserisciRaccordo(Vertice v, int tipo, double raggio)
		{
			int k = Vertici.IndexOf(v);
			if (k <= 0 || k >= Vertici.Count - 1 || tipo < 3109 || tipo > 3114 || !(raggio > 0)) return 0;
			v.TipoRacc = TipoPerProfilo(tipo == 3109 || tipo == 3110 ? (Norma != null ? Norma.TipoRaccordo : 3111) : tipo);
			v.Raggio = raggio;
			return 1;
		}

		/// <summary>Circular and parabolic curves take the road form on a road profile.</summary>
		public int TipoPerProfilo(int tipo)
		{
			if (TipoProfilo == 3103) return tipo == 3111 ? 3113 : tipo == 3112 ? 3114 : tipo;
			return tipo == 3113 ? 3111 : tipo == 3114 ? 3112 : tipo;
		}

		public int EliminaRaccordo(Vertice v)
		{
			if (v == null || v.TipoRacc == 0 || !Vertici.Contains(v)) return 0;
			v.TipoRacc = 0; v.Raggio = 0;
			return 1;
		}

		public int CambiaTipoTuttiRaccordi(int tipo)
		{
			if (tipo < 3111 || tipo > 3114) return 0;
			foreach (Vertice v in Vertici)
				if (v.TipoRacc != 0) v.TipoRacc = TipoPerProfilo(tipo);
			return 1;
		}

		public int Trasla(double dx, double dy)
		{
			foreach (Vertice v in Vertici) { v.X += dx; v.Y += dy; }
			return 1;
		}

		public static bool HaTipo(int tipoRacc, int tipo)
		{
			if (tipoRacc == 0) return false;
			if (tipo == 3109) return true;
			if (tipo == 3111) return tipoRacc == 3111 || tipoRacc == 3113;
			if (tipo == 3112) return tipoRacc == 3112 || tipoRacc == 3114;
			return tipo == tipoRacc;
		}
	}

	public static class VerticeExt
	{
		public static Vertice MemberwiseCloneVertice(this Vertice v)
		{
			return new Vertice { X = v.X, Y = v.Y, Raggio = v.Raggio, Vel = v.Vel, TipoRacc = v.TipoRacc, Sorpasso = v.Sorpasso, VelUtente = v.VelUtente,
				VerLiv = new List<Verifica>(v.VerLiv), VerRacc = new List<Verifica>(v.VerRacc) };
		}
	}
}
