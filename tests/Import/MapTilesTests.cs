/*
 * Runs the map-tiles command against the test WMS, choosing the coordinate system through a
 * replaced native choice callback and pressing the form's buttons, then checks the inserted
 * image's corners, one pixel of the saved PNG and the imported height point. A second test hides
 * the MapTiles folder to get the not-installed message and an empty drawing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Tests.Ogc;
using Xunit;
using static Tests.Import.Lavoro;
using static Tests.Melmero.Sessione;

namespace Tests.Import
{
    /// <summary>melmero's map-tiles import (Program.Start) with the maptiles.exe stand-in over the MapServer of tests/Ogc.</summary>
    [Collection("CADHost")]
    public class MapTilesTests : IClassFixture<MapServerFixture>
    {
        readonly MapServerFixture _ms;
        public MapTilesTests(MapServerFixture ms) { _ms = ms; }

        /// <summary>
        /// The MapTiles folder of the session folder, where the image is written.
        /// </summary>
        static string MapTiles => Path.Combine(Cartella, "MapTiles");

        [Fact]
        public void Start_TheMapAndThePointsLandInTheChosenSystem()
        {
            // Leftover aree files are removed so the image checked is this run's.
            foreach (string f in Directory.GetFiles(MapTiles, "aree.*")) File.Delete(f);
            var scegli = NativeCallbacks.Scegli;
            // The choice callback answers with the index of the UTM 32 North entry; the previous
            // callback is put back in finally for later tests.
            NativeCallbacks.Scegli = (titolo, voci) => Array.IndexOf(voci, "WGS84, UTM, Fuso 32 Nord");
            try
            {
                // The box, then a point and one at the height 32768 that the import leaves out.
                Esegui(null, "melmero.dll melmero.Program.Start\n",
                    _ms.WmsUrl + "\naree\n9.0013,45.1544,9.0114,45.1615\n9.0063,45.158,120\n9.0070,45.159,32768\n\n",
                    ("MapTilesForm", (Action<Form>)(f =>
                    {
                        // The system button is pressed before OK, so the system is chosen before
                        // the import runs.
                        F<Button>(f, "buttonSys").PerformClick();
                        F<Button>(f, "buttonOK").PerformClick();
                    })));
            }
            finally { NativeCallbacks.Scegli = scegli; }

            var img = CADDrawing.Entita.Single(e => e.Tipo == "IMAGE");
            // The expected path is built with a backslash, as the program writes it.
            Assert.Equal(MapTiles + "\\aree.png", img.Valore(1));
            Assert.Equal("aree", img.Valore(2));
            // Lower-left, lower-right and upper-left corners in UTM 32N (as gdaltransform gives them).
            double[][] atteso = { new[] { 500102.18, 5000102.52 }, new[] { 500896.08, 5000102.58 }, new[] { 500102.17, 5000891.26 } };
            for (int i = 0; i < 3; i++)
            {
                // Codes 10, 11 and 12 are the lower-left, lower-right and upper-left corners; both
                // values are rounded to one decimal before comparing.
                Assert.Equal(atteso[i][0], P(img, 10 + i).x, 1);
                Assert.Equal(atteso[i][1], P(img, 10 + i).y, 1);
            }
            // The pixel 40 in from the left and 40 up from the bottom must be the first area's
            // green.
            using (var png = new System.Drawing.Bitmap(Path.Combine(MapTiles, "aree.png")))
                Assert.Equal(System.Drawing.Color.FromArgb(0, 160, 0), png.GetPixel(40, png.Height - 40));   // the first area, lower left

            // Of the two points given, only one reaches this layer, keeping its height 120 as z.
            var punto = Su("CD-MAPTILES-POINTS").Single();
            Assert.Equal(500495.17, P(punto).x, 1);
            Assert.Equal(5000502.46, P(punto).y, 1);
            Assert.Equal(120, P(punto).z);
        }

        [Fact]
        public void Start_WithoutTheMapTilesFolder_SaysItIsNotInstalled()
        {
            // The folder is renamed away and restored in finally even if a check fails, so later
            // tests find it.
            Directory.Move(MapTiles, MapTiles + ".via");
            try
            {
                // The form is closed with no choice made.
                string o = Esegui(null, "melmero.dll melmero.Program.Start\n\n", null, ("MapTilesForm", (Action<Form>)(f => f.Close())));
                Assert.Contains("Software \"MapTiles\" non installato!", o);
            }
            finally { Directory.Move(MapTiles + ".via", MapTiles); }
            // Nothing may be drawn when the software is missing.
            Assert.Empty(CADDrawing.Entita);
        }
    }
}
