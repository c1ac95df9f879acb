namespace Quatania.CDChartElements
{
    /// <summary>
    /// Point state
    /// </summary>
    public enum ChartPointState
    {
        /// <summary>
        /// Point valid
        /// </summary>
        Valid = 0,

        /// <summary>
        /// Point invalid
        /// </summary>
        Invalid = 1,

        /// <summary>
        /// Point deprecated
        /// </summary>
        Deprecated = 2,

        /// <summary>
        /// Point undefined
        /// </summary>
        Undefined = 3
    }
}
