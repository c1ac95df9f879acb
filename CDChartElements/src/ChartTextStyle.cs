namespace Quatania.CDChartElements
{
    /// <summary>
    /// Text Styles
    /// </summary>
    public enum ChartTextStyle
    {

        /// <summary>
        /// Horizontal
        /// </summary>
        Horizontal,

        /// <summary>
        /// Vertical
        /// </summary>
        Vertical,

        /// <summary>
        /// Vertical Extern
        /// </summary>
        VerticalExtern
    }
}
