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
            File.WriteAllText(Temp("dem.asc"), "ncols 3\nnrows 2\nxllcorner 1000\nyllcorner 2000\ncellsize 10\nNODATA_value -9999\n1 2 3\n4 -9999 6\n");
            ImportManagerTests.Sh($"gdal_translate -q -ot Float32 -a_srs EPSG:32632 '{Temp("dem.asc")}' '{Temp("dem.tif")}'");

            string o = Esegui(null, "melmero.dll melmero.Program.Start3\nLIST\n", null,
                ("CDImportForm", Sorgente("rb_file")), ("DialogForm", Temp("dem.asc")));
            var punti = Su("CD-IMPORT-POINTS");
            Assert.Equal(new[] { "1005,2015,1", "1005,2005,4", "1015,2015,2", "1025,2015,3", "1025,2005,6" },
                punti.Select(e => $"{P(e).x},{P(e).y},{P(e).z}"));
            Assert.All(punti, e => Assert.Equal("POINT", e.Tipo));

            Esegui(null, "melmero.dll melmero.Program.ImportDEM\n", null, ("DialogForm", Temp("dem.tif")));
            Assert.Equal(new[] { "1005,2015,1", "1005,2005,4", "1015,2015,2", "1025,2015,3", "1025,2005,6" },
                Su("CD-IMPORT-POINTS").Select(e => $"{P(e).x},{P(e).y},{P(e).z}"));
        }
    }
}
