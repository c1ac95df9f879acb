namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// represents the ServiceIdentification element in the service document resulted from the GetCapabilities invocation
    /// </summary>
    public class WfsServiceIdentification
    {
        public WfsServiceIdentification(string title, string @abstract, string serviceTypeVersion)
        {
            Title = title;
            Abstract = @abstract;
            // This is the version the server reports; requests are still sent as 1.1.0 regardless
            // of it.
            ServiceTypeVersion = serviceTypeVersion;
        }

        /// <summary>
        /// describes the text in the Title element
        /// </summary>
        public string Title
        {
            get;
            private set;
        }
        /// <summary>
        /// describes the text in the Abstract element
        /// </summary>
        public string Abstract
        {
            get;
            private set;
        }
        /// <summary>
        /// describes the text in the ServiceTypeVersion element
        /// </summary>
        public string ServiceTypeVersion
        {
            get;
            private set;
        }
    }
}
