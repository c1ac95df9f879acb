using System.Collections;

namespace Quatania.CDChartElements
{
    /// <summary>
    ///  Interface that rappresent a Chart Procedure
    /// </summary>
    public interface IChartProcedure
    {
        /// <summary>
        /// Sets or gets the text style
        /// </summary>
        ChartTextStyle TextStyle { set; get;}

        /// <summary>
        /// Sets or gets the diagram type
        /// </summary>
        CDChartType ChartType { get; set; }

        /// <summary>
        /// Sets or gets the show description flag
        /// </summary>
        bool ShowDescription { get; set; }

        /// <summary>
        /// Sets or gets the number of decimals
        /// </summary>
        int Decimals { get; set; }
        
        /// <summary>
        /// sets or gets the procedure code
        /// </summary>
        int ProcCode { get; set; }

        /// <summary>
        /// Gets or Sets the height of the diagram
        /// </summary>
        double Height { get; set; }

        /// <summary>
        /// Gets or Sets the Y scale
        /// </summary>
        double ScaleY { get; set; }

        /// <summary>
        /// Gets or Sets the maximum value
        /// </summary>
        double MaxVal { get; set; }

        /// <summary>
        /// Gets or Sets the minimal value
        /// </summary>
        double MinVal { get; set; }

        /// <summary>
        /// Gets or Sets the description of the procedure
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or Sets the unique name
        /// </summary>
        string Name { get; set; }
         
        /// <summary>
        /// Gets or Sets the labels text height
        /// </summary>
        double LabelTxtHeight { get; set; }

        /// <summary>
        /// Gets a IChartSerie by index
        /// </summary>
        IChartSerie this[int index] { get; set; }
          

        /// <summary>
        /// Adds a new IDiagramItem and returns the number of items
        /// </summary>
        /// <param name="serie"></param>
        /// <returns></returns>
        int AddChartSerie(IChartSerie serie);

        /// <summary>
        /// Removes a diagram item by index
        /// </summary>
        /// <param name="index"></param>
        void RemoveChartSerie(int index);

        /// <summary>
        /// Returns the total number of series
        /// </summary>
        /// <returns></returns>
        int Count();

        /// <summary>
        /// Sets the notch visibility
        /// </summary>
        /// <param name="show"></param>
        void ShowNotch(bool show);

        /// <summary>
        /// Returns the serie names
        /// </summary>
        /// <returns></returns>
        ArrayList GetSerieNames();
    }
}
