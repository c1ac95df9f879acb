/*
 * Holds the list of formats that a coverage offering supports, as passed in.
 */
using System.Collections.Generic;

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsSupportedFormats
    {
        public List<WcsFormats> Items { get; private set; }

        public WcsSupportedFormats(List<WcsFormats> formats)
        {
            Items = formats;
        }
    }
}
