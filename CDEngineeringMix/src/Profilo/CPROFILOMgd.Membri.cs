/*
 * Wraps a native profile (ICPROFILO) and its vertices. The profile wrapper forwards drawing,
 * editing and verification calls to native code. Along the way it turns managed arguments into
 * native pointers: ptrVertice for vertices, and casts to TracciatoMgd, GestioneOggettoMgd or
 * NormaMgd for the rest. A null argument becomes a null native pointer. CVerticeMgd is a cursor
 * over the native vertex chain. Next and Prec move it, and its verification methods copy native
 * Verifica records into VerificaMgd entries in caller-supplied lists. Getters for the frame, the
 * norm and the first vertex always return a wrapper, so callers check validity on the wrapper
 * rather than testing for null.
 */
using System.Collections;
using System.Text;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.Norma;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDEngineeringMix.GestOggetto;

namespace Quatania.CDEngineeringMix.Profilo
{
	partial class CPROFILOMgd
	{
		public unsafe CPROFILOMgd(int type) { _cdObj = Module1.creaOggetto((ICDOBJECT.cdistancetypes)type, null); }
		public unsafe CPROFILOMgd(ICPROFILO* p) { _cdObj = p; }

		/// <summary>
		/// Typed view of the base class's untyped native pointer.
		/// </summary>
		public unsafe ICPROFILO* getPtr() { return (ICPROFILO*)_cdObj; }
		/// <summary>
		/// A null vertex maps to a null native pointer; a vertex from any class other than
		/// CVerticeMgd makes the cast throw.
		/// </summary>
		static unsafe ICVertice* ptrVertice(IVerticeMgd v) { return v == null ? null : ((CVerticeMgd)v).getPtr(); }

		public override unsafe bool isValido() { return _cdObj != null && getPtr()->isValido(); }
		public override unsafe void liberaPtr() { if (isValido()) getPtr()->release(); _cdObj = null; }
		/// <summary>
		/// Reads the profile's own type code through getDato with no vertex; the result is 1 for
		/// PROFILO (3102) or for exactly that type, e.g. a profile of type 3103 answers both 3102
		/// and 3103.
		/// </summary>
		public override unsafe int isA(int tipo) { DatoMgd d = new DatoMgd((int)COSTANTI.TIPO_PROFILO); getPtr()->getDato(null, d); return tipo == (int)COSTANTI.PROFILO || tipo == d.intero ? 1 : 0; }
		/// <summary>
		/// Stamps the requested code into the DatoMgd, then reads at profile level by passing no
		/// vertex.
		/// </summary>
		public override int getDato(int tipo_dato, DatoMgd datoMgd) { datoMgd.tipo = tipo_dato; return getDato((IVerticeMgd)null, datoMgd); }
		public override ICDObjectMgd getCopia() { return ((IProfilo)this).getCopia(); }
		/// <summary>
		/// Unlike the base getCopia, which wraps the same native object again, this wraps the
		/// object returned by native getCopia.
		/// </summary>
		unsafe IProfilo IProfilo.getCopia() { return new CPROFILOMgd(getPtr()->getCopia()); }

