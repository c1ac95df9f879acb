using System.Drawing;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// interface that manages a serie
    /// </summary>
    public interface IChartSerie
    {
        /// <summary>
        /// Gets a IChartSeriePoint by index
        /// </summary>
        IChartSeriePoint this[int index] { get; set; }

        /// <summary>
        /// Gets or sets the groupname
        /// </summary>
        string GroupName { get; set; }

        /// <summary>
        /// Gets or sets the is editable flag
        /// </summary>
        bool IsEditable { get; set; }

        /// <summary>
        /// Gets or sets the code of the serie
        /// </summary>
        string Code { get; set; }

        /// <summary>
        /// Gets or sets the name of the serie
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the serie color
        /// </summary>
        Color SerieColor { get; set; }

        /// <summary>
        /// Gets or sets the color index
        /// </summary>
        int ColorIndex { get; set; }

        /// <summary>
        /// Gets or sets the serie line type
        /// </summary>
        string SerieLineType { get; set; }

        /// <summary>
        /// Gets or sets the measure unit of the serie
        /// </summary>
        string MeasureUnit { get; set; }

        /// <summary>
        /// Gets or sets the is visible flag
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Adds a new IChartSeriePoint and returns the number of points
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        int AddPoint(IChartSeriePoint data);

        /// <summary>
        /// Inserts a new IChartSeriePoint at the specific position
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        void InsertPoint(int index, IChartSeriePoint data);

        /// <summary>
        /// Removes an IChartSeriePoint by index
        /// </summary>
        /// <param name="index"></param>
        void RemovePoint(int index);

        /// <summary>
        /// Returns the total number of IChartSeriePoint
        /// </summary>
        /// <returns></returns>
        int Count();
    }
}
