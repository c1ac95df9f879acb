namespace RaldaDor.WcsServiceClient.WcsEntities
{
    /// <summary>
    /// A WcsContactInfo contains information about the contact of the system.
    /// </summary>
    public class WcsContactInfo
    {
        /// <summary>
        /// Gets the voice phhone of the system.
        /// </summary>
        public string PhoneVoice { get; private set; }

        /// <summary>
        /// Gets the facsimile phone of the system.
        /// </summary>
        public string PhoneFacsimile { get; private set; }

        /// <summary>
        /// Gets the address of the system.
        /// </summary>
        public WcsAddress Address { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WcsContactInfo class.
        /// </summary>
        public WcsContactInfo(string phoneVoice, string phoneFacsimile, WcsAddress address)
        {
            // Address may be null if the caller passes none; the constructor does not check.
            PhoneVoice = phoneVoice;
            PhoneFacsimile = phoneFacsimile;
            Address = address;
        }
    }
}
