using System;

using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.CDGeometryMix;
using Quatania.CDEngineeringMix.Sezione;
using Quatania.CDEngineeringMix.Tracciato;
using System.Runtime.InteropServices;

/// <summary>
/// Tipi di dati supportati in input e output.
/// <remarks>
/// CD_SE = ConiDinamici tramite superfici esterne
/// CD_PX = ConiDinamici tramite punti del profilo
/// GESTIONE_OGGETTO = oggetto di gestione generica.
/// </remarks>
/// </summary>
namespace Quatania.CDEngineeringMix.GestOggetto
{
    /// <summary>
    /// NOTIPO is 0, the default of an unset field; the other values follow by position, so
    /// reordering changes stored codes.
    /// </summary>
    public enum TipoGestioneOggetto
    {
        NOTIPO,
        CD_PX,
        CD_SE,
        CD_RR,
        GESTIONE_OGGETTO
    }

    /// <summary>
    /// Booleans crossing the interop boundary are marshalled as one byte (U1), so the native side
    /// must use a one-byte bool.
    /// </summary>
    public interface IGestioneOggettoMgd : ICDObjectMgd
    { 
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean isValido();

        /// <summary>
        /// Loads the management object from a drawing entity id; call isValido afterwards before
        /// using the getters.
        /// </summary>
        int caricaDaId(Quatania.CADInterfaceMgd.IEntityIDMgd objIDMgd);

        Point3DMgd getOrigine();

        double getProgressivaIniziale();

        double getProgressivaFinale();

        double getQuotaRiferimento();

        double getQuotaMax();


        /// <summary>
        /// Get del nome dell'oggetto di gestione sul file dwg.
        /// </summary>
        /// <returns> Nome dell'oggetto di gestione </returns>
        String getNome();
        int getTipoCartiglio();

        /// <summary>
        /// Releases the wrapped native pointer; the object must not be used after this call.
        /// </summary>
        void liberaPtr();
        ITracciato getTracciatoAssociato();

        IGroup GetGruppoICPolilinee();
        IPolilinea GetICPolilinea(String nome);
        /// <summary>
        /// ver_ridotta is passed as an int flag, not a bool.
        /// </summary>
        int caricaSezioniProfilo(Sezione.ISezioniMgd sezioni, int ver_ridotta);

        /// <summary>
        /// The all argument is marshalled as a one-byte bool; tipoSerieQuota selects which
        /// elevation series is computed.
        /// </summary>
        int CalcolaQuotaSezioniProfiloSuPolilinea(Sezione.ISezioniMgd sezioni, int tipoSerieQuota, [MarshalAs(UnmanagedType.U1)] bool all);

        int SezioniProfiloSuPolilinea(Sezione.ISezioniMgd sezioni, int ver_ridotta);

        int SezioniProfiloDaTracciato(Sezione.ISezioniMgd sezioni, int ver_ridotta);

        int DisegnaSezioniProfilo(Sezione.ISezioniMgd sezioni);

        int caricaSezioneProfilo(Quatania.CDEngineeringMix.Sezione.ISezioniMgd sezioni, Quatania.CADInterfaceMgd.IEntityIDMgd id_mgd, double pointX, double pointY);

        /// <summary>
        /// Returns a one-byte bool across interop, as with isValido.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Attiva();
        void AttivaWCS();
    }
}
