namespace Quatania.CDChartElements
{
    /// <summary>
    /// type of element
    /// </summary>
    public enum ElementType
    {
        /// <summary>
        /// concave circ
        /// </summary>
        ConcaveCirc,

        /// <summary>
        /// Concave Parab
        /// </summary>
        ConcaveParab,
        /// <summary>
        /// Convex Circ
        /// </summary>
        ConvexCirc,

        /// <summary>
        /// Convex Parab
        /// </summary>
        ConvexParab,

        /// <summary>
        /// HTangent
        /// </summary>
        HTangent,
        /// <summary>
        /// None
        /// </summary>
        None,
    }
}
