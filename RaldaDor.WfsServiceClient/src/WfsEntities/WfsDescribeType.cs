using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// represent an element in xsd:schema element in a wfs:DescribeResource call
    /// </summary>
    public class WfsDescribeType
    {
        /// <summary>
        /// Properties keep the order in which they are given, which FixFilter relies on when it
        /// picks a geometry property.
        /// </summary>
        public WfsDescribeType(string name, List<WfsPropertyType> properties)
        {
            Name = name;
            Properties = properties;
        }
        
        /// <summary>
        /// the attribute gml:id in the element
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// set of all xsd:element childs
        /// </summary>
        public List<WfsPropertyType> Properties
        {
            get;
            private set;
        }
    }
}
