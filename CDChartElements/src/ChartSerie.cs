using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// class that manages a serie
    /// </summary>
    public class ChartSerie : IChartSerie
    {
        /// <summary>
        /// Points keep insertion order, and their index is their position in the list.
        /// </summary>
        private List<IChartSeriePoint> _points = new List<IChartSeriePoint>();
        
        private string _groupName = "";
        private string _name = "";
        private string _code = "";
        private string _description = "";        
        private bool _isVisible = true;
        private Color _serieColor = Color.Black;
        /// <summary>
        /// A new series is black, continuous, in "m", visible, not editable, with colour index 0.
        /// </summary>
        private string _serieLineType = "Continuous";
        private string _measureUnit = "m";
        private bool _isEditable = false;
        private int _colorIndex = 0;
        
        /// <summary>
        /// Gets a IChartSeriePoint by index
        /// </summary>
        public IChartSeriePoint this[int index]
        {
            // No bounds check here, unlike ChartProcedure: an index outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            get
            {
                return _points[index];
            }
            set
            {
                _points[index] =  value;
            }
        }

        /// <summary>
        /// Gets or sets the groupname
        /// </summary>
        public string GroupName
        {
            get
            {
                return _groupName;
            }

            set
            {
                _groupName = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the serie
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
        /// Gets or sets the is editable flag
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }

            set
            {
                _isEditable = value;
            }
        }

        /// <summary>
        /// Gets or sets the code of the serie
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
        /// Gets or sets the description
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
        /// Gets or sets the is visible flag
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }

            set
            {
                _isVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets the serie color
        /// </summary>
        public Color SerieColor
        {
            get
            {
                return _serieColor;
            }

            set
            {
                _serieColor = value;
            }
        }

        /// <summary>
        /// Sets or gets the color index
        /// </summary>
        public int ColorIndex
        {
            get
            {
                return _colorIndex;
            }
            set
            {
                _colorIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the serie line type
        /// </summary>
        public string SerieLineType
        {
            get
            {
                return _serieLineType;
            }

            set
            {
                _serieLineType = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the measure unit of the serie
        /// </summary>
        public string MeasureUnit
        {
            get
            {
                return _measureUnit;
            }

            set
            {
                _measureUnit = value;
            }
        }

        /// <summary>
        /// Adds a new IChartSeriePoint and returns the number of points
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int AddPoint(IChartSeriePoint data)
        {
            _points.Add(data);
            return _points.Count;
        }

        /// <summary>
        /// Inserts a new IChartSeriePoint at the specific position
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        public void InsertPoint(int index, IChartSeriePoint data)
        {
            // The index must be below Count, so this cannot append at the end; an index equal to
            // Count is ignored and AddPoint is needed instead.
            if (index < _points.Count)
            {
                _points.Insert(index, data);
            }
        }

        /// <summary>
        /// Removes an IChartSeriePoint by index
        /// </summary>
        /// <param name="index"></param>
        public void RemovePoint(int index)
        {
            // Indexes at or past Count are ignored.
            if (index < _points.Count)
            {
                _points.RemoveAt(index);
            }
        }

        /// <summary>
        /// Returns the total number of IChartSeriePoint
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            return _points.Count;
        }
    }
}
