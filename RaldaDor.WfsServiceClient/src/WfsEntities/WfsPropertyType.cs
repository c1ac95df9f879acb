using RaldaDor.WfsServiceClient.Definitions;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// reprsents a xsd:element childs or a xsd:simpletype
    /// </summary>
    public class WfsPropertyType
    {
        /// <summary>
        /// The category is fixed at construction from Type; since the setters are private, it never
        /// changes afterwards.
        /// </summary>
        public WfsPropertyType(string name,string type)
        {
            Name = name;
            Type = type;
            ChooseTypeCategory();
        }
        

        /// <summary>
        /// the value af the name attribute in the element
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// the value af the type attribute in the element
        /// </summary>
        public string Type
        {
            get;
            private set;
        }


        /// <summary>
        /// property type is geometric type
        /// </summary>
        public bool IsGeometric
        {
            get;
            private set;
        }

        /// <summary>
        /// property type is text type
        /// </summary>
        public bool IsTextProperty
        {
            get;
            private set;
        } 

        private void ChooseTypeCategory()
        {
            // Checked first, so a type listed in both XsdTypes and GmlPropertyTypes counts as
            // text, not geometry.
            if (XsdTypes.Types.Contains(Type))
            {
                IsTextProperty = true;
                return;
            }

            // The match is exact, with no namespace handling, so a prefix such as gml: must match
            // the stored entries exactly.
            if (GmlPropertyTypes.Types.Contains(Type))
            {
                IsGeometric = true;
                // A type in neither list leaves both flags false; such a property is neither text
                // nor geometry.
                return;
            }
        }
    }
}
