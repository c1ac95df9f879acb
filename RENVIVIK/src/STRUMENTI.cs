namespace RENVIVIK
{
    /// <summary>Dati di uno strumento</summary>
    public enum STRUMENTI
    {
        /// <summary>gruppo campo 1.12.1</summary>
        GRUPPO_STRUMENTI = 26046,
    };
}
