/*
 * The reference-system attributes of one GML element. The two-argument constructor leaves both
 * label lists null. SRSDimension is 0 when GmlBuilder found no usable srsDimension, and SRSName is
 * null when only srsDimension was given.
 */
using System;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlSRSReferenceGroup : GmlObject
    {
        public Uri SRSName { get; private set; }
        public int SRSDimension { get; private set; }
        public GmlAxisLabels AxisLabels { get; private set; }
        public GmlUomLabels UomLabels { get; private set; }

        public GmlSRSReferenceGroup(Uri srsName, int srsDimension)
        {
            SRSName = srsName;
            SRSDimension = srsDimension;
        }

        public GmlSRSReferenceGroup(Uri srsName, int srsDimension, GmlAxisLabels axisLabels, GmlUomLabels uomLabels)
        {
            SRSName = srsName;
            SRSDimension = srsDimension;
            AxisLabels = axisLabels;
            UomLabels = uomLabels;
        }
    }
}
