/*
 * Grid geometry with a dimension and offset vectors. The parameterless constructor starts with an
 * empty list, so HasOffsetVectors is false; the other constructor stores the given list.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlGrid: GmlGeometric
    {
        public int Dimension { get; private set; }
        public bool HasOffsetVectors { get { return OffsetVectors.Count > 0; } }
        public List<GmlVector> OffsetVectors { get; protected set; }

        public GmlGrid() 
        {
            OffsetVectors = new List<GmlVector>();
        }

        public GmlGrid(int dimension, List<GmlVector> offsetVectors)
        {
            Dimension = dimension;
            OffsetVectors = offsetVectors;
        }
    }
}
