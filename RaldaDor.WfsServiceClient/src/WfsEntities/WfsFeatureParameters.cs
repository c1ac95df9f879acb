/*
 * Collects extra key-value pairs that WfsFeatureReader appends to a GetFeature query after its
 * fixed parameters.
 */
using System.Collections.Generic;
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// additional parameters for KVP (key-value pais) invocation
    /// </summary>
    public class WfsFeatureParameters
    {
        public Dictionary<string,string> Parameters
        {
            get { return  _parameters; }
        }

        public void AddParameter(string name,string value)
        {
            // Dictionary.Add throws ArgumentException when the same name is added twice.
            _parameters.Add(name,value);
        }

        private Dictionary<string, string> _parameters = new Dictionary<string, string>();
    }
}
