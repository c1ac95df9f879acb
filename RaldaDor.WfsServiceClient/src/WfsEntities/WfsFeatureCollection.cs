/*
 * Wraps the list of feature members from a GetFeature response; the list is kept by reference, not
 * copied.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsFeatureCollection
    {
        public List<WfsFeatureMember> Items
        {
            get;
            private set;
        }

        public WfsFeatureCollection(List<WfsFeatureMember> featureMembers)
        {
            Items = featureMembers;
        }
    }
}
