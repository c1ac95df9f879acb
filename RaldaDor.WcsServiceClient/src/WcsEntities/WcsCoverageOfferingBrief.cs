/*
 * Holds the short entry for one coverage listed in the capabilities: metadata link, description,
 * name, label and longitude-latitude envelope, all fixed once the constructor has run.
 */
namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsCoverageOfferingBrief
    {
        public string MetadataLink { get; private set; }

        public string Description { get; private set; }

        public string Name { get; private set; }

        public string Label { get; private set; }

        public WcsLonLatEnvelope LonLatEnvelope { get; private set; }

        public WcsCoverageOfferingBrief(string metadataLink, string description, string name, string label, WcsLonLatEnvelope lonLatEnvelope)
        {
            MetadataLink = metadataLink;
            Description = description;
            Name = name;
            Label = label;
            LonLatEnvelope = lonLatEnvelope;
        }
    }
}
