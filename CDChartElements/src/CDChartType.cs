namespace Quatania.CDChartElements
{
    /// <summary>
    ///  Enumeration of diagram's types
    /// </summary>
    public enum CDChartType
    { 
        /// <summary>
        /// No chart type
        /// </summary>
        NoChartType = 0, 
        /// <summary>
        /// Polyline type
        /// </summary>
        Polyline=1, 
        /// <summary>
        /// These integer values are saved in style files as TipoDiagramma, so renumbering a member
        /// changes how existing files load.
        /// </summary>
        Bar=2, 
        /// <summary>
        /// Tangent type
        /// </summary>
        Tangent=3,
        Chainage=4,
        PolylineRef=5,
        Hectometer=6,
        Info=7,
        TangentTransition=8,
        Cake=9,
        Histogram=10,
        Draw2D=11,
        /// <summary>
        /// NumericValue type
        /// </summary>
        NumericValue=12,
    };
}
