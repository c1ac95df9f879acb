/*
 * Exports points, polylines with arcs and a polygon to shapefiles through the SHP export dialog,
 * then reads them back with NetTopologySuite. It checks their coordinates, the arcs broken into
 * chords, the area, and the attributes taken from each entity's XDATA.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Tests.Import.Lavoro;
using static Tests.Melmero.Sessione;

namespace Tests.Import
{
    [Collection("CADHost")]
    public class ExportShpTests
    {
        /// <summary>
        /// XDATA under CD_SHP_DATA, given as field name and type pairs: Nome is a String holding
        /// nome, and Civico is an Int32 holding the handle as a 1071 value. The exported attributes
        /// come from these fields.
        /// </summary>
        static string Dati(string h, string nome) =>
            "  XDATA CD_SHP_DATA 1001 CD_SHP_DATA\n  XDATA CD_SHP_DATA 1000 Nome\n  XDATA CD_SHP_DATA 1000 String\n  XDATA CD_SHP_DATA 1000 " + nome + "\n" +
            "  XDATA CD_SHP_DATA 1000 Civico\n  XDATA CD_SHP_DATA 1000 Int32\n  XDATA CD_SHP_DATA 1071 " + h + "\n";

        /// <summary>
        /// Each entity is followed by a #handle placeholder that Esporta swaps for its XDATA.
        /// Entity 4 is a quarter arc of radius 10, entity 5 a closed 20 by 20 square (70 1), and
        /// entity 6 a polyline whose bulge of 1 on its second segment makes a half circle.
        /// </summary>
        const string Disegno =
            "ENTITY 1 POINT\n  10 1,2,0\n" + "#1\n" +
            "ENTITY 2 POINT\n  10 3,4,0\n" + "#2\n" +
            "ENTITY 3 LWPOLYLINE\n  10 [0,0,0 10,0,0 10,10,0]\n" + "#3\n" +
            "ENTITY 4 ARC\n  10 0,0,0\n  40 10.0\n  50 0.0\n  51 1.5707963267948966\n" + "#4\n" +
            "ENTITY 5 LWPOLYLINE\n  70 1\n  10 [0,0,0 20,0,0 20,20,0 0,20,0]\n" + "#5\n" +
            "ENTITY 6 LWPOLYLINE\n  10 [0,0,0 10,0,0 20,0,0]\n  42 [0 1 0]\n" + "#6\n";

        static string Esporta(string tipo, string handles)
        {
            string shp = Temp("esportati_" + tipo + ".shp");
            string d = Disegno;
            foreach (string h in new[] { "1", "2", "3", "4", "5", "6" }) d = d.Replace("#" + h + "\n", Dati(h, "E" + h));
            // The handles are typed, then an empty line ends the selection. The dialog gets the
            // shape type, an arc step of 5 and the output file.
            Esegui(d, "melmero.dll melmero.Program.Start_SHP_Export\n" + handles + "\n\n", null, ("SHP_Export_Form", (System.Action<Form>)(f =>
            {
                F<RadioButton>(f, tipo).Checked = true;
                F<TextBox>(f, "tb_passo").Text = "5";
                F<TextBox>(f, "tb_file").Text = shp;
                F<Button>(f, "b_ok").PerformClick();
            })));
            return shp;
        }

        [Fact]
        public void StartShpExport_PointsPolylinesWithArcsAndPolygons_ReadBackWithTheirAttributes()
        {
            var punti = NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Esporta("rb_punti", "1 2"));
            Assert.Equal(new[] { 1.0, 2, 3, 4 }, punti.SelectMany(f => new[] { f.Geometry.Coordinate.X, f.Geometry.Coordinate.Y }));
            Assert.Equal(new object[] { "E2", 2 }, new[] { punti[1].Attributes["Nome"], punti[1].Attributes["Civico"] });

            var linee = NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Esporta("rb_polilinee", "3 4 5 6"));
            Assert.Equal(new[] { 0.0, 0, 10, 0, 10, 10 }, linee[0].Geometry.Coordinates.SelectMany(c => new[] { c.X, c.Y }));
            var arco = linee[1].Geometry.Coordinates;
            // Both arcs are about 15.7 long (10·π/2 and 5·π), and 5 points on each fit 4 chords at
            // the step of 5.
            Assert.Equal(5, arco.Length);
            Assert.All(arco, c => Assert.Equal(10, System.Math.Sqrt(c.X * c.X + c.Y * c.Y), 6));
            Assert.Equal("E4", linee[1].Attributes["Nome"]);
            // The closed square comes out with its first vertex repeated at the end.
            Assert.Equal(new[] { 0.0, 0, 20, 0, 20, 20, 0, 20, 0, 0 }, linee[2].Geometry.Coordinates.SelectMany(c => new[] { c.X, c.Y }));
            var mezzo = linee[3].Geometry.Coordinates;   // 0,0 then the half circle from 10,0 to 20,0 in chords of the arc step
            Assert.Equal(6, mezzo.Length);
            Assert.All(mezzo.Skip(1), c => Assert.Equal(5, System.Math.Sqrt((c.X - 15) * (c.X - 15) + c.Y * c.Y), 6));

            var aree = NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Esporta("rb_poligoni", "5"));
            // As a polygon the square gives area 400 and keeps Civico 5 from its handle.
            Assert.Equal(400, aree.Single().Geometry.Area, 6);
            Assert.Equal(5, aree.Single().Attributes["Civico"]);
        }
    }
}
