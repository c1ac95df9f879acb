/*
 * Base for feature properties, holding the element name and type string; TextProperty extends it
 * with text content.
 */
namespace RaldaDor.WfsServiceClient.WfsProperties
{
    public class WfsProperty
    {
        public WfsProperty(string name, string type)
        {
            Name = name;
            Type = type;
        }

        public string Name
        {
            get;
            private set;
        }

        public string Type
        {
            get;
            private set;
        }
    }
}
