/*
 * Creates the concrete chart objects behind the interfaces and copies one object tree into
 * another, from style to bands (procedures) to series to points. Each Clone method first copies
 * the scalar properties and then walks the children by index. The isAllocated flag picks the path:
 * true copies into children the target already holds at the same positions, false builds new
 * children and appends them. The one-argument Clone overloads always make a fresh target and take
 * the appending path.
 */
using System;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// class for the creation of all types of objects
    /// </summary>
    public class ChartElementFactory
    {
        /// <summary>
        /// Create a new IChartStyle
        /// </summary>
        /// <returns></returns>
        public static IChartStyle CreateChartStyle()
        {
            // The new ChartStyle takes its title and name from the translation dictionary in its
            // constructor.
            return new ChartStyle();
        }
 
        /// <summary>
        /// Create a new IChartProcedureGroup
        /// </summary>
        /// <returns></returns>
        public static IChartProcedureGroup CreateChartProcedureGroup()
        {
            return new ChartProcedureGroup();
        }

        /// <summary>
        /// Create a new IChartProcedure
        /// </summary>
        /// <returns></returns>
        public static IChartProcedure CreateChartProcedure()
        {
            return new ChartProcedure();
        }

        /// <summary>
        /// Create a new IChartSerie
        /// </summary>
        /// <returns></returns>
        public static IChartSerie CreateChartSerie()
        {
            return new ChartSerie();
        }

        /// <summary>
        /// Create a new IChartSeriePoint
        /// </summary>
        /// <returns></returns>
        public static IChartSeriePoint CreateChartSeriePoint()
        {
            return new ChartSeriePoint();
        }

        /// <summary>
        /// The color is built from the three components with full opacity; the point's other fields
        /// keep ChartSeriePoint's defaults.
        /// </summary>
        public static IChartSeriePoint CreateChartSeriePoint(string desc, string code, double xValue, double yValue, int red, int green, int blue)
        {
            return new ChartSeriePoint( desc,code, xValue,yValue,red,green,blue);
        }

        /// <summary>
        /// Clone a chart style
        /// </summary>
        /// <param name="csIn"></param>
        /// <param name="csOut"></param>
        public static void CloneChartStyle(IChartStyle csIn, IChartStyle csOut, bool isAllocated)
        {
            // Background is not part of IChartStyle, so it is not copied.
            csOut.LegendLayerName = csIn.LegendLayerName;
            csOut.LegendStyle = csIn.LegendStyle;
            csOut.LabelsLayerName = csIn.LabelsLayerName;
            csOut.LabelsStyle = csIn.LabelsStyle;
            csOut.Scale = csIn.Scale;
            csOut.CADScale = csIn.CADScale;
            csOut.FirstProg = csIn.FirstProg;
            csOut.LastProg = csIn.LastProg;
            csOut.Title = csIn.Title;
            csOut.Version = csIn.Version;
            csOut.Name = csIn.Name;
            csOut.LegendTextHeight = csIn.LegendTextHeight;
            // These assign the list references; ChartStyle's setters store them as given, so with
            // ChartStyle the source and the copy share the same two lists.
            csOut.TextStyleNames = csIn.TextStyleNames;
            csOut.LineTypeNames = csIn.LineTypeNames;
            csOut.StepH = csIn.StepH;
            csOut.MaxRangeProgLayout = csIn.MaxRangeProgLayout;

            // With isAllocated true, csOut.Procedures must already hold at least as many bands as
            // csIn, or the List indexer throws ArgumentOutOfRangeException. With false, the new
            // bands are appended after any already in csOut.
            for (int i = 0; i < csIn.Procedures.Count; i++)
            {
                if (isAllocated)
                {
                    // The flag is passed down, so the band's series and points are also copied in
                    // place.
                    CloneChartProcedure(csIn.Procedures[i], csOut.Procedures[i], isAllocated);
                }
                else
                {
                    IChartProcedure cp = ChartElementFactory.CreateChartProcedure();
                    ChartElementFactory.CloneChartProcedure(csIn.Procedures[i], cp, isAllocated);
                    csOut.AddBand(cp);
                }
            }
        }
        
        /// <summary>
        /// Clone a chart serie point
        /// </summary>
        /// <param name="cspIn"></param>
        /// <returns></returns>
        public static IChartSeriePoint CloneChartSeriePoint(IChartSeriePoint cspIn)
        {
            // The constructor arguments are overwritten by the copy below, which also restores
            // alpha: a source color with alpha 128 comes out of the constructor at 255 and is set
            // back to 128.
            IChartSeriePoint retVal = ChartElementFactory.CreateChartSeriePoint(cspIn.Description, cspIn.Code,
              cspIn.XValue, cspIn.YValue, cspIn.Color.R, cspIn.Color.G, cspIn.Color.B);

            ChartElementFactory.CloneChartSeriePoint( cspIn, retVal);
            return retVal;
        }

        /// <summary>
        /// Clone a chart serie point
        /// </summary>
        /// <param name="cspIn"></param>
        /// <param name="cspOut"></param>
        public static void CloneChartSeriePoint(IChartSeriePoint cspIn, IChartSeriePoint cspOut)
        {
            // Copies every IChartSeriePoint property; Tag is not on the interface, so it is not
            // carried over.
            cspOut.Description = cspIn.Description;
            cspOut.Code = cspIn.Code;
            cspOut.XValue = cspIn.XValue;            
            cspOut.YValue = cspIn.YValue;
            cspOut.Color = cspIn.Color;
            cspOut.ElementType = cspIn.ElementType;
            cspOut.PointState = cspIn.PointState;
            cspOut.TextAlignment = cspIn.TextAlignment;
            cspOut.Marker = cspIn.Marker;
        }

        /// <summary>
        /// Clone a chart serie
        /// </summary>
        /// <param name="csIn"></param>
        /// <returns></returns>
        public static IChartSerie CloneChartSerie(IChartSerie csIn)
        {
            IChartSerie retVal = ChartElementFactory.CreateChartSerie();
            // false because the freshly created serie has no points to copy into.
            ChartElementFactory.CloneChartSerie(csIn, retVal, false);
            return retVal;
        }
        
        /// <summary>
        /// Clone a chart serie
        /// </summary>
        /// <param name="csIn"></param>
        /// <param name="csOut"></param>
        public static void CloneChartSerie(IChartSerie csIn, IChartSerie csOut, bool isAllocated)
        {
            csOut.Code = csIn.Code;
            csOut.Description = csIn.Description;
            csOut.GroupName = csIn.GroupName;
            csOut.IsVisible = csIn.IsVisible;
            csOut.Name = csIn.Name;
            csOut.SerieColor = csIn.SerieColor;
            csOut.SerieLineType = csIn.SerieLineType;
            csOut.IsEditable = csIn.IsEditable;
            csOut.MeasureUnit = csIn.MeasureUnit;
            csOut.ColorIndex = csIn.ColorIndex;
            // With isAllocated true, the target needs at least tot points, since ChartSerie's
            // indexer throws for an index past its end.
            int tot = csIn.Count();

            for (int i = 0; i < tot; i++)
            {
                if (isAllocated)
                {
                    CloneChartSeriePoint(csIn[i],csOut[i]);
                }
                else
                {
                    csOut.AddPoint(CloneChartSeriePoint(csIn[i]));
                }
            }
        }

        /// <summary>
        /// Clone a IChartProcedure
        /// </summary>
        /// <param name="cpIn"></param>
        /// <returns></returns>
        public static IChartProcedure CloneChartProcedure(IChartProcedure cpIn)
        {
            IChartProcedure retVal = ChartElementFactory.CreateChartProcedure();
            ChartElementFactory.CloneChartProcedure(cpIn, retVal, false);
            
            return retVal;
        }

        /// <summary>
        /// Clone a IChartProcedure
        /// </summary>
        /// <param name="cpIn"></param>
        /// <param name="cpOut"></param>
        public static void CloneChartProcedure(IChartProcedure cpIn, IChartProcedure cpOut, bool isAllocated)
        {
            cpOut.ChartType     = cpIn.ChartType;
            cpOut.Decimals      = cpIn.Decimals;
            cpOut.Description   = cpIn.Description;
            cpOut.Height        = cpIn.Height;
            cpOut.MaxVal        = cpIn.MaxVal;
            cpOut.MinVal        = cpIn.MinVal;
            cpOut.Name          = cpIn.Name;
            cpOut.ProcCode      = cpIn.ProcCode;
            cpOut.ScaleY        = cpIn.ScaleY;
            cpOut.ShowDescription = cpIn.ShowDescription;
            cpOut.TextStyle     = cpIn.TextStyle;
            cpOut.LabelTxtHeight      = cpIn.LabelTxtHeight;
            // With isAllocated true, the target needs at least tot series: ChartProcedure's
            // indexer returns null past its end, and CloneChartSerie then throws
            // NullReferenceException on the first property it sets.
            int tot = cpIn.Count();

            for (int i = 0; i < tot; i++)
            {
                if (isAllocated)
                {
                    CloneChartSerie(cpIn[i],cpOut[i],isAllocated);
                }
                else
                {
                    cpOut.AddChartSerie(CloneChartSerie(cpIn[i]));
                }
            }
        }
    }
}
