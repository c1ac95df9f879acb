namespace Quatania.CDEcwAPP
{
    public enum ToolCode
    {
        NOT_DEFINED,
        ZOOM_BOX_TOOL
    }

    /// <summary>
    /// The view an image is read for: its corners in world coordinates and its size in pixels.
    /// </summary>
    public struct ViewData
    {
        public double upperLeftX;
        public double upperLeftY;
        public double bottomRightX;
        public double bottomRightY;
        public int currentViewSizeX;
        public int currentViewSizeY;
        public int actualCurrentViewSizeX;
        public int actualCurrentViewSizeY;
        public bool invalidView;
    }

    public enum ImageType
    {
        JPEG,
        ECW
    }
}
