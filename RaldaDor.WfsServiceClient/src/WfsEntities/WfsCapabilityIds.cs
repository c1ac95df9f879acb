/*
 * Wraps the resource identifiers read from a capabilities document; the object is stored as given,
 * unchecked.
 */
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsCapabilityIds
    {
        public WfsResourceIdentifiers ResourceIdentifiers
        {
            get;
            private set;
        }

        public WfsCapabilityIds(WfsResourceIdentifiers resourceIdentifiers)
        {
            ResourceIdentifiers = resourceIdentifiers;
        }
    }
}
