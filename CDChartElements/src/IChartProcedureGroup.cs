using System.Collections.Generic;
using System.Collections;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// interface for a group of chart procedure
    /// </summary>
    public interface IChartProcedureGroup
    {
        /// <summary>
        /// Sets or gets the name 
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Sets or gets the groupname
        /// </summary>
        string GroupName { get; set; }

        /// <summary>
        /// Sets or gets the procedures
        /// </summary>
        List<IChartProcedure> Procedures { get; set; }

        /// <summary>
        /// Adds a procedures
        /// </summary>
        /// <param name="procedure"></param>
        void AddProcedure(IChartProcedure procedure);

        /// <summary>
        /// Returns the procedures
        /// </summary>
        /// <returns></returns>
        IEnumerator GetEnumerator();
    }
}