		/// <summary>
		/// The out id is always assigned, and the result is true only when native selection
		/// returned a non-null id.
		/// </summary>
		public unsafe bool seleziona(out IEntityIDMgd profIdMgd, string msgMgd) { profIdMgd = getPtr()->seleziona(msgMgd); return profIdMgd != null; }
		public unsafe int caricaDaId(IEntityIDMgd profIdMgd) { return getPtr()->caricaDaId(profIdMgd); }
		public unsafe IEntityIDMgd disegna(string layer) { return getPtr()->disegna(layer); }
		public unsafe int getDato(double prog, DatoMgd datoMgd) { return getPtr()->getDato(prog, datoMgd); }
		public unsafe int getDato(IVerticeMgd vert, DatoMgd dato) { return getPtr()->getDato(ptrVertice(vert), dato); }
		public unsafe int setDato(IVerticeMgd vert, DatoMgd dato) { return getPtr()->setDato(ptrVertice(vert), dato); }
		public unsafe IVerticeMgd getPrimoVertice() { return new CVerticeMgd(getPtr()->getPrimoVertice()); }
		public unsafe bool verifica() { return getPtr()->verifica(); }
		public unsafe int verificaNormativa(string cdPath, ITracciato trac)
		{
			// An alignment is passed only when it is non-null and valid; otherwise the check runs
			// with a null alignment pointer.
			ICTRACCIATO* t = trac != null && trac.isValido() ? ((TracciatoMgd)trac).getPtr() : null;
			return getPtr()->verificaNormativa(cdPath, t);
		}
		/// <summary>
		/// Always a new wrapper, even over a null frame pointer; test isValido on the result.
		/// </summary>
		public unsafe IGestioneOggettoMgd getCartiglio() { return new GestioneOggettoMgd(getPtr()->getCartiglio()); }
		public unsafe void setCartiglio(IGestioneOggettoMgd cartiglio) { getPtr()->setCartiglio(cartiglio == null ? null : ((GestioneOggettoMgd)cartiglio).getPtr()); }
		/// <summary>
		/// Only the x and y of the vector reach native code.
		/// </summary>
		public unsafe int trasla(Point3DMgd v) { return getPtr()->trasla(v.x, v.y); }
		public unsafe void setNomeInterno(string nomeInterno) { getPtr()->setNomeInterno(nomeInterno); }
		public unsafe string getNomeInterno() { return getPtr()->getNomeInterno(); }
		public unsafe string getLayer() { return getPtr()->getLayer(); }
		public unsafe INormaMgd getNorma() { return new NormaMgd(getPtr()->getNorma()); }
		public unsafe void setNorma(INormaMgd INorma) { getPtr()->setNorma(INorma == null ? null : ((NormaMgd)INorma).getPtr()); }
		/// <summary>
		/// The new vertex goes at the point's x and y, relative to vert as native code decides.
		/// </summary>
		public unsafe int inserisciVertice(IVerticeMgd vert, Point3DMgd punto) { return getPtr()->inserisciVertice(ptrVertice(vert), punto.x, punto.y); }
		public unsafe int eliminaVertice(IVerticeMgd vert) { return getPtr()->eliminaVertice(ptrVertice(vert)); }
		public unsafe int inserisciRaccordo(IVerticeMgd vert, int tipo, double raggio) { return getPtr()->inserisciRaccordo(ptrVertice(vert), tipo, raggio); }
		public unsafe int eliminaRaccordo(IVerticeMgd vert) { return getPtr()->eliminaRaccordo(ptrVertice(vert)); }
		public unsafe int cambiaTipoTuttiRaccordi(int nuovoTipo) { return getPtr()->cambiaTipoTuttiRaccordi(nuovoTipo); }
		public unsafe void setFlagCoordinateLocali(int coordinateLocali) { getPtr()->setFlagCoordinateLocali(coordinateLocali); }
		public unsafe int getIProcedures(int GraphViewType_ProcedureCode, ArrayList procedures, int riempi_serie, StringBuilder stylepath)
		{ return getPtr()->getIProcedures(GraphViewType_ProcedureCode, procedures, riempi_serie, stylepath); }
		public unsafe IEntityIDMgd getEntityID() { return getPtr()->getEntityID(); }
		public unsafe int aggiornaDisegno() { return getPtr()->aggiornaDisegno(); }
		public unsafe int aggiornaDisegnoAltro(int enumCDUpdate, int enum_tipo_modifica, int enumCDCOMMAND_cmtype)
		{ return getPtr()->aggiornaDisegnoAltro(enumCDUpdate, enum_tipo_modifica, enumCDCOMMAND_cmtype); }
		/// <summary>
		/// Resolved through the geometry factory's wrappers, so the result is null for a null or
		/// unrecognised polyline.
		/// </summary>
		public unsafe IPolilinea getIPolilinea() { return (IPolilinea)CDGeometryFactory.getICDObjectWrapper(getPtr()->getPolilinea()); }
	}

	partial class CVerticeMgd
	{
		/// <summary>
		/// Moves the cursor along the chain; a cursor that has run off either end stays null.
		/// </summary>
		public unsafe void Next() { if (vert != null) vert = vert->getNext(); }
		public unsafe void Prec() { if (vert != null) vert = vert->getPrec(); }
		public unsafe bool IsValido() { return vert != null && vert->isValido(); }

		/// <summary>
		/// Appends to a without clearing it and returns only how many were added, e.g. with 2
		/// entries already in a and 3 in da, it returns 3 and a ends with 5.
		/// </summary>
		static int Copia(System.Collections.Generic.List<NativeCore.Verifica> da, ArrayList a)
		{
			foreach (NativeCore.Verifica v in da)
				a.Add(new VerificaMgd { descVerifica = v.Descrizione, valCorrente = v.Corrente, valLimite = v.Limite, tipoValore = v.TipoValore,
					risVerifica = v.Risultato, stringaRisultato = v.Stringa, codiceVerifica = v.Codice });
			return da.Count;
		}
		/// <summary>
		/// An invalid vertex adds nothing and returns 0.
		/// </summary>
		public unsafe int getVerificheLivSucc(ArrayList verifiche) { return IsValido() ? Copia(vert->getVerificheLivSucc(), verifiche) : 0; }
		public unsafe int getVerificheRaccordo(ArrayList verifiche) { return IsValido() ? Copia(vert->getVerificheRaccordo(), verifiche) : 0; }
		public unsafe bool hasRaccordo(int tipoRaccordo) { return IsValido() && vert->hasRaccordo(tipoRaccordo); }
	}
}
