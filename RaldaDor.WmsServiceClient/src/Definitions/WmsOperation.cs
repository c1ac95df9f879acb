/*
 * Identifies request operations. Values follow declaration order, so reordering members changes
 * their numbers.
 */
namespace RaldaDor.WmsServiceClient.Definitions
{
	public enum WmsOperation
	{
		GetCapabilities,
		GetMap,
		GetFeatureInfo,
		_ExtendedOperation,
		GetLegendGraphic
	}
}
