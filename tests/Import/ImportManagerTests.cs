/*
 * Runs the import executable as a child process, typing its console answers on standard input and
 * collecting its output, then checks the files it leaves in SavedData: the lines of interop.set,
 * the binary point records of import.bin, a line list or a shapefile. Inputs are made for each
 * test, ASCII grids as plain text and the rest with the GDAL command-line tools through Sh. Every
 * run overwrites the same SavedData files, so each test reads them straight after its own run, and
 * the collection attribute keeps these tests from running beside other members of that collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Tests.Ogc;
using Xunit;

namespace Tests.Import
{
    /// <summary>
    /// The rules of bin/CdSpatial/cdimportmanager.exe that melmero's imports rest on, run as the
    /// program it is (answers typed on its console). In the MapServer collection, so that no two
    /// runs share SavedData at once.
    /// </summary>
    [Collection("MapServer")]
    public class ImportManagerTests
    {
        /// <summary>
        /// The fixture supplies the working folder (Dir) and the WFS address used as console
        /// answers; its lifetime is set by the collection, not by this class.
        /// </summary>
        readonly MapServerFixture _ms;
        public ImportManagerTests(MapServerFixture ms) { _ms = ms; }

        /// <summary>CdSpatial under the install path (tests/bin, where the host sits).</summary>
        public static string CdSpatial => Path.Combine(Path.GetDirectoryName(new Uri(typeof(ImportManagerTests).Assembly.CodeBase).LocalPath), "CdSpatial");
        /// <summary>
        /// Every output of the executable is read from fixed names in SavedData under CdSpatial,
        /// not from paths the program reports.
        /// </summary>
        static string Saved(string name) => Path.Combine(CdSpatial, "SavedData", name);

        /// <summary>
        /// Returns the exit code and all standard output; answers must cover every prompt, because
        /// input is closed after writing and a later prompt reads end of input.
        /// </summary>
        public static (int code, string output) Run(string answers, params string[] args)
        {
            // Each argument is wrapped in double quotes so a path with spaces stays one argument.
            var pi = new ProcessStartInfo(Path.Combine(CdSpatial, "cdimportmanager.exe"), string.Join(" ", args.Select(a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (var p = Process.Start(pi))
            {
                p.StandardInput.Write(answers);
                // Closing the input stream tells the program there are no more answers.
                p.StandardInput.Close();
                // Output is read to the end before waiting, since waiting first could block once
                // the child fills the output pipe.
                string output = p.StandardOutput.ReadToEnd();
                // The 60-second bound makes a hung child fail the test with this message instead
                // of stalling the run.
                Assert.True(p.WaitForExit(60000), "cdimportmanager did not end");
                return (p.ExitCode, output);
            }
        }

        public static void Sh(string command)
        {
            // Double quotes in the command are backslash-escaped so the whole command reaches sh
            // -c as one argument; callers quote paths with single quotes for this reason.
            using (var p = Process.Start(new ProcessStartInfo("sh", "-c \"" + command.Replace("\"", "\\\"") + "\"") { UseShellExecute = false }))
            {
                p.WaitForExit();
                // A failing tool stops the test here, before later checks read a file that was
                // never made.
                Assert.Equal(0, p.ExitCode);
            }
        }

        /// <summary>
        /// Reads import.bin: column and row counts (Int32 each) and the no-data value (double),
        /// then cols*rows records of three doubles x, y, value, each followed by three skipped
        /// bytes; a 2x2 grid is 4+4+8+4*(24+3) = 124 bytes.
        /// </summary>
        static double[][] ImportBin(out int cols, out int rows, out double noData)
        {
            using (var br = new BinaryReader(File.OpenRead(Saved("import.bin"))))
            {
                cols = br.ReadInt32(); rows = br.ReadInt32(); noData = br.ReadDouble();
                var recs = new double[cols * rows][];
                for (int k = 0; k < recs.Length; k++)
                {
                    recs[k] = new[] { br.ReadDouble(), br.ReadDouble(), br.ReadDouble() };
                    br.ReadBytes(3);
                }
                // Position must equal length, so trailing bytes or another record size fail the
                // test.
                Assert.Equal(br.BaseStream.Length, br.BaseStream.Position);
                return recs;
            }
        }

        /// <summary>
        /// One 2x2 grid read three ways: corner-anchored ASCII, centre-anchored ASCII with a .prj,
        /// and a tiled GeoTIFF marked as point pixels.
        /// </summary>
        [Fact]
        public void GridCornerCentreAndGeoTiffPointGiveTheSameCellCentres()
        {
            string dir = Path.Combine(_ms.Dir, "grid");
            Directory.CreateDirectory(dir);
            // Lower-left corner 100,200 with cell size 10 puts centres at x 105 and 115 and y 205
            // and 215; the first text row is the upper row, y 215.
            File.WriteAllText(Path.Combine(dir, "c.asc"), "ncols 2\nnrows 2\nxllcorner 100\nyllcorner 200\ncellsize 10\nNODATA_value -1\n1 2\n-1 4\n");
            // Upper-case keywords and no NODATA line: the expected no-data is then -9999, and the
            // -1 cell stays an ordinary value.
            File.WriteAllText(Path.Combine(dir, "m.asc"), "NCOLS 2\nNROWS 2\nXLLCENTER 105\nYLLCENTER 205\nCELLSIZE 10\n1 2\n-1 4\n");
            // With this geographic .prj, the second line of interop.set expected for m.asc is "1",
            // against "0" for the other two inputs.
            File.WriteAllText(Path.Combine(dir, "m.prj"), "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]");
            // gdal_translate turns c.asc into a projected Int16 GeoTIFF with no-data -1 and
            // 16-pixel tiles, larger than the whole grid.
            Sh($"gdal_translate -q -ot Int16 -a_nodata -1 -mo AREA_OR_POINT=Point -co TILED=YES -co BLOCKXSIZE=16 -co BLOCKYSIZE=16 -a_srs EPSG:32632 '{dir}/c.asc' '{dir}/p.tif'");

            // Records run column by column from the top: x 105 (215 → 1, 205 → -1), then x 115
            // (215 → 2, 205 → 4).
            var expected = new[] { new[] { 105d, 215, 1 }, new[] { 105d, 205, -1 }, new[] { 115d, 215, 2 }, new[] { 115d, 205, 4 } };
            foreach (var (file, geo, noData) in new[] { ("c.asc", "0", -1d), ("m.asc", "1", -9999d), ("p.tif", "0", -1d) })
            {
                // No answers are typed: the file path as the only argument is enough for the
                // import.
                Assert.Equal(0, Run("", Path.Combine(dir, file)).code);
                Assert.Equal(new[] { "POINTS", geo }, File.ReadAllLines(Saved("interop.set")));
                var recs = ImportBin(out int cols, out int rows, out double nd);
                Assert.Equal((2, 2, noData), (cols, rows, nd));
                Assert.Equal(expected, recs);
            }
        }

        /// <summary>
        /// The DEM has heights 0, 10 and 20 in columns centred at x 5, 15 and 25, over y 0 to 20.
        /// </summary>
        [Fact]
        public void CalcDemSplitsSegmentsAtTheCellSizeAndLeavesOutPointsOffTheGrid()
        {
            string dir = Path.Combine(_ms.Dir, "calcdem");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "dem.asc"), "ncols 3\nnrows 2\nxllcorner 0\nyllcorner 0\ncellsize 10\n0 10 20\n0 10 20\n");
            File.WriteAllText(Path.Combine(dir, "l.csv"), "WKT,id\n\"LINESTRING (5 5,25 5)\",1\n\"LINESTRING (15 5,15 105)\",2\n");
            Directory.CreateDirectory(Path.Combine(CdSpatial, "DataSupport"));
            // -CALCDEM reads its lines from DataSupport/cdlines.shp, so they are written there;
            // the folder is created first for ogr2ogr.
            Sh($"ogr2ogr -q -overwrite -oo KEEP_GEOM_COLUMNS=NO '{CdSpatial}/DataSupport/cdlines.shp' '{dir}/l.csv'");

            Assert.Equal(0, Run("", "-CALCDEM", Path.Combine(dir, "dem.asc")).code);
            Assert.Equal(new[] { "CALCDEM" }, File.ReadAllLines(Saved("interop.set")));
            Assert.Equal(new[] { "5;5;0", "15;5;10", "25;5;20", "newpoly", "15;5;10", "15;15;10", "newpoly" },
                File.ReadAllLines(Path.Combine(CdSpatial, "DataSupport", "cdlines3D.txt")));
        }

        [Fact]
        public void WfsBoxKeepsTheFeaturesInItWithTheirAttributes()
        {
            // Answers in order: service address, layer name, then the box as minx,miny,maxx,maxy.
            Assert.Equal(0, Run(_ms.WfsUrl + "\npunti\n500100,5000100,500600,5000700\n", "-wfs_service").code);
            Assert.Equal(new[] { "FEATURE", "0", "255", "255", "255", "punti" }, File.ReadAllLines(Saved("interop.set")));
            var features = NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Saved("wfs_import.shp"));
            // The layer's third feature at 500800,5000300 lies east of the box edge at 500600 and
            // is left out.
            Assert.Equal(new[] { "POINT (500200 5000200)", "POINT (500500 5000600)" }, features.Select(f => f.Geometry.AsText()));
            // Attributes keep their types: quota comes back as a double, not text.
            Assert.Equal(new object[] { "Croce", 120.25 }, new[] { features[1].Attributes["nome"], features[1].Attributes["quota"] });
        }

        [Fact]
        public void AWrongAnswerWritesNothing()
        {
            // interop.set is deleted first, so its absence afterwards shows the refused run wrote
            // nothing.
            File.Delete(Saved("interop.set"));
            // 9 is typed where the layer is asked for; the program refuses it with exit code 1.
            var (code, output) = Run(_ms.WfsUrl + "\n9\n", "-wfs_service");
            Assert.Equal(1, code);
            Assert.Contains("scelta non valida: 9", output);
            Assert.False(File.Exists(Saved("interop.set")));
        }
    }
}
