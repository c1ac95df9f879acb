namespace Quatania.CDMap
{
    /// <summary>Group codes of the CAD data arrays (the values DotSpatialLoader passes for the same data).</summary>
    public static class CADGroupCodeValue
    {
        public const int nomeLayer = 8;
        public const int punto1 = 10;
    }

    /// <summary>Entity kinds of IEntityUtilsMgd.DrawEntity.</summary>
    public static class CDMapEntityType
    {
        public const int CDPunto = 10029;
    }
}
