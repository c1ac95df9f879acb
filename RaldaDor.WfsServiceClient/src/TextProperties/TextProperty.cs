using RaldaDor.WfsServiceClient.WfsProperties;
namespace RaldaDor.WfsServiceClient.TextProperties
{
    /// <summary>
    /// represents an xml element with text-content
    /// </summary>
    public class TextProperty : WfsProperty
    {
        /// <summary>
        /// Content may be null or empty; it is stored as given.
        /// </summary>
        public TextProperty(string name, string type, string content)
            : base(name, type)
        {
            Content = content;
        }

        /// <summary>
        /// the text inside the element
        /// </summary>
        public string Content{get; private set;}
    
    }
}
