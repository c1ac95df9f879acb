/*
 * Wraps a native alignment (ICTRACCIATO). It forwards data, speed and norm queries to native code
 * and links design profile polylines. Some reads, such as getDato and hasDiagrammaVelocita, return
 * 0 on an invalid alignment. Others call native code directly. Polylines reach native code only as
 * entity handle strings.
 */
using System;
using Quatania.CDFoundationMix;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.Norma;

namespace Quatania.CDEngineeringMix.Tracciato
{
	partial class TracciatoMgd
	{
		public unsafe TracciatoMgd(ICTRACCIATO* p) { _cdObj = p; }

		public override unsafe bool isValido() { return _cdObj != null && getPtr()->isValido(); }
		/// <summary>
		/// Release happens only on a valid alignment, but the pointer is nulled either way.
		/// </summary>
		public override unsafe void liberaPtr() { if (isValido()) getPtr()->release(); _cdObj = null; }
		/// <summary>
		/// Answers only to TRACCIATO (22000), whatever the alignment's state.
		/// </summary>
		public override unsafe int isA(int tipo) { return tipo == (int)ICDObjectMgd.CdIstanceTypes.TRACCIATO ? 1 : 0; }
		/// <summary>
		/// Stamps the requested code into the DatoMgd before the single-argument read.
		/// </summary>
		public override int getDato(int tipo_dato, DatoMgd datoMgd) { datoMgd.tipo = tipo_dato; return getDato(datoMgd); }
		public override ICDObjectMgd getCopia() { return ((ITracciato)this).getCopia(); }
		/// <summary>
		/// Wraps the object returned by native getCopia, not this same native object.
		/// </summary>
		unsafe ITracciato ITracciato.getCopia() { return new TracciatoMgd(getPtr()->getCopia()); }

		public unsafe int getDato(DatoMgd dato) { return isValido() ? getPtr()->getDato(dato) : 0; }
		public unsafe int getTipoTracciato() { return getPtr()->getTipoTracciato(); }
		public unsafe int hasDiagrammaVelocita() { return isValido() ? getPtr()->hasDiagrammaVelocita() : 0; }
		public unsafe int calcolaVelDaProg(ref double vel, double prog) { return getPtr()->calcolaVelDaProg(ref vel, prog); }
		/// <summary>
		/// Always a new NormaMgd, even over a null norm pointer; check isValido.
		/// </summary>
		public unsafe INormaMgd getNormativa(double prog) { return new NormaMgd(getPtr()->getNormativa(prog)); }
		public virtual int aggiornaDisegno() { return aggiornaDisegnoAltro(); }
		public unsafe virtual int AssociaProfiliProgetto(IPolilinea profiloMgd, IPolilinea profilo2Mgd)
		{
			// Each polyline becomes its handle, or null when it is absent or has no entity.
			handlePolilinea(profiloMgd, out string h1);
			handlePolilinea(profilo2Mgd, out string h2);
			return getPtr()->associaProfili(h1, h2);
		}
		static void handlePolilinea(IPolilinea p, out string handle)
		{
			handle = null;
			// A handle is read only when GetEntityId returns 1 with a non-null id.
			if (p != null && p.GetEntityId(out Quatania.CADInterfaceMgd.IEntityIDMgd id) == 1 && id != null) id.GetAsciiHandle(ref handle);
		}
		public unsafe virtual int aggiornaDisegnoAltro(Int64 enumCDUpdate, int enum_tipo_modifica, int enumCDCOMMAND_cmtype)
		{ return getPtr()->aggiornaDisegno(enumCDUpdate, enum_tipo_modifica, enumCDCOMMAND_cmtype); }
	}
}
