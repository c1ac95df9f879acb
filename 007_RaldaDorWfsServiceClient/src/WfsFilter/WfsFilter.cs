using RestSharp;
namespace RaldaDor.WfsServiceClient.WfsFilter {
}
