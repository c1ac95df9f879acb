namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the contact address for a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsContactAddress
    {
        /// <summary>
        /// Gets the address type.
        /// </summary>
        public string AddressType { get; private set; }

        /// <summary>
        /// Gets the address.
        /// </summary>
        public string Address { get; private set; }

        /// <summary>
        /// Gets the city.
        /// </summary>
        public string City { get; private set; }

        /// <summary>
        /// Gets the state or province.
        /// </summary>
        public string StateOrProvince { get; private set; }

        /// <summary>
        /// Gets the post code.
        /// </summary>
        public string PostCode { get; private set; }

        /// <summary>
        /// Gets the country.
        /// </summary>
        public string Country { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsContactAddress class.
        /// </summary>
        /// <param name="addressType">Specifies an address type.</param>
        /// <param name="address">Specifies an address.</param>
        /// <param name="city">Specifies a city.</param>
        /// <param name="stateOrProvince">Specifies a state or province.</param>
        /// <param name="postCode">Specifies a post code.</param>
        /// <param name="country">Specifies a country.</param>
        public WmsContactAddress(string addressType,
                                 string address,
                                 string city,
                                 string stateOrProvince,
                                 string postCode,
                                 string country)
        {
            // All six parts are plain strings and none of them is checked; any of them may be null
            // or empty.
            AddressType = addressType;
            Address = address;
            City = city;
            StateOrProvince = stateOrProvince;
            PostCode = postCode;
            // Country is stored as given, with no normalization.
            Country = country;
        }
    }
}
