namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the primary contact person for a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsContactPersonPrimary
    {
        /// <summary>
        /// Gets the contact person.
        /// </summary>
        public string ContactPerson { get; private set; }

        /// <summary>
        /// Gets the contact organization.
        /// </summary>
        public string ContactOrganization { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsContactPersonPrimary class.
        /// </summary>
        /// <param name="contactPerson">Specifies a contact person.</param>
        /// <param name="contactOrganization">Specifies a contact organization.</param>
        public WmsContactPersonPrimary(string contactPerson, string contactOrganization)
        {
            // The person and organization strings are stored unvalidated.
            ContactPerson = contactPerson;
            // The organization may be set even when the person is empty.
            ContactOrganization = contactOrganization;
        }
    }
}
