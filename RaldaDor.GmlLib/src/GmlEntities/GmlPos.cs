/*
 * A data-less GmlObject that GmlBoundedBy can hold as its Pos alternative.
 */
using RaldaDor.GmlLib.Geometrics;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlPos : GmlObject
    {
        public GmlPos()
        {
        }
    }
}
