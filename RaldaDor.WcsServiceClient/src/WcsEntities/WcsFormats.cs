/*
 * Holds a format name that is set once in the constructor and cannot be changed from outside the
 * class.
 */
namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsFormats
    {
        public string Name { get; private set; }

        public WcsFormats(string name)
        {
            Name = name;
        }
    }
}
