namespace Quatania.CDChartElements
{
    /// <summary>
    /// Texts Alignment
    /// </summary>
    public enum ChartTextAlignment
    {
        /// <summary>
        /// column are above
        /// </summary>
        CenterAbove,
        
        /// <summary>
        /// column are below
        /// </summary>
        CenterBelow,
        
        /// <summary>
        /// column are inside
        /// </summary>
        Center,        
        
        /// <summary>
        /// LeftAbove
        /// </summary>
        LeftAbove,

        /// <summary>
        /// LeftBelow
        /// </summary>
        LeftBelow,

        /// <summary>
        /// Left
        /// </summary>
        Left,    
        
        /// <summary>
        /// RigthAbove
        /// </summary>
        RightAbove,
        /// <summary>
        /// RigtBelow
        /// </summary>
        RightBelow,
        
        /// <summary>
        /// Right
        /// </summary>
        Right,            
    }
}
