using System;
using System.Drawing;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// interface that define a point
    /// </summary>
    public interface IChartSeriePoint
    {
        /// <summary>
        /// Sets or gets the TextAlignment
        /// </summary>
        ChartTextAlignment TextAlignment { set; get; }

        /// <summary>
        /// Sets or gets the color
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Sets or gets the CDPointMarker
        /// </summary>
        CDPointMarker Marker { set; get; }

        /// <summary>
        /// Sets or gets the description
        /// </summary>
        String Description { set; get; }

        /// <summary>
        /// Sets or gets the ChartPointState
        /// </summary>
        ChartPointState PointState { set; get; }

        /// <summary>
        ///  Sets or gets the ElementType
        /// </summary>
        ElementType ElementType { set; get; }

        /// <summary>
        /// Sets or gets the value of x
        /// </summary>
        double XValue { get; set; }

        /// <summary>
        /// Sets or gets the value of y
        /// </summary>
        double YValue { get; set; }

        /// <summary>
        /// Sets or gets the code of the point
        /// </summary>
        string Code { get; set; }

        /// <summary>
        /// Sets the Color value from the RGB parameters
        /// </summary>
        /// <param name="alpha"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        void SetColor(int alpha, int red, int green, int blue);
    }
}
