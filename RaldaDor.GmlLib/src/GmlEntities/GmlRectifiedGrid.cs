/*
 * The grid type BuildRectifiedGrid creates; it adds nothing to GmlGrid beyond its type.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlRectifiedGrid : GmlGrid
    {
        public GmlRectifiedGrid(int dimension, List<GmlVector> offsetVectors) : base(dimension, offsetVectors) { }
    }
}
