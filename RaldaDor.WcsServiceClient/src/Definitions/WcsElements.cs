/*
 * Collects the local names of WCS 1.0 elements, which builders join with the WCS namespace to find
 * children in capabilities and coverage description documents. XML name matching is
 * case-sensitive, so capitalised names such as Service and CoverageOffering must stay as they are,
 * while most others start in lower case.
 */
namespace RaldaDor.WcsServiceClient.Definitions
{
    /// <summary>
    /// Provide all WCS1.0 XML elements name
    /// </summary>
    public class WcsElements
    {
        /// <summary>
        /// Get the Service Element name
        /// </summary>
        public const string Service = "Service";

        /// <summary>
        /// Get the Description Element name
        /// </summary>
        public const string Description = "description";

        /// <summary>
        /// Get the Name Element name
        /// </summary>
        public const string Name = "name";

        /// <summary>
        /// Get the Label Element name
        /// </summary>
        public const string Label = "label";

        /// <summary>
        /// The names from here to Facsimile match the parts of WcsResponsibleParty and
        /// WcsContactInfo.
        /// </summary>
        public const string ResponsibleParty = "responsibleParty";

        public const string IndividualName = "individualName";

        /// <summary>
        /// Spelled organisationName here, while WcsResponsibleParty exposes OrganizationName; a
        /// lookup must use this spelling.
        /// </summary>
        public const string OrganisationName = "organisationName";

        public const string PositionName = "positionName";

        public const string ContactInfo = "contactInfo";

        public const string Phone = "phone";

        public const string Voice = "voice";

        public const string Facsimile = "facsimile";

        public const string Address = "address";

        /// <summary>
        /// DeliveryPoint through ElectronicMailAddress are the six children that WcsAddressBuilder
        /// reads.
        /// </summary>
        public const string DeliveryPoint = "deliveryPoint";

        public const string City = "city";

        public const string AdministrativeArea = "administrativeArea";

        public const string PostalCode = "postalCode";

        public const string Country = "country";

        public const string ElectronicMailAddress = "electronicMailAddress";

        public const string ContentMetadata = "ContentMetadata";

        public const string CoverageOfferingBrief = "CoverageOfferingBrief";

        public const string MetadataLink = "metadataLink";

        public const string LonLatEnvelope = "lonLatEnvelope";

        public const string SupportedCRSs = "supportedCRSs";

        /// <summary>
        /// These four are the children that WcsSupportedCRSsBuilder reads inside supportedCRSs.
        /// </summary>
        public const string RequestResponseCRSs = "requestResponseCRSs";

        public const string NativeCRSs = "nativeCRSs";

        public const string RequestCRSs = "requestCRSs";

        public const string ResponseCRSs = "responseCRSs";
        
        public const string SupportedFormats = "supportedFormats";

        public const string CoverageOffering = "CoverageOffering";

        public const string Formats = "formats";

        public const string SpatialDomain = "spatialDomain";

        public const string ServiceException = "ServiceException";
   
        public const string DomainSet = "domainSet";

    }
}
