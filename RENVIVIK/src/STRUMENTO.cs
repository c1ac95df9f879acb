namespace RENVIVIK
{
    /// <summary>Dati di uno strumento/ STR_00</summary>
    public enum STRUMENTO
    {
        /// <summary>Nome dello strumento</summary>
        STR_NOME_STRUMENTO = 26020,

        /// <summary>Errore Azimuth1</summary>
        STR_ERR_AZIMUTH=26021,

        /// <summary>Errore Z2</summary>
        STR_ERR_AZIMUTH2 = 26022,

        /// <summary>Errore zenith</summary>
        STR_ERR_ZENITH = 26023,

        /// <summary>Errore Z2</summary>
        STR_ERR_ZENITH2 = 26024,

        /// <summary>Errore distanza</summary>
        STR_ERR_DISTANZA = 26025,

        /// <summary>Errore D2</summary>
        STR_ERR_DISTANZA2 = 26026,

        /// <summary>Errore stadia</summary>
        STR_ERR_STADIA = 26027,

        /// <summary>Costante additiva</summary>
        STR_K=26035,
    };
}
