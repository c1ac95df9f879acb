/*
 * Runs the CalcDEM command on lines laid over an ASCII grid and checks the 3D polylines it draws.
 * It then runs the command's drawing step alone on a cdlines3D.txt file.
 */
using System.IO;
using System.Linq;
using Xunit;
using static Tests.Import.Lavoro;

namespace Tests.Import
{
    [Collection("CADHost")]
    public class CalcDemTests
    {
        [Fact]
        public void CalcDEM_LinesAndADem_Give3DPolylinesOnTheTerrainLayer()
        {
            // Cell centres fall at x 5, 15 and 25 with heights 0, 10 and 20. Each line is expected
            // to gain a vertex at every centre it crosses, taking that centre's height.
            File.WriteAllText(Temp("terreno.asc"), "ncols 3\nnrows 2\nxllcorner 0\nyllcorner 0\ncellsize 10\n0 10 20\n0 10 20\n");
            string disegno = "ENTITY 1 POLYLINE\n  8 0\n  10 [5,5,0 25,5,0]\nENTITY 2 LINE\n  8 0\n  10 15,5,0\n  11 15,15,0\nENTITY 3 LWPOLYLINE\n  8 0\n  10 [5,15,0 25,15,0]\n";
            // Selects the three entities by handle, then lists the drawing; the single file dialog
            // is given the grid.
            string o = Esegui(disegno, "melmero.dll melmero.Program.CalcDEM\n1 2 3\nLIST\n", null, ("DialogForm", Temp("terreno.asc")));
            var poli = Su("CD-PS-TERRENO");
            Assert.All(poli, e => Assert.Equal("POLYLINE", e.Tipo));
            Assert.Equal(new[] { "5,5,0 15,5,10 25,5,20", "15,5,10 15,15,10", "5,15,0 15,15,10 25,15,20" },
                poli.Select(e => string.Join(" ", Vertici(e).Select(v => string.Join(",", v)))));

            // A cdlines3D.txt whose last line is a point: that point ends the last polyline.
            Directory.CreateDirectory(Temp("dem3d/DataSupport"));
            // newpoly splits the file into two polylines of two points each.
            File.WriteAllText(Temp("dem3d/DataSupport/cdlines3D.txt"), "0;0;1\n10;0;2\nnewpoly\n0;5;3\n10;5;4\n");
            Quatania.CADInterfaceMgd.CADDrawing.Nuovo();
            Passo("Draw_CALCDEM_3Dpoly", Temp("dem3d"), null);
            Assert.Equal(new[] { "0,0,1 10,0,2", "0,5,3 10,5,4" },
                Su("CD-PS-TERRENO").Select(e => string.Join(" ", Vertici(e).Select(v => string.Join(",", v)))));
        }
    }
}
