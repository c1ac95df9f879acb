using System.Collections.Generic;
using System.Globalization;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class represents a minimum bounding coordinate.
    /// </summary>
    public class WmsBBOX
    {
        /// <summary>
        /// Gets the minimum x cordinate.
        /// </summary>
        public double MinX { get; private set; }

        /// <summary>
        /// Gets the minimum y cordinate.
        /// </summary>
        public double MinY { get; private set; }

        /// <summary>
        /// Gets the maximum x cordinate.
        /// </summary>
        public double MaxX { get; private set; }

        /// <summary>
        /// Gets the maximum y cordinate.
        /// </summary>
        public double MaxY { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsBBOX class.
        /// </summary>
        /// <param name="minX">Specifies the minimum x coordinate.</param>
        /// <param name="minY">Specifies the minimum y coordinate.</param>
        /// <param name="maxX">Specifies the maximum x coordinate.</param>
        /// <param name="maxY">Specifies the maximum y coordinate.</param>
        public WmsBBOX(double minX, double minY, double maxX, double maxY)
        {
            // The order of the values is stored exactly as given; min is not checked to be less
            // than max.
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        /// <summary>
        /// Convert a coordinate to a string value.
        /// </summary>
        public override string ToString()
        {
            // The invariant culture keeps "." as the decimal separator, so a comma locale cannot
            // corrupt the comma-joined list; (1.5, 2, 3, 4) gives "1.5,2,3,4". The order is
            // minX,minY,maxX,maxY.
            return string.Join(",", new List<string>(){
                MinX.ToString(CultureInfo.InvariantCulture),
                MinY.ToString(CultureInfo.InvariantCulture),
                MaxX.ToString(CultureInfo.InvariantCulture),
                MaxY.ToString(CultureInfo.InvariantCulture)});
        }
    }
}
