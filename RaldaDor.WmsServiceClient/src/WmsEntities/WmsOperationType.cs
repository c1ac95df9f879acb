namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds an operation type for a service request.
    /// This class is not thread safe.
    /// </summary>
    public class WmsOperationType
    {
        /// <summary>
        /// Gets a collection of WmsFormat instances.
        /// </summary>
        public WmsFormats Formats { get; private set; }

        /// <summary>
        /// Gets a DCPType.
        /// </summary>
        public WmsDCPType DCPType { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsOperationType class.
        /// </summary>
        /// <param name="formats">Specifies a colleciton of WmsFormat instances.</param>
        /// <param name="dCPType">Specifies a DCPType.</param>
        public WmsOperationType(WmsFormats formats, WmsDCPType dCPType)
        {
            // The formats and DCPType are stored as given.
            Formats = formats;
            DCPType = dCPType;
        }
    }
}
