/*
 * Builds JPEG photos with and without an EXIF GPS position and imports them with the Start2
 * command into a drawing in UTM zone 32 North. It checks that only the photos with a position are
 * placed, at their transformed coordinates. A second run, with a saved coordinate system the
 * transformations refuse, must place nothing. NativeCallbacks.Scegli is replaced to force the
 * system choice and is restored in finally.
 */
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

        /// <summary>A small JPEG; with lat/lon, an EXIF block whose GPS IFD holds them (N, E), big-endian ("MM") when mm.</summary>
        static string Foto(string nome, double? lat = null, double? lon = null, bool mm = false)
        {
            byte[] jpeg;
            using (MemoryStream ms = new MemoryStream())
            using (Bitmap b = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.SteelBlue);
                b.Save(ms, ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            // Keeps the JPEG's first two bytes, its start-of-image marker, so that the APP1
            // segment goes right after them.
            List<byte> o = new List<byte> { jpeg[0], jpeg[1] };
            if (lat != null)
            {
                List<byte> t = new List<byte>();
                // Writes the low n bytes of v least significant first, reversed when the header is
                // big-endian.
                void N(long v, int n) { var b = Enumerable.Range(0, n).Select(i => (byte)(v >> (8 * i))); t.AddRange(mm ? b.Reverse() : b); }
                void U16(int v) => N(v, 2);
                void U32(long v) => N(v, 4);
                // An ASCII value of up to 4 bytes sits at the start of the value field, so in
                // big-endian order the character is shifted to the top byte to come first.
                void Voce(int tag, int tipo, int n, long v) { U16(tag); U16(tipo); U32(n); U32(tipo == 2 && mm ? v << 24 : v); }
                // Degrees, minutes and seconds as rationals, with seconds over 1000: 45.1142 gives
                // 45/1, 6/1 and 51120/1000 (0.852 minutes times 60000).
                void Gradi(double v) { double m = (v - (int)v) * 60; U32((int)v); U32(1); U32((int)m); U32(1); U32((long)Math.Round((m - (int)m) * 60000)); U32(1000); }
                t.AddRange(mm ? new byte[] { 0x4D, 0x4D, 0, 42 } : new byte[] { 0x49, 0x49, 42, 0 }); U32(8);
                // IFD0 ends at 26: the 8-byte header, a 2-byte count, one 12-byte entry and a
                // 4-byte next offset.
                U16(1); Voce(0x8825, 4, 1, 26); U32(0);                                          // IFD0: the GPS IFD at 26
                // The GPS IFD takes 2 + 4 × 12 + 4 = 54 bytes, so latitude's three rationals start
                // at 80 and longitude's at 80 + 24 = 104. Tags 1 to 4 are the latitude reference
                // and value, then the longitude reference and value.
                U16(4); Voce(1, 2, 2, 'N'); Voce(2, 5, 3, 80); Voce(3, 2, 2, 'E'); Voce(4, 5, 3, 104); U32(0);
                Gradi(lat.Value); Gradi(lon.Value);
                // The APP1 length counts its own 2 bytes and the 6 of the Exif header, but not the
                // marker.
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
            string conGps = Foto("ponte.jpg", 45.1, 9.2), mm = Foto("torre.jpg", 45.1142, 9.2031, true), senza = Foto("muro.jpg");
            var scegli = NativeCallbacks.Scegli;
            // Picks UTM zone 32 North wherever it appears in the list offered.
            NativeCallbacks.Scegli = (titolo, voci) => Array.IndexOf(voci, "WGS84, UTM, Fuso 32 Nord");
            string o;
            try
            {
                o = Esegui(null, "melmero.dll melmero.Program.Start2\n\n", null,
                    ("GpsImgForm", (Action<Form>)(f =>
                    {
                        for (int i = 0; i < 3; i++) F<Button>(f, "b_aggiungi").PerformClick();
                        F<Button>(f, "b_ok").PerformClick();
                    })),
                    ("DialogForm", conGps), ("DialogForm", mm), ("DialogForm", senza),
                    ("SysCoordForm", (Action<Form>)(f =>
                    {
                        F<Button>(f, "buttonSys").PerformClick();
                        F<Button>(f, "buttonOK").PerformClick();
                    })));
            }
            finally { NativeCallbacks.Scegli = scegli; }
            // Of the three photos, the one without GPS is reported and left out.
            Assert.Contains("1 foto senza posizione GPS non inserite.", o);
            var img = CADDrawing.Entita.Where(e => e.Tipo == "IMAGE").ToList();
            Assert.Equal(new[] { conGps, mm }, img.Select(e => e.Valore(1)));
            Assert.Equal("CD-GPS-IMAGES", img[0].Layer);
            foreach (var (e, lon, lat) in new[] { (img[0], 9.2, 45.1), (img[1], 9.2031, 45.1142) })
            {
                // Expected positions come from the same WGS84 to UTM 32N transformation, given
                // longitude first.
                var ne = NativeCallbacks.Trasformazione("WGS84", "UTM84-32N").MathTransform.Transform(new[] { lon, lat });
                Assert.Equal(ne[0], P(e).x, 3);
                Assert.Equal(ne[1], P(e).y, 3);
            }
            // The point under code 11 lies 20 to the right of the insertion point.
            Assert.Equal(20, P(img[0], 11).x - P(img[0]).x, 6);

            string ini = Path.Combine(Cartella, ".ini");              // the saved system: one the transformations refuse
            File.WriteAllText(ini, "locsys: GB-ROMA40\nlocsysDesc: Roma40\n");
            try
            {
                o = Esegui(null, "melmero.dll melmero.Program.Start2\n\n", null,
                    ("GpsImgForm", (Action<Form>)(f => { F<Button>(f, "b_aggiungi").PerformClick(); F<Button>(f, "b_ok").PerformClick(); })),
                    ("DialogForm", conGps), ("SysCoordForm", (Action<Form>)(f => F<Button>(f, "buttonOK").PerformClick())));
            }
            finally { File.Delete(ini); }
            // The unknown system is named in the output, and no image is inserted.
            Assert.Contains("Sistema di coordinate sconosciuto: GB-ROMA40", o);
            Assert.DoesNotContain(CADDrawing.Entita, e => e.Tipo == "IMAGE");
        }
    }
}
