/*
 * Collects JPEG files in a list. When the dialog closes with OK, it asks for a coordinate system
 * in SysCoordForm, then reads each photo's EXIF GPS latitude and longitude, transforms them, and
 * inserts the photo through the native insertImage on a fixed layer with a fixed scale. Photos
 * without GPS tags are counted and reported after the display is refreshed. LeggiGps and Gradi
 * decode the EXIF data on their own, without the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace melmero
{
    /// <summary>
    /// Places geotagged photos in the drawing: each photo goes, as an image, at the GPS position
    /// of its EXIF, transformed from WGS84 into the system chosen in SysCoordForm.
    /// </summary>
    public class GpsImgForm : Form
    {
        /// <summary>
        /// The strings are passed as wide-character pointers and the numbers as 8-byte doubles.
        /// </summary>
        [DllImport("pimm.arx", CharSet = CharSet.Unicode, ExactSpelling = false)]
        static extern bool insertImage([MarshalAs(UnmanagedType.LPWStr)] string filename,
            [MarshalAs(UnmanagedType.LPWStr)] string imagename, [In, MarshalAs(UnmanagedType.R8)] double x, [In,
            MarshalAs(UnmanagedType.R8)] double y, [In, MarshalAs(UnmanagedType.R8)] double Scala,
            [In, MarshalAs(UnmanagedType.R8)] double Rotazione, [MarshalAs(UnmanagedType.LPWStr)] string layer);

        const string LayerFoto = "CD-GPS-IMAGES";
        /// <summary>
        /// Passed to insertImage as its Scala argument.
        /// </summary>
        const double LarghezzaFoto = 20.0;
        bool modo;
        IDizionarioMgd diz;
        ListBox lb_foto = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
        Button b_aggiungi = new Button { Text = "Aggiungi foto...", Dock = DockStyle.Top };
        Button b_ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        public GpsImgForm(bool _modo)
        {
            modo = _modo;
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            Text = Tr("Immagini GPS");
            b_aggiungi.Text = Tr(b_aggiungi.Text);
            ClientSize = new Size(380, 260);
            Controls.Add(lb_foto);
            Controls.Add(b_aggiungi);
            Controls.Add(b_ok);
            b_aggiungi.Click += (s, e) =>
            {
                OpenFileDialog ofd = new OpenFileDialog { Multiselect = true, Filter = "JPEG (*.jpg;*.jpeg)|*.jpg;*.jpeg", RestoreDirectory = true };
                if (ofd.ShowDialog(this) == DialogResult.OK)
                    lb_foto.Items.AddRange(ofd.FileNames);
            };
            FormClosing += GpsImgForm_FormClosing;
        }

        string Tr(string s) { return diz != null ? diz.TrMsg(s) : s; }

        void GpsImgForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing happens unless the dialog closes with OK and holds at least one photo.
            if (DialogResult != DialogResult.OK || lb_foto.Items.Count == 0)
                return;
            SysCoordForm coordForm = new SysCoordForm(diz);
            if (coordForm.ShowDialog() == DialogResult.Cancel)
                return;
            // If no coordinate system is set, the dialog closes without inserting anything.
            if (coordForm.SetSysCoord() == 0)
                return;
            int senzaGps = 0;
            foreach (string foto in lb_foto.Items)
            {
                double lon, lat, z = 0;
                // Photos missing tag 2 or tag 4 are skipped and counted.
                if (!LeggiGps(foto, out lon, out lat))
                {
                    senzaGps++;
                    continue;
                }
                // lon and lat are converted in place, so after this call they hold the x and y
                // that insertImage receives; z starts at 0.
                coordForm.TrasformaCoordinate(ref lon, ref lat, ref z, new StringBuilder(256));
                insertImage(foto, Path.GetFileNameWithoutExtension(foto), lon, lat, LarghezzaFoto, 0, LayerFoto);
            }
            coordForm.FreeSysCoord();
            Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils().UpdateDisplay();
            if (senzaGps > 0)
                MessageBox.Show(this, senzaGps + Tr(" foto senza posizione GPS non inserite."), Tr("CIVIL Design"));
        }

        /// <summary>Reads the GPS latitude and longitude (EXIF tags 1-4) of a photo, in decimal degrees.</summary>
        public static bool LeggiGps(string file, out double lon, out double lat)
        {
            lon = lat = 0;
            using (Image img = Image.FromFile(file))
            {
                var ids = img.PropertyIdList;
                if (Array.IndexOf(ids, 2) < 0 || Array.IndexOf(ids, 4) < 0)
                    return false;
                // libgdiplus (Mono) hands the values back in the file's byte order, GDI+ in the machine's
                bool mm = Type.GetType("Mono.Runtime") != null && Encoding.ASCII.GetString(File.ReadAllBytes(file)).Contains("Exif\0\0MM");
                lat = Gradi(img.GetPropertyItem(2).Value, mm);
                lon = Gradi(img.GetPropertyItem(4).Value, mm);
                // A latitude reference of 'S' or a longitude reference of 'W' makes the value
                // negative; a missing reference leaves it positive.
                if (Array.IndexOf(ids, 1) >= 0 && img.GetPropertyItem(1).Value[0] == (byte)'S') lat = -lat;
                if (Array.IndexOf(ids, 3) >= 0 && img.GetPropertyItem(3).Value[0] == (byte)'W') lon = -lon;
                return true;
            }
        }

        static double Gradi(byte[] v, bool mm)
        {
            double r = 0, div = 1;
            // Reverses each 4-byte group in place, turning big-endian file order into the order
            // BitConverter reads on a little-endian machine.
            for (int i = 0; mm && i + 4 <= v.Length; i += 4) Array.Reverse(v, i, 4);
            // Reads three rationals (degrees, minutes, seconds) at offsets 0, 8 and 16 with
            // divisors 1, 60 and 3600; 45/1, 30/1, 3600/100 gives 45 + 0.5 + 0.01 = 45.51.
            for (int i = 0; i < 3; i++, div *= 60)
            {
                uint num = BitConverter.ToUInt32(v, i * 8), den = BitConverter.ToUInt32(v, i * 8 + 4);
                // A zero denominator adds nothing instead of dividing.
                if (den != 0) r += num / (double)den / div;
            }
            return r;
        }
    }
}
