/*
 * A data-less GmlObject that GmlBoundedBy can hold as its Coordinates alternative.
 */
namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlCoordinates: GmlObject
    {
        public GmlCoordinates()
        {
        }
    }
}
