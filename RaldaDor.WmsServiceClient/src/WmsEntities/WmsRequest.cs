using System.Collections.Generic;

using RaldaDor.WmsServiceClient.Definitions;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a requests for Wms operations.
    /// This class is not thread safe.
    /// </summary>
    public class WmsRequest
    {
        /// <summary>
        /// Gets a collection of WmsOperation instances for this request.
        /// </summary>
        public Dictionary<WmsOperation, WmsOperationType> OperationTypes { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsRequest class.
        /// </summary>
        /// <param name="operationTypes">Specifies a collection of WmsOperation instances.</param>
        public WmsRequest(Dictionary<WmsOperation, WmsOperationType> operationTypes)
        {
            // The dictionary is stored by reference; an operation the service does not offer is
            // simply absent.
            OperationTypes = operationTypes;
        }
    }
}
