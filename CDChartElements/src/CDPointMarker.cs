namespace Quatania.CDChartElements
{
    /// <summary>
    /// Enumeration of Points markers
    /// </summary>
    public enum CDPointMarker
    {
        /// <summary>
        /// No marker
        /// </summary>
        NoMarker = 0,

        /// <summary>
        /// Square marker
        /// </summary>
        SquareFill = 1,

        /// <summary>
        /// Circle marker
        /// </summary>
        CircleFill = 2,

        /// <summary>
        /// CircleCross marker
        /// </summary>
        CircleCross = 3,

        /// <summary>
        /// TriangleFill marker
        /// </summary>
        TriangleFill = 4,

        /// <summary>
        /// Cross marker
        /// </summary>
        Cross = 5
    }
}
