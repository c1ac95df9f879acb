using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Tests.Ogc;
using Xunit;
using static Tests.Import.Lavoro;

namespace Tests.Import
{
    /// <summary>Start3 with WMS, WFS and WCS against the MapServer of tests/Ogc.</summary>
    [Collection("CADHost")]
    public class ImportServiceTests : IClassFixture<MapServerFixture>, System.IDisposable
    {
        readonly MapServerFixture _ms;
        public ImportServiceTests(MapServerFixture ms) { _ms = ms; }

        public void Dispose() { TogliImmagini(); }

        [Fact]
        public void Start3Wms_InsertsTheMapAndItsLegendAtTheirPlace()
        {
            // Cross-thread calls checked: the images' task has the wait bar closed on the bar's own
            // thread; a bar left open is closed after a while, and the error then shown fails the run.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                Esegui(null, "OPEN " + Disegno() + "\nmelmero.dll melmero.Program.Start3\nLIST\n", _ms.WmsUrl + "\nlinee\n\n100,100\n",
                    ("CDImportForm", Sorgente("rb_WMS")), ("FormWait", (Action<Form>)(f =>
                    {
                        var t = new Timer { Interval = 15000 };
                        t.Tick += (s, e) => { t.Dispose(); f.Close(); };
                        f.FormClosed += (s, e) => t.Dispose();
                        t.Start();
                    })));
            }
            finally { Control.CheckForIllegalCrossThreadCalls = false; }
            var img = CADDrawing.Entita.Where(e => e.Tipo == "IMAGE").ToList();
            Assert.Equal(2, img.Count);
            Assert.Equal(Temp("linee.png"), img[0].Valore(1));
            Assert.Equal(new[] { "500100,5000100", "500900,5000100", "500100,5000900" }, new[] { 10, 11, 12 }.Select(c => $"{P(img[0], c).x},{P(img[0], c).y}"));
            Assert.Equal("Wms_Legend", img[1].Layer);
            Assert.Equal(Temp("linee_wms_legend.png"), img[1].Valore(1));
            Assert.Equal("500900,5000100,200", $"{P(img[1]).x},{P(img[1]).y},{P(img[1], 11).x - P(img[1]).x}");   // beside the map, a quarter of its height wide

            // An image whose corner line has no separator: the error ends the images, and the wait bar closes.
            File.WriteAllText(Temp("rotta.png"), "");
            File.WriteAllText(Temp("rotta.txt"), "500100\n");
            bool chiusa = false;
            object errore = Passo("LoadImages", CdSpatial, new object[] { (Action)(() => chiusa = true) },
                ("images", new List<string> { "rotta.png" }), ("imageFolder", Path.GetDirectoryName(Temp("x"))));
            Assert.IsType<IndexOutOfRangeException>(errore);
            Assert.True(chiusa);
        }

        [Fact]
        public void Start3Wfs_DrawsTheFeaturesOnTheirLayerWithTheirDataTables()
        {
            string o = Esegui(null, "OPEN " + Disegno() + "\nmelmero.dll melmero.Program.Start3\nLIST\n", _ms.WfsUrl + "\npunti\n\n",
                ("CDImportForm", Sorgente("rb_WFS")));
            var punti = Su("punti");
            Assert.Equal(new[] { "500200,5000200", "500500,5000600", "500800,5000300" }, punti.Select(e => $"{P(e).x},{P(e).y}"));
            Assert.Contains("XDATA CD_SHP_DATA 1000 Croce", o);
            Assert.All(punti, e => Assert.Equal("punti", e.XData["CD_DATA_TABLE"][1].GetStringa()));
            Assert.True(File.Exists(Path.Combine(Tests.Melmero.Sessione.Cartella, "GenericDataTables", "punti.xgdt")));
        }

        [Fact]
        public void Start3Wcs_TheCoverageBecomesPoints()
        {
            Esegui(null, "melmero.dll melmero.Program.Start3\n", _ms.WcsUrl + "\ndem\n\n5,5\n", ("CDImportForm", Sorgente("rb_WCS")));
            var punti = Su("CD-IMPORT-POINTS");
            Assert.Equal(25, punti.Count);
            Assert.Equal(new[] { 110.0, 110, 110, 110, 110 }, punti.Where((e, i) => i % 6 == 0).Select(e => P(e).z));
            Assert.InRange(P(punti[0]).x, 500099, 500101);
            Assert.InRange(P(punti[0]).y, 5000899, 5000901);
            Assert.Contains("[256,257]", Lavoro.Console);   // the default size: the box's shape on the ground (about 1 km square)
        }

        static string Disegno()
        {
            File.WriteAllText(Temp("disegno.txt"), "");
            return Temp("disegno.txt");
        }
    }
}
