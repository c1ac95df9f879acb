/*
 * Containers for pieces of a capabilities document. Most classes here just wrap a list of items
 * taken in the constructor, and WfsLogicalOperator holds a single operator name as text. The lists
 * are stored by reference, without copying or null checks, so an empty or null list passes through
 * unchanged and later changes by the caller show through Items.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsGeometryOperands
    {
        public WfsGeometryOperands(List<WfsGeometryOperand> geometryOperands)
        {
            Items = geometryOperands;
        }

        public List<WfsGeometryOperand> Items
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Keeps the operator name as the raw string it was given; nothing limits it to a known set.
    /// </summary>
    public class WfsLogicalOperator
    {
        public WfsLogicalOperator(string logicalOperator)
        {
            LogicalOperator = logicalOperator;
        }

        public string LogicalOperator
        {
            get;
            private set;
        }
    }  

    /// <summary>
    /// The list form of WfsLogicalOperator; items keep the order of the list passed in.
    /// </summary>
    public class WfsLogicalOperators
    {
        public WfsLogicalOperators(List<WfsLogicalOperator> logicalOperators)
        {
            Items = logicalOperators;
        }

        public List<WfsLogicalOperator> Items
        {
            get;
            private set;
        }
    }

    public class WfsComparisonOperators
    {
        public WfsComparisonOperators(List<WfsComparisonOperator> comparisonOperatorTypes)
        {
            Items = comparisonOperatorTypes;
        }

        public List<WfsComparisonOperator> Items
        {
            get;
            private set;
        }
    }

    public class WfsOperations
    {
        public WfsOperations(List<WfsOperation> operationTypes)
        {
            Items = operationTypes;
        }

        public List<WfsOperation> Items
        {
            get;
            private set;
        }
    }

    public class WfsOtherSRS
    {
        public WfsOtherSRS(List<WfsSRS> otherSRSs)
        {
            Items = otherSRSs;
        }

        public List< WfsSRS> Items
        {
            get;
            private set;
        }
    }
   
    public class WfsOutputFormats
    {
        public WfsOutputFormats(List <WfsFormat> outputFormats)
        {
            Items = outputFormats;
        }

        public List<WfsFormat> Items
        {
            get;
            private set;
        }
    }
}
