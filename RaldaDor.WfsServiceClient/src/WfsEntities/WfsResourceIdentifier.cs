/*
 * Stores the constructor's name without checks, so null is kept; outside code cannot reassign it.
 */
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsResourceIdentifier
    {
        public string Name { get; private set; }

        public WfsResourceIdentifier(string name)
        {
            Name = name;
        }
    }
}
