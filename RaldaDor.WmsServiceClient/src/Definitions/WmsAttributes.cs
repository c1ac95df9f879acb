/*
 * Holds XML attribute names as constants. XML matching is case-sensitive, so each string must keep
 * its exact casing.
 */
namespace RaldaDor.WmsServiceClient.Definitions
{
	public static class WmsAttributes
	{
		public const string Code = "code";
		public const string Locator = "locator";
		public const string SRSName = "srsName";
		public const string Name = "name";
		public const string Authority = "authority";
		public const string Width = "width";
		public const string Height = "height";
		public const string Queryable = "queryable";
		public const string Opaque = "opaque";
		public const string Cascaded = "cascaded";
		/// <summary>
		/// This one is uppercase, unlike the rest. Lowercasing it would stop it matching the
		/// attribute.
		/// </summary>
		public const string Crs = "CRS";
		public const string Minx = "minx";
		public const string Miny = "miny";
		public const string Maxx = "maxx";
		public const string Maxy = "maxy";
	}
}
