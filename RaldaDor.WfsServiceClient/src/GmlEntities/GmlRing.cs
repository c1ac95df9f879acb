/*
 * Abstract base for ring geometries, marking them with IsRing.
 */
namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public abstract class GmlRing : GmlGeometric
    {
        public override bool IsRing {
            get { return true; }
        }
    }
}
