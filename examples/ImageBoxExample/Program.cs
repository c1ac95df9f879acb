using System;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDEcwAPP;

// Shows a Form hosting CDEcw_ImageBox with the picture named on the command line; drag with the
// left button to select a zoom box, whose rectangle is shown in the title.
class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Form form = new Form { Text = "CDEcw_ImageBox", ClientSize = new Size(640, 480) };
        CDEcw_ImageBox box = new CDEcw_ImageBox { Dock = DockStyle.Fill, ActiveToolCode = ToolCode.ZOOM_BOX_TOOL };
        box.BitmapImage = new Bitmap(args[0]);
        box.MouseUp += (s, e) => form.Text = "Zoom box: " + box.ZoomSelectionRectangle;
        form.Controls.Add(box);
        Application.Run(form);
    }
}
