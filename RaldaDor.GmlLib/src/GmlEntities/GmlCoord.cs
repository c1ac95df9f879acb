/*
 * A data-less GmlObject that GmlBoundedBy can hold as its Coord alternative.
 */
namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlCoord: GmlObject
    {
        public GmlCoord()
        {
        }
    }
}
