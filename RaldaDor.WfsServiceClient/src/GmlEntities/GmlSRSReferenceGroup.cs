/*
 * An immutable reference-system name (as a Uri) and its coordinate dimension. Envelopes and
 * bounding boxes share it.
 */
using System;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlSRSReferenceGroup : GmlObject
    {
        public Uri SRSName { get; private set; }

        public int SRSDimension { get; private set; }

        public GmlSRSReferenceGroup(Uri srsName, int srsDimension)
        {
            SRSName = srsName;
            SRSDimension = srsDimension;
        }
    }
}
