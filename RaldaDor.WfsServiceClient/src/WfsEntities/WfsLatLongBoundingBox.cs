/*
 * Stores a box as four min and max corner values kept as the strings read, with
 * WfsLatLongBoundingBoxes wrapping a list of them. No value is parsed or checked for min below
 * max.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsLatLongBoundingBox
    {
        /// <summary>
        /// The order is minX, minY, maxX, maxY; swapped arguments go unnoticed because all four are
        /// strings.
        /// </summary>
        public WfsLatLongBoundingBox(string minX, string minY, string maxX, string maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public string MinX
        {
            get;
            private set;
        }

        public string MinY
        {
            get;
            private set;
        }

        public string MaxX
        {
            get;
            private set;
        }

        public string MaxY
        {
            get;
            private set;
        }
    }

    public class WfsLatLongBoundingBoxes
    {
        public WfsLatLongBoundingBoxes(List<WfsLatLongBoundingBox> latLongBoundingBoxes)
        {
            Items = latLongBoundingBoxes;
        }

        public List<WfsLatLongBoundingBox> Items
        {
            get;
            private set;
        }
    }
}
