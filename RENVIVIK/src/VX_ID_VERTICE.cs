namespace RENVIVIK
{
    /// <summary>Dati del campo VX_ID_VERTICE vettoriale / 02_16</summary>
    public enum VX_ID_VERTICE
    {
        /// <summary>Nome del vertice</summary>
        VX_VERTICE = 26099,

    };
}
