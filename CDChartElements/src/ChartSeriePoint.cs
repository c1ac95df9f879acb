using System;
using System.Drawing;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// class that define a point
    /// </summary>
    public class ChartSeriePoint : IChartSeriePoint
    {
        /// <summary>
        /// A default point is black, centred, with no marker, state Valid (value 0) and element
        /// type None.
        /// </summary>
        private ChartTextAlignment _textAlignment = ChartTextAlignment.Center;
        private Color _color = Color.Black;
        private CDPointMarker _marker;
        private String _description = "";
        private ChartPointState _pointState;
        private ElementType _elementType = ElementType.None;
        private double _xValue;
        private double _yValue;
        private string _code = "";
        /// <summary>
        /// Tag is only on this class, not on IChartSeriePoint, and the clone helpers never copy it.
        /// </summary>
        private object _tag;

        /// <summary>
        ///  default constructor
        /// </summary>
        public ChartSeriePoint()
        {
        }

        /// <summary>
        /// Parametric constructor
        /// </summary>
        /// <param name="desc"></param>
        /// <param name="code"></param>
        /// <param name="xValue"></param>
        /// <param name="yValue"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        public ChartSeriePoint(string desc, string code, double xValue, double yValue, int red, int green, int blue)
        {
            _description = desc;
            _code = code;
            _xValue = xValue;
            _yValue = yValue;            
            // Gives alpha 255. Components outside 0-255 make FromArgb throw ArgumentException. For
            // example (255, 0, 0) is opaque red.
            _color = Color.FromArgb(red, green, blue);
        }

        /// <summary>
        ///  Sets or gets the TextAlignment
        /// </summary>
        public ChartTextAlignment TextAlignment
        {
            get
            {
                return _textAlignment;
            }

            set
            {
                _textAlignment = value;
            }
        }

        /// <summary>
        /// Sets or gets the color
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }

            set
            {
                _color = value;
            }
        }

        /// <summary>
        /// Sets or gets the CDPointMarker
        /// </summary>
        public CDPointMarker Marker
        {
            get
            {
                return _marker;
            }

            set
            {
                _marker = value;
            }
        }

        /// <summary>
        /// Sets or gets the description
        /// </summary>
        public String Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Sets or gets the ChartPointState
        /// </summary>
        public ChartPointState PointState
        {
            get
            {
                return _pointState;
            }

            set
            {
                _pointState = value;
            }
        }

        /// <summary>
        ///  Sets or gets the ElementType
        /// </summary>
        public ElementType ElementType
        {
            get
            {
                return _elementType;
            }

            set
            {
                _elementType = value;
            }
        }

        /// <summary>
        /// Sets or gets the value of x
        /// </summary>
        public double XValue
        {
            get
            {
                return _xValue;
            }

            set
            {
                _xValue = value;
            }
        }

        /// <summary>
        /// Sets or gets the value of y
        /// </summary>
        public double YValue
        {
            get
            {
                return _yValue;
            }

            set
            {
                _yValue = value;
            }
        }

        /// <summary>
        /// Sets or gets the code of the point
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// Sets or gets the tag
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }

            set
            {
                _tag = value;
            }
        }

        /// <summary>
        ///  Sets the Color value from the RGB parameters
        /// </summary>
        /// <param name="alpha"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        public void SetColor(int alpha, int red, int green, int blue)
        {
            // Unlike the constructor, this lets the caller set the alpha; every component must be
            // in 0-255.
            _color = Color.FromArgb(alpha, red, green, blue);
        }
    }
}
