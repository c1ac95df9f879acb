/*
 * Holds the service section of the capabilities: description, name, label and responsible party,
 * each set once by the constructor.
 */
namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsService
    {
        public string Description { get; private set; }

        public string Name { get; private set; }

        public string Label { get; private set; }

        public WcsResponsibleParty ResponsibleParty { get; private set; }

        public WcsService(string description, string name, string label, WcsResponsibleParty responsibleParty)
        {
            Description = description;
            Name = name;
            Label = label;
            ResponsibleParty = responsibleParty;
        }
    }
}
