namespace RENVIVIK
{
    /// <summary>Dati di uno SQUADRO - Gruppo LA_04</summary>
    public enum SQUADRO_04
    {
        /// <summary>Nome squadro</summary>
        LA_NOME = 25060,

        /// <summary>Distanza progressiva dall'inizio dell'allineamento 
        /// (in metri)</summary>
        LA_PROGRESSIVA = 25061,

        /// <summary>Lunghezza della semi diagonale del quadrato
        /// (in metri)</summary>
        LA_SQUADRO = 25062,

        /// <summary>Note</summary>
        LA_NOTE = 25063,

        /// <summary>Codice</summary>
        LA_CODICE = 25064,

        /// <summary>Simbolo</summary>
        LA_SIMBOLO = 25065,

        /// <summary>ESCLUDI = 1/INCLUDI = 0</summary>
        LA_ESCLUDI = 25066,

        /// <summary>Nome del vertice prima del rinominamento</summary>
        LA_NOMEOLD = 26209,
    };
}
