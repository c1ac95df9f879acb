namespace RaldaDor.WcsServiceClient.WcsEntities
{
    /// <summary>
    /// A WcsAddress contains information about the Address of the system.
    /// </summary>
    public class WcsAddress
    {
        /// <summary>
        /// Gets the delivery address of the system.
        /// </summary>
        public string DeliveryPoint { get; private set; }

        /// <summary>
        /// Gets the city of the system.
        /// </summary>
        public string City { get; private set; }

        /// <summary>
        /// Gets the administrative location of the system.
        /// </summary>
        public string AdministrativeArea { get; private set; }

        /// <summary>
        /// Gets the postal code of the system.
        /// </summary>
        public string PostalCode { get; private set; }

        /// <summary>
        /// Gets the national code of the system.
        /// </summary>
        public string Country { get; private set; }

        /// <summary>
        /// Gets the email of the system.
        /// </summary>
        public string ElectronicMailAddress { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WcsAddress class.
        /// </summary>
        public WcsAddress(string deliveryPoint, string city, string administrativeArea, string postalCode, string country, string electronicMailAddress)
        {
            // Each value is an empty string, never null, when built by WcsAddressBuilder from a
            // missing element.
            DeliveryPoint = deliveryPoint;
            City = city;
            AdministrativeArea = administrativeArea;
            PostalCode = postalCode;
            Country = country;
            ElectronicMailAddress = electronicMailAddress;
        }
    }
}
