/*
 * Drives the image box's protected mouse handlers with left-button drags under the zoom-box tool.
 * It checks the selection reported in image pixels, its trimming at the image edge, and an empty
 * selection after a click.
 */
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDEcwAPP;
using Xunit;

namespace Tests
{
    public class ImageBoxTests
    {
        private class Box : CDEcw_ImageBox
        {
            public void Mouse(int what, int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (what == 0) OnMouseDown(e); else if (what == 1) OnMouseMove(e); else OnMouseUp(e);
            }
        }

        [Fact]
        public void LeftDragWithZoomBoxToolGivesSelectionInImagePixels()
        {
            using (Form form = new Form())
            {
                Box box = new Box { BitmapImage = new Bitmap(300, 200), ActiveToolCode = ToolCode.ZOOM_BOX_TOOL };
                form.Controls.Add(box);
                form.Show();
                box.Refresh();
                box.Mouse(0, 50, 70);
                box.Mouse(1, 150, 120);
                box.Mouse(2, 150, 120);
                // The expected rectangle is the drag in control coordinates less 20 on each axis,
                // at the same size: 50,70 to 150,120 gives 30,50 and 100 by 50.
                Assert.Equal(new RectangleF(30, 50, 100, 50), box.ZoomSelectionRectangle);
                Assert.False(box.RightEdgeSelected);

                // A drag past the image's right edge is trimmed to it.
                box.Mouse(0, 200, 70);
                box.Mouse(1, 390, 120);
                box.Mouse(2, 390, 120);
                // Shifted by 20, the drag runs from 180 to 370, past the 300-pixel width, so the
                // width is cut to 300 - 180 = 120.
                Assert.Equal(new RectangleF(180, 50, 120, 50), box.ZoomSelectionRectangle);
                Assert.True(box.RightEdgeSelected);

                // A press and release without moving selects nothing.
                box.Mouse(0, 60, 80);
                box.Mouse(2, 60, 80);
                Assert.Equal(SizeF.Empty, box.ZoomSelectionRectangle.Size);
            }
        }
    }
}
