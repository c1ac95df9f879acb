/*
 * Describes one coverage from a coverage description: its name and label, its longitude-latitude
 * envelope, its domain set, and the CRS lists and formats it supports. The constructor sets all of
 * these values once.
 */
using RaldaDor.GmlLib.GmlEntities;

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsCoverageOffering
    {
        public string Name { get; private set; }

        public string Label { get; private set; }

        public WcsLonLatEnvelope LonLatEnvelope { get; private set; }

        public WcsDomainSet DomainSet { get; private set; }

        public WcsSupportedCRSs SupportedCRSs { get; private set; }

        public WcsSupportedFormats SupportedFormats { get; private set; }

        /// <summary>
        /// The assignments run in a different order than the parameters, but each parameter goes to
        /// its own property.
        /// </summary>
        public WcsCoverageOffering(string name, string label, WcsLonLatEnvelope lonLatEnvelope, WcsDomainSet domainSet, WcsSupportedCRSs supportedCRSs, WcsSupportedFormats supportedFormats)
        {
            Name = name;
            Label = label;
            DomainSet = domainSet;
            LonLatEnvelope = lonLatEnvelope;
            SupportedCRSs = supportedCRSs;
            SupportedFormats = supportedFormats;
        }
    }
}
