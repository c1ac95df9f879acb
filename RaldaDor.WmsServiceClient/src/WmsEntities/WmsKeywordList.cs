using System.Collections.Generic;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a collection of WmsKeyword instances.
    /// This class is not thread safe.
    /// </summary>
    public class WmsKeywordList
    {
        /// <summary>
        /// Gets a collection of WmsKeyword instances.
        /// </summary>
        public List<WmsKeyword> Items { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsKeywordList class.
        /// </summary>
        /// <param name="keywords">Specifies a collection of WmsKeyword instances.</param>
        public WmsKeywordList(List<WmsKeyword> keywords)
        {
            // The list is stored by reference and may be null.
            Items = keywords;
        }
    }
}
