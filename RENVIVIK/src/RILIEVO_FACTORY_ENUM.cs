namespace RENVIVIK
{
    /// <summary>Identifica l'oggetto da creare</summary>
    public enum RILIEVO_FACTORY_ENUM
    {
        /// <summary>Creazione di un oggetto CTO_RILIEVI_MGD</summary>
        IS_CTO_RILIEVI_MGD = 27034,

        /// <summary>Creazione di un oggetto CTO_ALLINEAMENTO_MGD</summary>
        IS_CTO_ALLINEAMENTO_MGD = 27000,

        /// <summary>Creazione di un oggetto CTO_CONTORNO_MGD</summary>
        IS_CTO_CONTORNO_MGD = 27001,

        /// <summary>Creazione di un oggetto CTO_DATI_AMBIENTALI_GEODETICI_MGD</summary>
        IS_CTO_DATI_AMBIENTALI_GEODETICI_MGD = 27002,

        /// <summary>Creazione di un oggetto CTO_DATI_GENERALI_PREGEO_MGD</summary>
        IS_CTO_DATI_GENERALI_PREGEO_MGD = 27003,

        /// <summary>Creazione di un oggetto CTO_NOTA_AGGIUNTIVA_MGD</summary>
        IS_CTO_NOTA_AGGIUNTIVA_MGD = 27004,

        /// <summary>Creazione di un oggetto CTO_STRUMENTO_MGD</summary>
        IS_CTO_STRUMENTO_MGD = 27005,

        /// <summary>Creazione di un oggetto CTO_STRUMENTI_MGD</summary>
        IS_CTO_STRUMENTI_MGD = 27023,

        /// <summary>Creazione di un oggetto CTO_IDENTIFICATIVO_VERTICE_MGD</summary>
        IS_CTO_IDENTIFICATIVO_VERTICE_MGD = 27006,

        /// <summary>Creazione di un oggetto CTO_IMPOSTAZIONI_GENERALI_MGD</summary>
        IS_CTO_IMPOSTAZIONI_GENERALI_MGD = 27007,

        /// <summary>Creazione di un oggetto CTO_LETTURA_MGD</summary>
        IS_CTO_LETTURA_MGD = 27008,

        /// <summary>Creazione di un oggetto CTO_LETTURAGPS_MGD</summary>
        IS_CTO_LETTURAGPS_MGD = 27009,

        /// <summary>Creazione di un oggetto CTO_LINEA_MGD</summary>
        IS_CTO_LINEA_MGD = 27010,

        /// <summary>Creazione di un oggetto CTO_LIVELLAZIONE_MGD</summary>
        IS_CTO_LIVELLAZIONE_MGD = 27011,

        /// <summary>Creazione di un oggetto CTO_PARAMETRI_CALCOLO_MGD</summary>
        IS_CTO_PARAMETRI_CALCOLO_MGD = 27012,

        /// <summary>Creazione di un oggetto CTO_POLIGONALE_MGD</summary>
        IS_CTO_POLIGONALE_MGD = 27013,

        /// <summary>Creazione di un oggetto CTO_PUNTO_MGD</summary>
        IS_CTO_PUNTO_MGD = 27014,

        /// <summary>Creazione di un oggetto CTO_PUNTO_NOTO_MGD</summary>
        IS_CTO_PUNTO_NOTO_MGD = 27015,

        /// <summary>Creazione di un oggetto CTO_RILIEVO_MGD</summary>
        IS_CTO_RILIEVO_MGD = 27016,

        /// <summary>Creazione di un oggetto CTO_SQUADRO_MGD</summary>
        IS_CTO_SQUADRO_MGD = 27017,

        /// <summary>Creazione di un oggetto CTO_STAZIONE_MGD</summary>
        IS_CTO_STAZIONE_MGD = 27018,

        /// <summary>Creazione di un oggetto CTO_STAZIONEGPS_MGD</summary>
        IS_CTO_STAZIONEGPS_MGD = 27019,

        /// <summary>Creazione di un oggetto CTO_ASSERIF_TRACCIATO_MGD</summary>
        IS_CTO_ASSERIF_TRACCIATO_MGD = 27020,

        /// <summary>Creazione di un oggetto CTO_ASSERIF_PROFILO_MGD</summary>
        IS_CTO_ASSERIF_PROFILO_MGD = 27021,

        /// <summary>Creazione di un oggetto CTO_REPORT_MGD</summary>
        IS_CTO_REPORT_MGD = 27022,

        /// <summary>Creazione di un oggetto CTO_RECORD_CODICI_MGD</summary>
        IS_CTO_RECORD_CODICI_MGD = 27024,

        /// <summary>Creazione di un oggetto CTO_TABELLE_GLOBALI_MGD</summary>
        IS_CTO_TABELLE_GLOBALI_MGD = 27025,

        /// <summary>Creazione di un oggetto CTO_GENLINEE_DA_COD_MGD</summary>
        IS_CTO_GENLINEE_DA_COD_MGD = 27026,

        /// <summary>Creazione di un oggetto CTO_IMPOSTAZIONI_DISEGNO_MGD</summary>
        IS_CTO_IMPOSTAZIONI_DISEGNO_MGD = 27027,

        /// <summary>Creazione di un oggetto CTO_RECORD_TAF_MGD</summary>
        IS_CTO_RECORD_TAF_MGD = 27030,

        /// <summary>Creazione di un oggetto CTO_RECORD_MD_MGD</summary>
        IS_CTO_RECORD_MD_MGD = 27032,

        /// <summary>Creazione di un oggetto CTO_ELLISSE_MGD</summary>
        IS_CTO_ELLISSE_MGD = 27031,

        /// <summary>Creazione di un oggetto Risultato_Calcolo_MGD</summary>
        IS_CTO_RISULTATO_CALCOLO_MGD = 27033,
    };

}
