using System.Collections.Generic;
using System.Collections;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// class that implements a group of chart procedure
    /// </summary>
    public class ChartProcedureGroup : IChartProcedureGroup, IEnumerable
    {
        private string _name = "";
        private string _groupName = "";
        private List<IChartProcedure> _procedures = new List<IChartProcedure>();

        /// <summary>
        ///  Sets or gets the name 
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
        /// Sets or gets the groupname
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
        /// Sets or gets the procedures
        /// </summary>
        public List<IChartProcedure> Procedures
        {
            get
            {
                return _procedures;
            }

            // Replaces the list reference itself, so later AddProcedure calls go into the caller's
            // list.
            set
            {
                _procedures = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ChartProcedureGroup()
        {                            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        public ChartProcedureGroup(string name)
        {
            this._name = name;
        }

        /// <summary>
        /// Adds a procedures
        /// </summary>
        /// <param name="procedure"></param>
        public void AddProcedure(IChartProcedure procedure)
        {
            _procedures.Add(procedure);
        }

        /// <summary>
        /// Returns the procedures
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return _procedures.GetEnumerator();
        }
    }
}
