using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// represents the ResourceIdentifiers element in the service document resulted from the GetCapabilities invocation
    /// </summary>
    public class WfsResourceIdentifiers
    {
        /// <summary>
        /// May be empty when the server lists no identifiers.
        /// </summary>
        public WfsResourceIdentifiers(List<WfsResourceIdentifier> resourceIdentifiers)
        {
            Items = resourceIdentifiers;
        }

        /// <summary>
        /// list of child in xml document
        /// </summary>
        public List<WfsResourceIdentifier> Items
        {
            get;
            private set;
        }
    }
}
