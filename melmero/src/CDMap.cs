namespace Quatania.CDMap
{
    /// <summary>Entity kinds of IEntityUtilsMgd.DrawEntity.</summary>
    public static class CDMapEntityType
    {
        public const int CDPunto = 10029;
    }
}
