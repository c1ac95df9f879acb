/*
 * Abstract ring base that sets IsRing; its protected constructor allows creation only through a
 * subclass.
 */
using RaldaDor.GmlLib.Geometrics;

namespace RaldaDor.GmlLib.GmlEntities
{
    public abstract class GmlRing : GmlGeometric
    {
        public override bool IsRing {  get { return true; } }
        protected GmlRing() { }
    }
}
