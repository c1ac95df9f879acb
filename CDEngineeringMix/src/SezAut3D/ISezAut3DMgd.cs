/*
 * Declares the automatic 3D section object. Inizializza binds it to an ITracciato and a path.
 * Block lists, general data and per-range styles are written through separate calls, and
 * Perform3DSezAut runs the 3D generation. The two nested enums name the requesting pages and the
 * data fields.
 */
using System;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.Norma;
using Quatania.CDFoundationMix;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.GenericDatoMgd;
using System.Runtime.InteropServices;
using Quatania.CDEngineeringMix.Tracciato;

namespace Quatania.CDEngineeringMix.SezAut3D
{
    public interface ISezAut3DMgd : ICDObjectMgd
    { 
        void Inizializza(Quatania.CDEngineeringMix.Tracciato.ITracciato itr, String cdpath);
        int AggiornaListaBlocchi(String pathBlk);
        int ScriviDatiGenSuTracciato();
        /// <summary>
        /// Each style covers the progressive range progI to progF. It takes a name and a block path
        /// for each of emsx, sc and emdx, in that order.
        /// </summary>
        int AggiungiStileScriviSAU(String stile, double progI, double progF, String nome_emsx, String path_emsx, String nome_sc, String path_sc, String nome_emdx, String path_emdx);
        int Perform3DSezAut();
        void SetListaLayerScarpate(CADDatoArrayMgd lista);

        //Metodo
        void GetListaLayerScarpate(CADDatoArrayMgd lista);

        //Metodo
        //@Description: Verifica se esiste il blocco da inserire nel
        //disegno.
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean ExistBlockName(String name);

        //Metodo
        //@Description: Ritona la modalit? di aggiornamento dinamico del tracciato durante la manutenzione di un
        //FIN o di una SEZIONE AUTOMATICA
        int GetDynamicUpdateFlag();

        void liberaPtr();
        /// <summary>
        /// Members are unnumbered, so DATI_GENERALI is 0 and IMPOSTAZIONI_AVANZATE is 5.
        /// </summary>
        public enum EnumRichiedenti
        {
            DATI_GENERALI,
            SEZIONE_CENTRALE,
            ELEMENTI_MARGINALI,
            ESTENSIONE_SCARPATE,
            DISEGNO,
            IMPOSTAZIONI_AVANZATE
        };
        /// <summary>
        /// Members are unnumbered, so PASSO_DISEGNO is 0 and SC_BLOCCO_IA_DX is 22. Inserting a
        /// member shifts every later value.
        /// </summary>
        public enum EnumDati
        {
            PASSO_DISEGNO,
            DIST_MAX_RICERCA,
            TIPO_MOD,
            PLAN_2D,
            MOD_3D,
            POL_3D,
            DIS_CART,
            USA_EL_MARG,
            USA_PUNTI_ES,
            LAYER_TERRENO,
            LAYER_SR,
            EXT_AUTO_SCARP,
            EXT_POLY_SCARP,
            LAY_POLY,
            SC_LAY_PROGETTO,
            SC_PTINASSE,
            SC_NOMEPTES,
            SC_LAYPTES,
            SC_USA_IMPAV,
            SC_SUPELEV_IA_SX,
            SC_BLOCCO_IA_SX,
            SC_SUPELEV_IA_DX,
            SC_BLOCCO_IA_DX
        };
    }
}
