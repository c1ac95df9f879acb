/*
 * Holds one GML position as a list of coordinate values with its SRS reference group, and writes
 * those values out separated by spaces.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlDirectPosition : GmlObject
    {
        public List<double> Point { get; private set; }

        public GmlSRSReferenceGroup SRSReferenceGroup { get; private set; }

        /// <summary>
        /// Stores the caller's list itself, so later changes to that list show up in Point and
        /// ToString.
        /// </summary>
        public GmlDirectPosition(List<double> point, GmlSRSReferenceGroup srsReferenceGroup)
        {
            Point = point;
            SRSReferenceGroup = srsReferenceGroup;
        }

        /// <summary>
        /// Invariant culture keeps "." as the decimal mark; [10.5, 52] gives "10.5 52", and an
        /// empty list gives "".
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", Point.Select(e => e.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
