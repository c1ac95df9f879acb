/*
 * One feature from a GetFeature response: its name, id and bounding box, plus its property values
 * split into two lists, GmlProperty entries and TextProperty entries whose Content holds the
 * element text.
 */
using RaldaDor.WfsServiceClient.GmlEntities;
using RaldaDor.WfsServiceClient.TextProperties;
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsFeatureMember
    {
        /// <summary>
        /// Arguments are stored unchecked, so a null list or bounding box passes straight through
        /// to the properties.
        /// </summary>
        public WfsFeatureMember(string name, string id, GmlBoundedBy boundedBy,
            List<GmlProperty> gmlProperties, List<TextProperty> textProperties)
        {
            Name = name;
            Id = id;
            BoundedBy = boundedBy;
            GmlProperties = gmlProperties;
            TextProperties = textProperties;
        }

        public string Name
        {
            get;
            private set;
        }

        public string Id
        {
            get;
            private set;
        }
      
        public GmlBoundedBy BoundedBy
        {
            get;
            private set;
        }

        public List<GmlProperty> GmlProperties
        {
            get;
            private set;
        }

        public List<TextProperty> TextProperties
        {
            get;
            private set;
        }
    }
}
