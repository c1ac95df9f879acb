/*
 * Wraps one name string, set only by the constructor and publicly read-only.
 */
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsGeometryOperand
    {
        public string Name { get; private set; }

        public WfsGeometryOperand(string name)
        {
            Name = name;
        }
    }
}
