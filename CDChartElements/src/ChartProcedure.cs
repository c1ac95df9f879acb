using System;
using System.Collections.Generic;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// class that describe a single diagram
    /// </summary>
    public class ChartProcedure : IChartProcedure
    {
        /// <summary>
        /// Defaults to Horizontal, the enum member with value 0.
        /// </summary>
        private ChartTextStyle _textStyle;        
        private int _decimals;
        private int _procCode;
        private double _height;
        private double _maxVal;
        private double _minVal;
        private List<IChartSerie> _serie = new List<IChartSerie>();
        /// <summary>
        /// A new diagram starts as a polyline with labels shown, notches shown, a Y scale of 1 and
        /// a label height of 10.
        /// </summary>
        private CDChartType _chartType = CDChartType.Polyline;
        private bool _showDescription = true;
        private bool _showNotch = true;        
        private double _scaleY = 1.0;
        private string _description = "";
        private string _name = "";
        private double _labelHeight = 10.0;

         /// <summary>
        /// Sets or gets the text style
        /// </summary>
        public ChartTextStyle TextStyle
        {
            get { return _textStyle; }
            set { _textStyle = value; }
        }

        /// <summary>
        /// Sets or gets the diagram type
        /// </summary>
        public CDChartType ChartType
        {
            get
            {
                return _chartType;
            }
            set
            {
                _chartType = value;
            }
        }

        /// <summary>
        /// Sets or gets the show description flag
        /// </summary>
        public bool ShowDescription
        {
            get
            {
                return _showDescription;
            }
            set
            {
                _showDescription = value;
            }
        }

        /// <summary>
        /// Gets a IChartSerie by index
        /// </summary>
        public IChartSerie this[int index]
        {
            // Writes outside 0..Count-1 are ignored without any error.
            set
            {
                if (index >= 0 && index < _serie.Count)
                {
                    _serie[index] = value;
                }
            }

            // Reads outside 0..Count-1 return null instead of throwing, so callers must check for
            // null.
            get
            {
                if (index >= 0 && index < _serie.Count)
                {
                    return _serie[index];
                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// Gets or sets the number of decimals
        /// </summary>
        public int Decimals
        {
            get
            {
                return _decimals;
            }
            set
            {
                _decimals = value;
            }
        }
        
        /// <summary>
        /// sets or gets the procedure code
        /// </summary>
        public int ProcCode
        {
            get
            {
                return _procCode;
            }
            set
            {
                _procCode = value;
            }
        }

        /// <summary>
        /// Gets or Sets the height of the diagram
        /// </summary>
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Y scale
        /// </summary>
        public double ScaleY
        {
            get
            {
                return _scaleY;
            }
            set
            {
                _scaleY = value;
            }
        }

        /// <summary>
        /// Gets or Sets the maximum value
        /// </summary>
        public double MaxVal
        {
            get
            {
                return _maxVal;
            }
            set
            {
                _maxVal = value;
            }
        }

        /// <summary>
        /// Gets or Sets the minimal value
        /// </summary>
        public double MinVal
        {
            get
            {
                return _minVal;
            }
            set
            {
                _minVal = value;
            }
        }

        /// <summary>
        /// Gets or Sets the description of the procedure
        /// </summary>
        public string Description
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
        /// Gets or Sets the unique name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gets or Sets the labels text height   
        /// </summary>
        public double LabelTxtHeight
        {
            get
            {
                return _labelHeight;
            }

            set
            {
                _labelHeight = value;
            }
        }

        /// <summary>
        /// Adds a new IDiagramItem and returns the number of items
        /// </summary>
        /// <param name="serie"></param>
        /// <returns></returns>
        public int AddChartSerie(IChartSerie serie)
        {
            _serie.Add(serie);
            return _serie.Count;
        }

        /// <summary>
        /// Removes a diagram item by index
        /// </summary>
        /// <param name="index"></param>
        public void RemoveChartSerie(int index)
        {
            // Indexes at or past Count are ignored.
            if (index  < _serie.Count)
            {
                _serie.RemoveAt(index );
            }
        }

        /// <summary>
        /// Returns the total number of series
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            return _serie.Count;
        }

        /// <summary>
        /// Sets the notch visibility
        /// </summary>
        /// <param name="show"></param>
        public void ShowNotch(bool show)
        {
            _showNotch = show;
        }

        /// <summary>
        /// Returns the serie names
        /// </summary>
        /// <returns></returns>
        public System.Collections.ArrayList GetSerieNames()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            foreach (IChartSerie item in _serie)
            {
                list.Add(item.Name);
            }

            return list;
        }
    }
}
