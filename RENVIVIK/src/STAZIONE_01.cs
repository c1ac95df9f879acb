namespace RENVIVIK
{
    /// <summary>Dati di una stazione/ ST_01</summary>
    public enum STAZIONE_01
    {
        /// <summary>Nome della stazione</summary>
        ST_NOME = 25001,

        /// <summary>Altezza strumento</summary>
        ST_ALTEZZA_STRUMENTO = 25002,

        /// <summary>Codice stazione</summary>
        ST_CODICE = 25003,

        /// <summary>Simbolo</summary>
        ST_SIMBOLO = 25004,

        /// <summary>ID nota aggiuntiva</summary>
        ST_NOTE = 25006,

        /// <summary>Coordinata x</summary>
        ST_X = 25007,

        /// <summary>Coordinata y</summary>
        ST_Y = 25008,

        /// <summary>coordinata z</summary>
        ST_Z = 25009,

        /// <summary>Codice Orientamento</summary>
        ST_COD_ORIENTAMENTO=25010,

        /// <summary>Modello strumentazione</summary>
        ST_NOME_STRUMENTO=25011,

        /// <summary>Coordinate geocentriche</summary>
        ST_COORDINATE = 26001,

        /// <summary>Gruppo delle letture</summary>
        ST_GRUPPO_LETTURE = 26028,

        /// <summary>Strumento utilizzato</summary>
        ST_STRUMENTO = 26047,

        /// <summary>Strumento stazione presa dall'archivio comune</summary>
        ST_STRUMENTI = 26059,

        /// <summary>Annullamento orientamento</summary>
        ST_ORIENTAMENTO = 26056,

        /// <summary>Coordinata E</summary>
        ST_E = 26196,

        /// <summary>Coordinata N</summary>
        ST_N = 26197,

        /// <summary>Coordinata Q</summary>
        ST_Q = 26198,
        
        /// <summary>Nome del solido prima delle modifiche</summary>
        ST_NOMEOLD = 26205,
    };    
}
