/*
 * Holds a bounding box as four doubles and formats it as the comma-separated BBOX value of a
 * GetCoverage request.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsBBOX
    {
        public double MinX { get; private set; }
        public double MinY { get; private set; }
        public double MaxX { get; private set; }
        public double MaxY { get; private set; }

        public WcsBBOX(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        /// <summary>
        /// Invariant culture keeps the decimal point, so MinX 2.5, MinY 45, MaxX 3.75 and MaxY 46
        /// give 2.5,45,3.75,46 under any locale.
        /// </summary>
        public override string ToString()
        {
            var value = new List<string>() { MinX.ToString(CultureInfo.InvariantCulture), MinY.ToString(CultureInfo.InvariantCulture), MaxX.ToString(CultureInfo.InvariantCulture), MaxY.ToString(CultureInfo.InvariantCulture) };
            return string.Join(",", value);
        }
    }
}
