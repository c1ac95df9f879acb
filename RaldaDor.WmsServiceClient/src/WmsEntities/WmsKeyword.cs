/*
 * Wraps one keyword name, set at construction and only readable from outside.
 */
namespace RaldaDor.WmsServiceClient.WmsEntities
{
    public class WmsKeyword
    {
        public string Name { get; private set; }

        public WmsKeyword(string name)
        {
            Name = name;
        }
    }
}
