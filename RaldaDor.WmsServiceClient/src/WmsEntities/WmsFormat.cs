/*
 * Wraps one format name, set by the constructor and read-only to outside code.
 */
namespace RaldaDor.WmsServiceClient.WmsEntities
{
    public class WmsFormat
    {
        public string Name { get; private set; }

        public WmsFormat(string name)
        {
            Name = name;
        }
    }
}
