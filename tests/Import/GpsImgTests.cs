using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Xunit;
using static Tests.Import.Lavoro;
using static Tests.Melmero.Sessione;

namespace Tests.Import
{
    [Collection("CADHost")]
    public class GpsImgTests : IDisposable
    {
        public void Dispose() { TogliImmagini(); }

        /// <summary>A small JPEG; with lat/lon, an EXIF block whose GPS IFD holds them (N, E).</summary>
        static string Foto(string nome, double? lat = null, double? lon = null)
        {
            byte[] jpeg;
            using (MemoryStream ms = new MemoryStream())
            using (Bitmap b = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.SteelBlue);
                b.Save(ms, ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            List<byte> o = new List<byte> { jpeg[0], jpeg[1] };
            if (lat != null)
            {
                List<byte> t = new List<byte>();
                void U16(int v) { t.Add((byte)v); t.Add((byte)(v >> 8)); }
                void U32(long v) { for (int i = 0; i < 4; i++) t.Add((byte)(v >> (8 * i))); }
                void Voce(int tag, int tipo, int n, long v) { U16(tag); U16(tipo); U32(n); U32(v); }
                void Gradi(double v) { double m = (v - (int)v) * 60; U32((int)v); U32(1); U32((int)m); U32(1); U32((long)Math.Round((m - (int)m) * 60000)); U32(1000); }
                t.AddRange(new byte[] { 0x49, 0x49, 42, 0 }); U32(8);
                U16(1); Voce(0x8825, 4, 1, 26); U32(0);                                          // IFD0: the GPS IFD at 26
                U16(4); Voce(1, 2, 2, 'N'); Voce(2, 5, 3, 80); Voce(3, 2, 2, 'E'); Voce(4, 5, 3, 104); U32(0);
                Gradi(lat.Value); Gradi(lon.Value);
                int len = 2 + 6 + t.Count;
                o.AddRange(new byte[] { 0xFF, 0xE1, (byte)(len >> 8), (byte)len });
                o.AddRange(System.Text.Encoding.ASCII.GetBytes("Exif\0\0"));
                o.AddRange(t);
            }
            o.AddRange(jpeg.Skip(2));
            File.WriteAllBytes(Temp(nome), o.ToArray());
            return Temp(nome);
        }

        [Fact]
        public void Start2_PlacesThePhotosWithGpsAtTheirPosition()
        {
            string conGps = Foto("ponte.jpg", 45.1, 9.2), senza = Foto("muro.jpg");
            var scegli = NativeCallbacks.Scegli;
            NativeCallbacks.Scegli = (titolo, voci) => Array.IndexOf(voci, "WGS84, UTM, Fuso 32 Nord");
            string o;
            try
            {
                o = Esegui(null, "melmero.dll melmero.Program.Start2\n\n", null,
                    ("GpsImgForm", (Action<Form>)(f =>
                    {
                        F<Button>(f, "b_aggiungi").PerformClick();
                        F<Button>(f, "b_aggiungi").PerformClick();
                        F<Button>(f, "b_ok").PerformClick();
                    })),
                    ("DialogForm", conGps), ("DialogForm", senza),
                    ("SysCoordForm", (Action<Form>)(f =>
                    {
                        F<Button>(f, "buttonSys").PerformClick();
                        F<Button>(f, "buttonOK").PerformClick();
                    })));
            }
            finally { NativeCallbacks.Scegli = scegli; }
            Assert.Contains("1 foto senza posizione GPS non inserite.", o);
            CADEntity img = CADDrawing.Entita.Single(e => e.Tipo == "IMAGE");
            Assert.Equal("CD-GPS-IMAGES", img.Layer);
            Assert.Equal(conGps, img.Valore(1));
            var ne = NativeCallbacks.Trasformazione("WGS84", "UTM84-32N").MathTransform.Transform(new[] { 9.2, 45.1 });
            Assert.Equal(ne[0], P(img).x, 3);
            Assert.Equal(ne[1], P(img).y, 3);
            Assert.Equal(20, P(img, 11).x - P(img).x, 6);
        }
    }
}
