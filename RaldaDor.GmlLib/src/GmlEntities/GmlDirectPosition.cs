/*
 * One position: an ordered list of coordinate values plus the reference group read from the same
 * element, which may be null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlDirectPosition : GmlObject
    {
        public List<double> Point { get; private set; }
        public GmlSRSReferenceGroup SRSReferenceGroup { get; private set; }

        /// <summary>
        /// Writes the values in invariant culture, separated by spaces, the same shape
        /// BuildDirectPosition parses: [10.5, 20] gives "10.5 20".
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", Point.Select(e => e.ToString(CultureInfo.InvariantCulture)));
        }

        public GmlDirectPosition(List<double> point, GmlSRSReferenceGroup sRSReferenceGroup)
        {
            Point = point;
            SRSReferenceGroup = sRSReferenceGroup;
        }
    }
}
