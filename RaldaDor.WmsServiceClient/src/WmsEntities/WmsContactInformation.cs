namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the contact information for a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsContactInformation
    {
        /// <summary>
        /// Gets the primary contact person.
        /// </summary>
        public WmsContactPersonPrimary ContactPersonPrimary { get; private set; }

        /// <summary>
        /// Gets the contact position.
        /// </summary>
        public string ContactPosition { get; private set; }

        /// <summary>
        /// Gets the contact address.
        /// </summary>
        public WmsContactAddress ContactAddress { get; private set; }

        /// <summary>
        /// Gets the contact voice telephone.
        /// </summary>
        public string ContactVoiceTelephone { get; private set; }

        /// <summary>
        /// Gets the contact electronic mail address.
        /// </summary>
        public string ContactElectronicMailAddress { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsContactInformation class.
        /// </summary>
        /// <param name="contactPersonPrimary">Specifies a WmsContactPersonPrimary instance.</param>
        /// <param name="contactPosition">Specifies a contact position.</param>
        /// <param name="contactAddress">Specifies a WmsContactAddress instance.</param>
        /// <param name="contactVoiceTelephone">Specifies a contact voice telephone.</param>
        /// <param name="contactElectronicMailAddress">Specifies a contact electronic mail address.</param>
        public WmsContactInformation(WmsContactPersonPrimary contactPersonPrimary,
                                     string contactPosition,
                                     WmsContactAddress contactAddress,
                                     string contactVoiceTelephone,
                                     string contactElectronicMailAddress)
        {
            // The person and address are nested objects and may be null when the service omits
            // them.
            ContactPersonPrimary = contactPersonPrimary;
            ContactPosition = contactPosition;
            ContactAddress = contactAddress;
            // The telephone and mail values are kept as raw strings, with no format check.
            ContactVoiceTelephone = contactVoiceTelephone;
            // The mail address is stored exactly as it was received.
            ContactElectronicMailAddress = contactElectronicMailAddress;
        }
    }
}
