/*
 * Checks that a DEM grid becomes one point per cell with data, whether imported from a file
 * through Start3 or through ImportDEM from a GeoTIFF made of the same grid. It also checks that
 * colours in import.bin reach the points. A grid in geographic degrees must arrive in the system
 * chosen in SysCoordForm.
 */
using System.IO;
using System.Linq;
using Quatania.CADInterfaceMgd;
using Xunit;
using static Tests.Import.Lavoro;

namespace Tests.Import
{
    [Collection("CADHost")]
    public class ImportFileTests : System.IDisposable
    {
        public void Dispose() { TogliImmagini(); }

        [Fact]
        public void Start3File_AscAndImportDEM_Tif_BecomePointsOfTheGrid()
        {
            // Cell centres are 1005, 1015 and 1025 across, at y 2015 for the first row and 2005
            // for the second; the -9999 cell is NODATA.
            File.WriteAllText(Temp("dem.asc"), "ncols 3\nnrows 2\nxllcorner 1000\nyllcorner 2000\ncellsize 10\nNODATA_value -9999\n1 2 3\n4 -9999 6\n");
            ImportManagerTests.Sh($"gdal_translate -q -ot Float32 -a_srs EPSG:32632 '{Temp("dem.asc")}' '{Temp("dem.tif")}'");

            string o = Esegui(null, "melmero.dll melmero.Program.Start3\nLIST\n", null,
                ("CDImportForm", Sorgente("rb_file")), ("DialogForm", Temp("dem.asc")));
            var punti = Su("CD-IMPORT-POINTS");
            // Points come column by column, top row first, and the NODATA cell at 1015,2005 gives
            // none, so five of the six remain.
            Assert.Equal(new[] { "1005,2015,1", "1005,2005,4", "1015,2015,2", "1025,2015,3", "1025,2005,6" },
                punti.Select(e => $"{P(e).x},{P(e).y},{P(e).z}"));
            Assert.All(punti, e => Assert.Equal("POINT", e.Tipo));

            // The GeoTIFF must give the same five points in the same order.
            Esegui(null, "melmero.dll melmero.Program.ImportDEM\n", null, ("DialogForm", Temp("dem.tif")));
            Assert.Equal(new[] { "1005,2015,1", "1005,2005,4", "1015,2015,2", "1025,2015,3", "1025,2005,6" },
                Su("CD-IMPORT-POINTS").Select(e => $"{P(e).x},{P(e).y},{P(e).z}"));

            // import.bin with a pure red point and a white one (white: no colour of its own).
            Directory.CreateDirectory(Temp("colori/SavedData"));
            using (var w = new BinaryWriter(File.Create(Temp("colori/SavedData/import.bin"))))
            {
                w.Write(1); w.Write(2); w.Write(-9999.0);
                // Each record is three doubles followed by red, green and blue bytes: 255,0,0,
                // then 255,255,255.
                foreach (byte g in new byte[] { 0, 255 }) { w.Write(1.0); w.Write(2.0); w.Write(3.0); w.Write(new byte[] { 255, g, g }); }
            }
            CADDrawing.Nuovo();
            Passo("LoadAndDrawPoints", Temp("colori"), null);
            var colorati = Su("CD-IMPORT-POINTS");
            // Codes 10201 to 10203 hold the red point's components.
            Assert.Equal(new object[] { 255, 0, 0 }, new[] { 10201, 10202, 10203 }.Select(c => colorati[0].Valore(c)));
            Assert.Null(colorati[1].Valore(10201));
        }
    

        [Fact]
        public void Start3File_GeographicGrid_PointsArriveInTheSystemChosenInSysCoordForm()
        {
            // Two cells centred at longitude 9 and 9.001 and latitude 45, which the .prj gives as
            // WGS 84 degrees.
            File.WriteAllText(Temp("geo.asc"), "ncols 2\nnrows 1\nxllcenter 9\nyllcenter 45\ncellsize 0.001\n100 200\n");
            File.WriteAllText(Temp("geo.prj"), "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]");
            var scegli = NativeCallbacks.Scegli;
            NativeCallbacks.Scegli = (titolo, voci) => System.Array.IndexOf(voci, "WGS84, UTM, Fuso 32 Nord");
            try
            {
                Esegui(null, "melmero.dll melmero.Program.Start3\n", null, ("CDImportForm", Sorgente("rb_file")), ("DialogForm", Temp("geo.asc")),
                    ("SysCoordForm", (System.Action<System.Windows.Forms.Form>)(f =>
                    {
                        Tests.Melmero.Sessione.F<System.Windows.Forms.Button>(f, "buttonSys").PerformClick();
                        Tests.Melmero.Sessione.F<System.Windows.Forms.Button>(f, "buttonOK").PerformClick();
                    })));
            }
            finally { NativeCallbacks.Scegli = scegli; }
            var punti = Su("CD-IMPORT-POINTS");
            Assert.Equal(2, punti.Count);
            // Longitude 9 is the central meridian of zone 32, so the first easting is exactly
            // 500000; 0.001 degree further east at latitude 45 adds about 78.8 m.
            Assert.Equal(500000, P(punti[0]).x, 3);
            Assert.Equal(4982950.4, P(punti[0]).y, 0);
            Assert.Equal(500078.8, P(punti[1]).x, 0);
            Assert.Equal(new[] { 100.0, 200 }, punti.Select(e => P(e).z));
        }
    }
}
