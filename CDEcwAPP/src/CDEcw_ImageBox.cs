/*
 * A WinForms user control that paints a bitmap inset by a 20-pixel frame over a hatched background
 * and lets the user drag a zoom box across it. Mouse handlers wired in InitializeComponent drive
 * it. MouseDown records the start point, and MouseMove tracks the cursor in image coordinates and,
 * while a box is being drawn, moves its corners and repaints. OnPaint draws the box and stores its
 * bounds, and MouseUp clips those bounds to the drawn image and publishes them through
 * ZoomSelectionRectangle and the two edge flags. A box starts only when ActiveToolCode is
 * ZOOM_BOX_TOOL, and the MouseDown, MouseMove and MouseLeave handlers do nothing until BitmapImage
 * is set.
 */
namespace Quatania.CDEcwAPP
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Quatania.CDEcw;
    using System.Drawing.Drawing2D;
    /// <summary>
    /// Summary description for CDEcw_ImageBox
    /// </summary>
    public class CDEcw_ImageBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Drawn unscaled at imageLocation; the setter does not invalidate the control, so a new
        /// image appears only after the next paint.
        /// </summary>
        private Bitmap bitmapImage;
        /// <summary>
        /// Control-space bounds of the drawn bitmap, rewritten by every paint that has an image;
        /// MouseUp clips against it, so it stays empty until such a paint has happened.
        /// </summary>
        private Rectangle imageRectangle;
        private Tool activeTool;
        /// <summary>
        /// While this stays NOT_DEFINED, pressing the mouse never starts a zoom box.
        /// </summary>
        private ToolCode activeToolCode = ToolCode.NOT_DEFINED;
        /// <summary>
        /// Cursor position in image coordinates, meaning control coordinates minus the frame width;
        /// MouseLeave resets it to (0,0).
        /// </summary>
        private Point mouseImgLocation = new Point(0, 0);
        private int mouseImgLocationX;
        private int mouseImgLocationY;
        /// <summary>
        /// Set once in the constructor and used for the image offset, the ImageArea sizes and the
        /// mouse mapping; the Padding of 20 set in InitializeComponent is a separate value.
        /// </summary>
        private int imageFrameWidth;
        private Point imageLocation;
        /// <summary>
        /// Control-space vertices of the box: start and end are opposite corners, cornerPoint1
        /// takes the end's X and the start's Y, and cornerPoint2 the reverse, so the four points
        /// outline an axis-aligned rectangle whichever way the drag goes.
        /// </summary>
        private Point startingPoint = new Point(0, 0);
        private Point endingPoint = new Point(0, 0);
        private Point cornerPoint1 = new Point(0, 0);
        private Point cornerPoint2 = new Point(0, 0);
        /// <summary>
        /// True when the last clipped selection reaches the image's right edge (and, below, its
        /// bottom edge).
        /// </summary>
        private bool rightEdgeSelected;
        private bool bottomEdgeSelected;
        /// <summary>
        /// True from a left press with the zoom tool until the release; it gates both the polygon
        /// drawing and the corner updates.
        /// </summary>
        private bool drawBox;
        /// <summary>
        /// Box bounds in control coordinates, computed during paint; MouseUp turns them into
        /// selectionRectangle, which is in image coordinates.
        /// </summary>
        private RectangleF selectionRectangleTemp;
        private RectangleF selectionRectangle;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

   
        

        public CDEcw_ImageBox()
        {
            imageFrameWidth = 20;
            // The frame width is set first because the image location is derived from it.
            imageLocation = new Point(imageFrameWidth, imageFrameWidth);
            bitmapImage = null;
            // Double buffering together with ResizeRedraw keeps the synchronous Refresh calls
            // during a drag from flickering, and the background is repainted whenever the control
            // is resized.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            InitializeComponent();
        }


        /// <summary>
        /// Hides the box at once by clearing the flag and repainting synchronously; the last
        /// ZoomSelectionRectangle is kept.
        /// </summary>
        public void stopDrawingItems()
        {
            drawBox = false;
            this.Refresh();
        }

        //----------------------
        // Properties
        //----------------------
        public Bitmap BitmapImage
        {
            get { return bitmapImage; }
            set { bitmapImage = value; }
        }

        public int ImageAreaWidth
        {
            // For example, a control 400 pixels wide gives 400 - 2*20 = 360; a control narrower
            // than 40 gives a negative value.
            get { return this.Width - 2 * imageFrameWidth; }
        }

        public int ImageAreaHeight
        {
            get { return this.Height - 2 * imageFrameWidth; }
        }

        public Rectangle ImageRectangle
        {
            get { return imageRectangle; }
        }

        public RectangleF ZoomSelectionRectangle
        {
            get { return selectionRectangle; }
        }


        public bool RightEdgeSelected
        {
            get { return rightEdgeSelected; }
        }

        public bool BottomEdgeSelected
        {
            get { return bottomEdgeSelected; }
        }

        public Tool ActiveTool
        {
            get { return activeTool; }
            set { activeTool = value; }
        }

        public ToolCode ActiveToolCode
        {
            get { return activeToolCode; }
            set { activeToolCode = value; }
        }

        public Point MouseImgLocation
        {
            get { return mouseImgLocation; }
        }


        ////////////////////////////////////////////////////////////////////////////////
        // OnPaint
        ////////////////////////////////////////////////////////////////////////////////
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The hatch fills the whole control before the bitmap check, so an empty control still
            // shows a background.
            Brush brush = new HatchBrush(HatchStyle.OutlinedDiamond, Color.DimGray, Color.Black);
            Rectangle full = new Rectangle(Point.Empty, Size);
            e.Graphics.FillRectangle(brush, full);
            brush.Dispose();

            if (bitmapImage == null)
            {
                return;
            }
            Point imagePoint = new Point(imageLocation.X, imageLocation.Y);
            e.Graphics.DrawImage(bitmapImage, imagePoint);
            // For a 300x200 bitmap this is (20,20,300,200).
            imageRectangle = new Rectangle(imagePoint.X, imagePoint.Y, bitmapImage.Width, bitmapImage.Height);



            if (drawBox)
            {
                Color ic = Color.Lavender;
                Brush ibrush = new HatchBrush(HatchStyle.Percent20, ic, Color.Transparent);
                Pen myPen = new Pen(ic);

                // The order start, corner1, end, corner2 walks the rectangle's perimeter, so the
                // polygon never crosses itself.
                Point[] RectPoints = 
                {
                    startingPoint ,
                    cornerPoint1 ,
                    endingPoint ,
                    cornerPoint2 
                };   

                e.Graphics.DrawPolygon(myPen, RectPoints);
                e.Graphics.FillPolygon(ibrush, RectPoints);
                GraphicsPath p = new GraphicsPath();
                p.AddPolygon(RectPoints);
                Region r = new Region(p);
                // The region bounds give a top-left-anchored rectangle whatever the drag
                // direction; a start at (100,80) with an end at (40,30) yields a box whose
                // top-left is (40,30). This value is refreshed only when a paint runs.
                selectionRectangleTemp = r.GetBounds(e.Graphics);
                r.Dispose();
                p.Dispose();
                myPen.Dispose();
                ibrush.Dispose();

            }
        }

        private void CDEcw_ImageBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            if (bitmapImage == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                if (activeToolCode == ToolCode.ZOOM_BOX_TOOL)
                {
                    drawBox = true;
                    // A new box starts empty, so a press without a drag selects nothing.
                    selectionRectangleTemp = RectangleF.Empty;
                }
                // Recorded for any left press, but it is used only while a zoom box is being
                // drawn.
                startingPoint = e.Location;
            }
        }

        private void CDEcw_ImageBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left && activeToolCode == ToolCode.ZOOM_BOX_TOOL)
            {


                // Clearing the flag without repainting leaves the last box on screen until the
                // control next paints; stopDrawingItems forces that repaint.
                drawBox = false;

                // Clipping to the drawn image means a box lying wholly outside it gives an empty
                // rectangle.
                RectangleF intersection = RectangleF.Intersect(
                                imageRectangle,
                                selectionRectangleTemp);

                // A selection only 1 pixel wide or tall is treated as no selection, just like an
                // empty one.
                if (intersection.Width == 1 || intersection.Height == 1 || intersection == RectangleF.Empty)
                {
                    intersection = RectangleF.Empty;
                }

                // Intersect clips to imageRectangle, so a box dragged past the edge ends exactly
                // at its Right (320 for the 300-pixel example), which lets this exact float
                // comparison match.
                if (intersection.Right == imageRectangle.Right)
                {
                    rightEdgeSelected = true;
                }
                else
                {
                    rightEdgeSelected = false;
                }

                if (intersection.Bottom == imageRectangle.Bottom)
                {
                    bottomEdgeSelected = true;
                }
                else
                {
                    bottomEdgeSelected = false;
                }

                // Subtracting imageLocation converts the result to bitmap pixels, so
                // (60,50,100,80) becomes (40,30,100,80); an empty intersection comes out as
                // (-20,-20,0,0), not RectangleF.Empty.
                selectionRectangle = new RectangleF(intersection.Location.X - imageLocation.X,
                                                    intersection.Location.Y - imageLocation.Y,
                                                    intersection.Width,
                                                    intersection.Height);
            }
        }

        private void CDEcw_ImageBox_MouseEnter(object sender, System.EventArgs e)
        {
            

        }

        private void CDEcw_ImageBox_MouseLeave(object sender, System.EventArgs e)
        {
            if (bitmapImage == null)
            {
                return;
            }

            // Zeroing the position stops MouseImgLocation from reporting where the cursor left the
            // control; an active box is not cancelled.
            mouseImgLocationX = 0;
            mouseImgLocationY = 0;
            mouseImgLocation.X = mouseImgLocationX;
            mouseImgLocation.Y = mouseImgLocationY;
           
        }

        private void CDEcw_ImageBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (bitmapImage == null)
            {
                return;
            }



            // Left of the frame, X is pinned to 0, but past the bitmap's right edge it is not
            // limited. With a 300-pixel bitmap, x=10 gives 0, x=150 gives 130 and x=350 gives 330;
            // Y below is mapped the same way.
            if (e.Location.X < (bitmapImage.Width + imageFrameWidth))
            {
                if (e.Location.X >= imageFrameWidth)
                {
                    mouseImgLocationX = (e.X - imageFrameWidth);
                }
                else
                {
                    mouseImgLocationX = 0;
                }
            }
            else
            {
                mouseImgLocationX = (e.X - imageFrameWidth);
            }


            if (e.Location.Y < (bitmapImage.Height + imageFrameWidth))
            {
                if (e.Location.Y >= imageFrameWidth)
                {
                    mouseImgLocationY = (e.Y - imageFrameWidth);
                }
                else
                {
                    mouseImgLocationY = 0;
                }
            }
            else
            {
                mouseImgLocationY = (e.Y - imageFrameWidth);
            }

            mouseImgLocation.X = mouseImgLocationX;
            mouseImgLocation.Y = mouseImgLocationY;
            if (drawBox)
            {                    
                // Adding the frame back makes the end corner equal the cursor, except when the
                // cursor is left of or above the frame, where it is pinned at 20; the start point
                // is not pinned.
                endingPoint.X = mouseImgLocation.X + imageFrameWidth;
                endingPoint.Y = mouseImgLocation.Y + imageFrameWidth;
                cornerPoint1.X = endingPoint.X;
                cornerPoint1.Y = startingPoint.Y;
                cornerPoint2.X = startingPoint.X;
                cornerPoint2.Y = endingPoint.Y;
                this.Refresh();
            }

        }

        ////////////////////////////////////////////////////////////////////////////////
        // Dispose
        ////////////////////////////////////////////////////////////////////////////////
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CDEcw_ImageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CDEcw_ImageBox";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.Size = new System.Drawing.Size(400, 400);
            this.MouseLeave += new System.EventHandler(this.CDEcw_ImageBox_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CDEcw_ImageBox_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CDEcw_ImageBox_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CDEcw_ImageBox_MouseUp);
            this.MouseEnter += new System.EventHandler(this.CDEcw_ImageBox_MouseEnter);
            this.ResumeLayout(false);

        }
        #endregion
    }

        ////////////////////////////////////////////////////////////////////////////////
        // CDEcw_ImageBoxPaintEventArgs
        ////////////////////////////////////////////////////////////////////////////////
        public class CDEcw_ImageBoxPaintEventArgs : PaintEventArgs
        {
            private CDEcw_ImageBoxPaintEventArgs(Graphics graphics, Rectangle clipRect)
                : base(graphics, clipRect)
            {
            }
        }


    public class Tool
    {
        private ToolCode    toolCode;

        public Tool( ToolCode tool_Code )
        {
            // Any code other than ZOOM_BOX_TOOL is stored as NOT_DEFINED.
            if ( tool_Code == ToolCode.ZOOM_BOX_TOOL )
            {
                toolCode = tool_Code;
            }
            else
            {
                toolCode = ToolCode.NOT_DEFINED;
            }
        }          
    }


    public struct ImageSettings
    {
        public ViewData     viewData;
        public ImageType    imageType;
        public int          qualityOrCompression;    
        
        /// <summary>
        /// Copies the nine shown ViewData members one by one into this struct's own viewData, then
        /// stores the type and the quality or compression value as given.
        /// </summary>
        public ImageSettings( ViewData _viewData, ImageType _imageType, int _qualityOrCompression )
        {
            viewData.upperLeftX = _viewData.upperLeftX;
            viewData.upperLeftY = _viewData.upperLeftY;
            viewData.bottomRightX = _viewData.bottomRightX;
            viewData.bottomRightY = _viewData.bottomRightY;
            viewData.currentViewSizeX = _viewData.currentViewSizeX;
            viewData.currentViewSizeY = _viewData.currentViewSizeY;
            viewData.actualCurrentViewSizeX = _viewData.actualCurrentViewSizeX;
            viewData.actualCurrentViewSizeY = _viewData.actualCurrentViewSizeY;
            viewData.invalidView = _viewData.invalidView;
            imageType = _imageType;
            qualityOrCompression = _qualityOrCompression;
        }
    }
}
