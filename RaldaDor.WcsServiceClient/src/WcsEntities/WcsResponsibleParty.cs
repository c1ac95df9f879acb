/*
 * Holds the responsible party of a service: individual, organisation and position names plus
 * contact info, all fixed by the constructor.
 */
namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsResponsibleParty
    {
        public string IndividualName { get; private set; }

        public string OrganizationName { get; private set; }

        public string PositionName { get; private set; }

        public WcsContactInfo ContactInfo { get; private set; }

        public WcsResponsibleParty(string individualName, string organizationName, string positionName, WcsContactInfo contactInfo)
        {
            IndividualName = individualName;
            OrganizationName = organizationName;
            PositionName = positionName;
            ContactInfo = contactInfo;
        }
    }
}
