namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// represent an element in xsd:schema element in a wfs:DescribeResource call
    /// </summary>
    public class WfsElement
    {
        public WfsElement(string name, string elementType, string substitutionGroup)
        {
            Name = name;
            ElementType = elementType;
            // Holds the raw substitutionGroup attribute, and may be null when the schema omits it.
            SubstitutionGroup = substitutionGroup;
        }

        /// <summary>
        /// the name attribute of the element
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// the value of the type attribure in the element
        /// </summary>
        public string ElementType
        {
            get;
            private set;
        }

        /// <summary>
        /// the substitutionGroup attribute of the element
        /// </summary>
        public string SubstitutionGroup
        {
            get;
            private set;
        }

    }
}
