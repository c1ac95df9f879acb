/*
 * A single shared factory hands out dictionaries; getDizionario ignores dllName and returns a new
 * pass-through DizionarioMgd each call.
 */
namespace Quatania.CDTranslatorMgd
{
    public class IDizionarioFactoryMgd
    {
        private static readonly IDizionarioFactoryMgd factory = new IDizionarioFactoryMgd();

        public static IDizionarioFactoryMgd getFactory()
        {
            return factory;
        }

        public IDizionarioMgd getDizionario(string dllName)
        {
            return new DizionarioMgd();
        }
    }
}
