/*
 * Imports shapefiles built by ogr2ogr from WKT text, first through the interactive
 * Start_SHP_Import command and then through SilentImportSHP onto named layers, and checks the
 * drawn vertices, hole outlines, hatch and the attribute data attached to each entity. Dispose
 * clears images after each test.
 */
using System.IO;
using System.Linq;
using Quatania.CADInterfaceMgd;
using Xunit;
using static Tests.Import.Lavoro;

namespace Tests.Import
{
    [Collection("CADHost")]
    public class ImportShpTests : System.IDisposable
    {
        public void Dispose() { TogliImmagini(); }

        /// <summary>A shapefile made by ogr2ogr from WKT lines "WKT,attributes".</summary>
        public static string Shape(string nome, string csv)
        {
            File.WriteAllText(Temp(nome + ".csv"), csv);
            // ogr2ogr reads the WKT column as geometry, drops it from the attributes and detects
            // number types, so quota becomes a real field.
            ImportManagerTests.Sh($"ogr2ogr -q -overwrite -oo AUTODETECT_TYPE=YES -oo KEEP_GEOM_COLUMNS=NO '{Temp(nome + ".shp")}' '{Temp(nome + ".csv")}'");
            return Temp(nome + ".shp");
        }

        [Fact]
        public void StartShpImport_PolygonsWithHoles_SilentImport_PointsAndLines_WithTheirTables()
        {
            // A 40x40 square with a 10x10 hole.
            string aree = Shape("aree", "WKT,uso\n\"POLYGON ((0 0,0 40,40 40,40 0,0 0),(10 10,20 10,20 20,10 20,10 10))\",Prato\n");
            // The dialog is answered with the shapefile's path.
            string o = Esegui(null, "melmero.dll melmero.Program.Start_SHP_Import\nLIST\n", null, ("DialogForm", aree));
            var bordo = Su("aree").Single(e => e.Tipo == "LWPOLYLINE");
            // Only the x,y of each vertex is compared; the outer ring repeats its first point 0,0
            // at the end.
            Assert.Equal(new[] { 0.0, 0, 0, 40, 40, 40, 40, 0, 0, 0 }, Vertici(bordo).SelectMany(v => v.Take(2)));
            // Holes go on a layer named after the shapefile with _HOLES appended.
            Assert.Equal(new[] { 10.0, 10, 20, 10, 20, 20, 10, 20, 10, 10 }, Vertici(Su("aree_HOLES").Single()).SelectMany(v => v.Take(2)));
            // The attribute value is the last entry of the CD_SHP_DATA xdata.
            Assert.Equal("Prato", bordo.XData["CD_SHP_DATA"].Cast<CADDatoArrayMgd.CADDato>().Select(d => d.Valore).Last());
            Assert.Single(Su("aree").Where(e => e.Tipo == "HATCH"));
            Assert.True(File.Exists(Path.Combine(Tests.Melmero.Sessione.Cartella, "GenericDataTables", "aree.xgdt")));

            string punti = Shape("punti", "WKT,nome,quota\nPOINT (1 2),Pozzo,101.5\nPOINT (3 4),Croce,120.25\n");
            string linee = Shape("linee", "WKT,nome\n\"LINESTRING (0 0,10 5,20 0)\",Fosso\n");
            // The host is started again before the direct calls, which use no command script.
            CADHost.Host.Avvia();
            melmero.Program.SilentImportSHP(punti, "POZZI");
            melmero.Program.SilentImportSHP(linee, "FOSSI");
            Assert.Equal(new[] { "1,2", "3,4" }, Su("POZZI").Select(e => $"{P(e).x},{P(e).y}"));
            // Only the two values are picked out, so other entries do not matter; 120.25 must come
            // back as a double.
            Assert.Equal(new object[] { "Croce", 120.25 }, Su("POZZI")[1].XData["CD_SHP_DATA"].Cast<CADDatoArrayMgd.CADDato>().Select(d => d.Valore).Where(v => Equals(v, "Croce") || Equals(v, 120.25)));
            Assert.Equal(new[] { 0.0, 0, 10, 5, 20, 0 }, Vertici(Su("FOSSI").Single()).SelectMany(v => v.Take(2)));

            // A polygon of two parts: both drawn.
            melmero.Program.SilentImportSHP(Shape("campi", "WKT,uso\n\"MULTIPOLYGON (((0 0,0 10,10 10,0 0)),((20 0,20 10,30 10,20 0)))\",Campi\n"), "CAMPI");
            // The first x of each polyline, 0 and 20, shows one polyline per part.
            Assert.Equal(new[] { 0.0, 20 }, Su("CAMPI").Where(e => e.Tipo == "LWPOLYLINE").Select(e => Vertici(e)[0][0]));
        }
    }
}
