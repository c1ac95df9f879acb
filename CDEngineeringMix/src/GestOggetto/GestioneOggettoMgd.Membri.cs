/*
 * Manages a frame (a native ICGestioneOggetto held in _cdObj) from managed code. The parameterless
 * constructor creates a new native object, while the pointer constructor adopts one that already
 * exists. Nearly every member then forwards to the native object through getPtr(). The six section
 * methods share one native entry, sezioni, and differ only by an operation code. Section and
 * polyline arguments and results cross the boundary through ptrSezioni and the factory wrapper
 * registry.
 */
using System;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.Tracciato;

namespace Quatania.CDEngineeringMix.GestOggetto
{
	partial class GestioneOggettoMgd
	{
		/// <summary>
		/// Asks the native core for a fresh GESTIONE_OGGETTO object; SelICDObject builds one this
		/// way and then fills it with caricaDaId.
		/// </summary>
		public unsafe GestioneOggettoMgd() { _cdObj = Module1.creaOggetto(ICDOBJECT.cdistancetypes.GESTIONE_OGGETTO, null); }
		/// <summary>
		/// Adopts an existing native pointer without checking it; the engineering factory's Avvolgi
		/// uses this for picked frames.
		/// </summary>
		public unsafe GestioneOggettoMgd(ICGestioneOggetto* p) { _cdObj = p; }

		/// <summary>
		/// The null test comes first, so a wrapper after liberaPtr reports invalid without
		/// dereferencing.
		/// </summary>
		public override unsafe bool isValido() { return _cdObj != null && getPtr()->isValido(); }
		/// <summary>
		/// The pointer is nulled after release, so a second call does nothing.
		/// </summary>
		public override unsafe void liberaPtr() { if (_cdObj != null) getPtr()->release(); _cdObj = null; }
		/// <summary>
		/// Returns 1 for GESTIONE_OGGETTO (4) even when invalid; any other code matches only on a
		/// valid frame whose getTipoCartiglio equals it.
		/// </summary>
		public override int isA(int tipo) { return tipo == (int)ICDObjectMgd.CdIstanceTypes.GESTIONE_OGGETTO || (isValido() && tipo == getTipoCartiglio()) ? 1 : 0; }
		public unsafe int caricaDaId(IEntityIDMgd objIDMgd) { return getPtr()->caricaDaId(objIDMgd); }
		public unsafe Point3DMgd getOrigine() { return getPtr()->getOrigine(); }
		public unsafe double getProgressivaIniziale() { return getPtr()->getProgressivaIniziale(); }
		public unsafe double getProgressivaFinale() { return getPtr()->getProgressivaFinale(); }
		public unsafe double getQuotaRiferimento() { return getPtr()->getQuotaRiferimento(); }
		public unsafe double getQuotaMax() { return getPtr()->getQuotaMax(); }
		public unsafe String getNome() { return getPtr()->getNome(); }
		public unsafe int getTipoCartiglio() { return getPtr()->getTipoCartiglio(); }
		/// <summary>
		/// With no native object this wraps a null pointer, so callers get a TracciatoMgd whose
		/// isValido is false, never null.
		/// </summary>
		public unsafe ITracciato getTracciatoAssociato() { return new TracciatoMgd(_cdObj == null ? null : getPtr()->getTracciatoAssociato()); }
		/// <summary>
		/// Goes through the registered wrappers, so the result is null for a null or unrecognised
		/// native group.
		/// </summary>
		public unsafe IGroup GetGruppoICPolilinee() { return (IGroup)CDEngineeringFactory.getICDObjectWrapper(getPtr()->getGruppoPolilinee()); }
		public unsafe IPolilinea GetICPolilinea(String nome) { return (IPolilinea)CDGeometryFactory.getICDObjectWrapper(getPtr()->getPolilinea(nome)); }
		/// <summary>
		/// A null argument becomes a null native pointer; any other implementation must be
		/// SezioniMgd, or the cast throws.
		/// </summary>
		static unsafe ICSezioni* ptrSezioni(Sezione.ISezioniMgd s) { return s == null ? null : ((Sezione.SezioniMgd)s).getPtr(); }
		/// <summary>
		/// Operation code 1; the next five methods pass codes 2 to 6 in the order they are
		/// declared.
		/// </summary>
		public unsafe int caricaSezioniProfilo(Sezione.ISezioniMgd sezioni, int ver_ridotta) { return getPtr()->sezioni(ptrSezioni(sezioni), 1); }
		public unsafe int CalcolaQuotaSezioniProfiloSuPolilinea(Sezione.ISezioniMgd sezioni, int tipoSerieQuota, bool all) { return getPtr()->sezioni(ptrSezioni(sezioni), 2); }
		public unsafe int SezioniProfiloSuPolilinea(Sezione.ISezioniMgd sezioni, int ver_ridotta) { return getPtr()->sezioni(ptrSezioni(sezioni), 3); }
		public unsafe int SezioniProfiloDaTracciato(Sezione.ISezioniMgd sezioni, int ver_ridotta) { return getPtr()->sezioni(ptrSezioni(sezioni), 4); }
		public unsafe int DisegnaSezioniProfilo(Sezione.ISezioniMgd sezioni) { return getPtr()->sezioni(ptrSezioni(sezioni), 5); }
		public unsafe int caricaSezioneProfilo(Sezione.ISezioniMgd sezioni, IEntityIDMgd id_mgd, double pointX, double pointY) { return getPtr()->sezioni(ptrSezioni(sezioni), 6); }
		public unsafe bool Attiva() { return getPtr()->attiva(); }
		public unsafe void AttivaWCS() { getPtr()->attivaWCS(); }
	}
}
