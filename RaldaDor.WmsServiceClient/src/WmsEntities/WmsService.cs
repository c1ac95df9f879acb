namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the information for a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsService
    {
        /// <summary>
        /// Gets a name for a Wms service.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets a title for Wms service.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets a brief description for Wms service.
        /// </summary>
        public string Abstract { get; private set; }

        /// <summary>
        /// Gets a WmsContactInformation instance for Wms service.
        /// </summary>
        public WmsContactInformation ContactInformation { get; private set; }

        /// <summary>
        /// Gets the fees for Wms service.
        /// </summary>
        public string Fees { get; private set; }

        /// <summary>
        /// Gets access constraints for Wms service.
        /// </summary>
        public string AccessConstraints { get; private set; }

        /// <summary>
        /// Gets the maximum image output width for Wms service.
        /// </summary>
        public int MaxWidth { get; private set; }
        
        /// <summary>
        /// Gets the maximum image out height for Wms service.
        /// </summary>
        public int MaxHeight { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsService class.
        /// </summary>
        /// <param name="name">Specifies a Wms service name.</param>
        /// <param name="title">Specifies a Wms service title.</param>
        /// <param name="abstract">Specifies a Wms service abstract.</param>
        /// <param name="contactInformation">Specifies a WmsContactInformation instance.</param>
        /// <param name="fees">Specifies the Wms service fees.</param>
        /// <param name="accessConstraints">Specifies a Wms service access constraints.</param>
        /// <param name="maxWidth">Specifies a maximum image output width for Wms service.</param>
        /// <param name="maxHeight">Specifies a maximum image output height for Wms service.</param>
        public WmsService(string name, 
                          string title, 
                          string @abstract,
                          WmsContactInformation contactInformation,
                          string fees, 
                          string accessConstraints, 
                          int maxWidth, 
                          int maxHeight)
        {
            // All values are stored as given.
            Name = name;
            Title = title;
            Abstract = @abstract;
            ContactInformation = contactInformation;
            Fees = fees;
            AccessConstraints = accessConstraints;
            // MaxWidth and MaxHeight are stored but are not applied to the width and height of
            // DownloadMap.
            MaxWidth = maxWidth;
            MaxHeight = maxHeight;
        }
    }
}
