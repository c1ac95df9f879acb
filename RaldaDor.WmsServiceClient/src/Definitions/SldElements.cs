/*
 * Names the legend-graphic request element, which lives in the SLD namespace.
 */
namespace RaldaDor.WmsServiceClient.Definitions
{
	public static class SldElements
	{
		public const string GetLegendGraphic = "GetLegendGraphic";
	}
}
