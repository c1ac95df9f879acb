using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// interface thet implements a chart style
    /// </summary>
    public interface IChartStyle
    {
        /// <summary>
        /// Adds a procedure to the style
        /// </summary>
        /// <param name="chartProcedure"></param>
        void AddBand(IChartProcedure chartProcedure);

        /// <summary>
        /// Removes a procedure to the style
        /// </summary>
        /// <param name="procedure"></param>
        void RemoveBand(string procedure);

        /// <summary>
        /// Removes a procedure byindex to the style
        /// </summary>
        /// <param name="index"></param>
        void RemoveBand(int index);

        /// <summary>
        /// Sets background
        /// </summary>
        /// <param name="argb"></param>
        void SetBackground(int argb);

        /// <summary>
        /// Gets or sets the layer label
        /// </summary>
        string LegendLayerName { get; set; }

        /// <summary>
        /// Gets or sets the legend style 
        /// </summary>
        string LegendStyle { get; set; }

        /// <summary>
        /// Gets or sets the label layer name
        /// </summary>
        string LabelsLayerName { get; set; }

        /// <summary>
        /// Gets or sets the label style
        /// </summary>
        string LabelsStyle { get; set; }

        /// <summary>
        /// Gets or sets the procedures list
        /// </summary>
        List<IChartProcedure> Procedures { get; set; }

        /// <summary>
        /// Gets or sets the scale
        /// </summary>
        float Scale { get; set; }

        /// <summary>
        /// Gets or sets the scale when drawn on CAD 
        /// </summary>
        int CADScale { get; set; }

        /// <summary>
        /// Gets or sets the first progressiva
        /// </summary>
        float FirstProg { get; set; }

        /// <summary>
        /// Gets or sets the last progressiva
        /// </summary>
        float LastProg { get; set; }

        /// <summary>
        /// Gets or sets the style title
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the version
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// Gets or sets the name of the style
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets a horizontal step
        /// </summary>
        float StepH { get; set; }

        /// <summary>
        /// Gets or sets the legend text height
        /// </summary>
        float LegendTextHeight { get; set; }     

        /// <summary>
        /// Gets or sets the TextStyleNames
        /// </summary>
        List<string> TextStyleNames { get; set; }

        /// <summary>
        /// Gets or sets the LineTypeNames
        /// </summary>
        List<string> LineTypeNames { get; set; }

        /// <summary>
        /// Gets or sets the MaxRangeProgLayout
        /// </summary>
        float MaxRangeProgLayout { get; set; }
    }
}
