/*
 * An offset vector whose components and reference group are held as a direct position.
 */
namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlVector
    {
        public GmlDirectPosition Pos { get; private set; }

        public GmlVector(GmlDirectPosition pos)
        {
            Pos = pos;
        }
    }
}
