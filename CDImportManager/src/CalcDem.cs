using System;
using System.Collections.Generic;
using System.IO;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;

namespace CDImportManager
{
    /// <summary>
    /// CALCDEM: the 2D lines melmero saved in DataSupport\cdlines.shp, draped on the raster.
    /// Each segment is split at the raster's cell size and every point takes the elevation
    /// interpolated at it; the points go to cdlines3D.txt as "x;y;z" lines, each polyline closed
    /// by a "newpoly" line. Points off the raster or on noData cells are left out.
    /// </summary>
    public static class CalcDem
    {
        public static void Run(string raster, string linesShp, string outFile)
        {
            Raster dem = Raster.Open(raster);
            if (!File.Exists(linesShp))
                throw new FileNotFoundException("file non trovato: " + linesShp, linesShp);
            double step = Math.Min(Math.Sqrt(dem.XCol * dem.XCol + dem.YCol * dem.YCol), Math.Sqrt(dem.XRow * dem.XRow + dem.YRow * dem.YRow));

            List<LineString> lines = new List<LineString>();
            foreach (Geometry g in Shapefile.ReadAllGeometries(linesShp))
            {
                for (int n = 0; n < g.NumGeometries; n++)
                {
                    LineString ls = g.GetGeometryN(n) as LineString;
                    if (ls != null && ls.NumPoints > 1)
                        lines.Add(ls);
                }
            }

            using (StreamWriter sw = new StreamWriter(outFile))
            {
                foreach (LineString ls in lines)
                {
                    Coordinate[] c = ls.Coordinates;
                    for (int k = 0; k < c.Length; k++)
                    {
                        Write(sw, dem, c[k].X, c[k].Y);
                        if (k + 1 == c.Length)
                            break;
                        double len = c[k].Distance(c[k + 1]);
                        int parts = (int)Math.Ceiling(len / step);
                        for (int p = 1; p < parts; p++)
                        {
                            double f = (double)p / parts;
                            Write(sw, dem, c[k].X + (c[k + 1].X - c[k].X) * f, c[k].Y + (c[k + 1].Y - c[k].Y) * f);
                        }
                    }
                    sw.WriteLine("newpoly");
                }
            }
        }

        static void Write(StreamWriter sw, Raster dem, double x, double y)
        {
            double z = dem.Sample(x, y);
            if (!double.IsNaN(z))
                sw.WriteLine(x.ToString("R") + ";" + y.ToString("R") + ";" + z.ToString("R"));
        }
    }
}
