/*
 * Loads an elevation grid from an ESRI ASCII grid or a GeoTIFF, then either writes all its cells
 * to a binary file or samples it at a point. Open picks ReadAsc or ReadTiff by extension. Both
 * readers fill the size, Z, NoData, the six affine terms and IsGeographic, and both shift a corner
 * origin by half a cell so that the terms describe cell centres. X and Y turn a cell index into
 * map coordinates for WriteImportBin, and Sample inverts the same transform. PrjIsGeographic also
 * serves the shapefile import.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using BitMiracle.LibTiff.Classic;

namespace CDImportManager
{
    /// <summary>
    /// An elevation grid: Z[row, col] with row 0 at the top, the cell centres placed by an affine
    /// transform (x = X0 + col * XCol + row * XRow, y = Y0 + col * YCol + row * YRow).
    /// Read from an ESRI ASCII grid (.asc, .dem) or a GeoTIFF (.tif, .tiff).
    /// </summary>
    public class Raster
    {
        /// <summary>
        /// Cols and Rows are the grid size; Z is indexed [row, col] and has exactly Rows by Cols
        /// cells.
        /// </summary>
        public int Cols, Rows;
        public double[,] Z;
        /// <summary>
        /// Stays -9999 unless the ASCII header or the GDAL_NODATA tag sets it; GeoTIFF cells read
        /// as NaN are stored as this value too.
        /// </summary>
        public double NoData = -9999;
        /// <summary>
        /// The centre of cell (col, row) is (X0 + col*XCol + row*XRow, Y0 + col*YCol + row*YRow);
        /// the readers here leave XRow and YCol at 0 unless a ModelTransformation sets them.
        /// </summary>
        public double X0, XCol, XRow, Y0, YCol, YRow;
        public bool IsGeographic;

        /// <summary>
        /// Missing files throw FileNotFoundException; the extension is compared case-insensitively,
        /// and any other extension throws NotSupportedException.
        /// </summary>
        public static Raster Open(string file)
        {
            if (!File.Exists(file))
                throw new FileNotFoundException("file non trovato: " + file, file);
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".tif" || ext == ".tiff")
                return ReadTiff(file);
            if (ext == ".asc" || ext == ".dem")
                return ReadAsc(file);
            throw new NotSupportedException("formato non supportato: " + ext);
        }

        public double X(int col, int row) { return X0 + col * XCol + row * XRow; }
        public double Y(int col, int row) { return Y0 + col * YCol + row * YRow; }

        /// <summary>
        /// import.bin: Int32 cols, Int32 rows, double noData, then for each column each row
        /// x, y, z as doubles and R, G, B as bytes (255, 255, 255: no colour).
        /// </summary>
        public void WriteImportBin(string fileName)
        {
            // The header takes 16 bytes (two Int32 values and a double) and each cell record 27
            // bytes (three doubles and three bytes). Cells are written column by column, so cell
            // (col i, row j) starts at byte 16 + (i*Rows + j)*27; for example, col 2, row 1 of a
            // 3-row grid starts at 16 + 7*27 = 205.
            using (BinaryWriter bw = new BinaryWriter(File.Create(fileName)))
            {
                bw.Write(Cols);
                bw.Write(Rows);
                // The noData value goes in the header so the reader can recognise empty cells,
                // whose z is written unchanged.
                bw.Write(NoData);
                for (int i = 0; i < Cols; i++)
                {
                    for (int j = 0; j < Rows; j++)
                    {
                        bw.Write(X(i, j));
                        bw.Write(Y(i, j));
                        // Z is row-first, so the loop indices swap here.
                        bw.Write(Z[j, i]);
                        bw.Write((byte)255);
                        bw.Write((byte)255);
                        bw.Write((byte)255);
                    }
                }
            }
        }

        /// <summary>
        /// The elevation at (x, y), interpolated bilinearly between the four cell centres around
        /// it; NaN outside the grid or next to a noData cell.
        /// </summary>
        public double Sample(double x, double y)
        {
            // Solves the affine transform for the fractional column c and row r. With X0 1005, Y0
            // 2025, XCol 10, YRow -10, the point (1010, 2020) gives dx 5, dy -5, det -100, and
            // thus c = 0.5, r = 0.5.
            double det = XCol * YRow - XRow * YCol;
            double dx = x - X0, dy = y - Y0;
            double c = (dx * YRow - dy * XRow) / det;
            double r = (dy * XCol - dx * YCol) / det;
            // Points up to half a cell beyond the outer centres are accepted, then clamped to the
            // edge so they take the edge values.
            if (c < -0.5 || r < -0.5 || c > Cols - 0.5 || r > Rows - 0.5)
                return double.NaN;
            c = Math.Max(0, Math.Min(Cols - 1, c));
            r = Math.Max(0, Math.Min(Rows - 1, r));
            // c0 is capped at Cols-2 so that c1 stays inside: at c = Cols-1 the interpolation uses
            // c0 = Cols-2 with fc = 1, which is the last column. With one column, c0 and c1 are
            // both 0.
            int c0 = Math.Min((int)c, Math.Max(0, Cols - 2)), r0 = Math.Min((int)r, Math.Max(0, Rows - 2));
            int c1 = Math.Min(c0 + 1, Cols - 1), r1 = Math.Min(r0 + 1, Rows - 1);
            double fc = c - c0, fr = r - r0;
            double z00 = Z[r0, c0], z01 = Z[r0, c1], z10 = Z[r1, c0], z11 = Z[r1, c1];
            // One noData corner among the four is enough to give NaN; the test is exact equality
            // with NoData.
            if (z00 == NoData || z01 == NoData || z10 == NoData || z11 == NoData)
                return double.NaN;
            // With z00 10, z01 20, z10 30, z11 40 and fc = fr = 0.5, the rows blend to 15 and 35,
            // and the result is 25.
            return (z00 * (1 - fc) + z01 * fc) * (1 - fr) + (z10 * (1 - fc) + z11 * fc) * fr;
        }

        /// <summary>
        /// ESRI ASCII grid: ncols, nrows, xllcorner/xllcenter, yllcorner/yllcenter, cellsize
        /// and optionally nodata_value, then the rows from the top. A .prj beside it that
        /// describes a geographic system makes the grid geographic.
        /// </summary>
        public static Raster ReadAsc(string file)
        {
            Raster r = new Raster();
            double xll = 0, yll = 0, cell = 0;
            bool xCenter = false, yCenter = false;
            // The whole file is split into whitespace-separated tokens; header keys and grid
            // values are then taken from the same token list.
            string[] tokens = File.ReadAllText(file).Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int t = 0;
            // The header is read as key/value pairs while a token starts with a letter, so it ends
            // at the first value, a minus sign included; unknown keys are skipped, and a
            // non-numeric value after a key throws FormatException.
            while (t + 1 < tokens.Length && char.IsLetter(tokens[t][0]))
            {
                string key = tokens[t].ToLowerInvariant();
                double v = double.Parse(tokens[t + 1], CultureInfo.InvariantCulture);
                switch (key)
                {
                    // The counts come through double and are truncated by the cast.
                    case "ncols": r.Cols = (int)v; break;
                    case "nrows": r.Rows = (int)v; break;
                    case "xllcorner": xll = v; break;
                    case "xllcenter": xll = v; xCenter = true; break;
                    case "yllcorner": yll = v; break;
                    case "yllcenter": yll = v; yCenter = true; break;
                    case "cellsize": cell = v; break;
                    case "nodata_value": r.NoData = v; break;
                }
                t += 2;
            }
            // ncols, nrows and cellsize must all be positive, whichever header lines gave them.
            if (r.Cols <= 0 || r.Rows <= 0 || cell <= 0)
                throw new InvalidDataException("intestazione ESRI ASCII non valida: " + file);
            // Fewer than Cols*Rows values throw; values beyond that count are ignored.
            if (tokens.Length - t < r.Cols * r.Rows)
                throw new InvalidDataException("valori mancanti nella griglia: " + file);
            r.Z = new double[r.Rows, r.Cols];
            // Values fill the rows from the top, which matches row 0 being the top row.
            for (int j = 0; j < r.Rows; j++)
                for (int i = 0; i < r.Cols; i++)
                    r.Z[j, i] = double.Parse(tokens[t++], CultureInfo.InvariantCulture);
            r.XCol = cell;
            r.YRow = -cell;
            // A corner origin moves half a cell to the centre, and Y0 is the centre of the top
            // row: xllcorner 1000, yllcorner 2000, cellsize 10 and 3 rows give X0 1005 and Y0 2000
            // + 5 + 20 = 2025.
            r.X0 = xll + (xCenter ? 0 : cell / 2);
            r.Y0 = yll + (yCenter ? 0 : cell / 2) + (r.Rows - 1) * cell;
            // Only a .prj with the grid's own base name is looked at; without one the grid counts
            // as projected.
            string prj = Path.ChangeExtension(file, ".prj");
            r.IsGeographic = File.Exists(prj) && PrjIsGeographic(File.ReadAllText(prj));
            return r;
        }

        /// <summary>
        /// True for a .prj that describes a geographic system: WKT starting with GEOGCS, or the
        /// older ESRI form "Projection GEOGRAPHIC".
        /// </summary>
        public static bool PrjIsGeographic(string prj)
        {
            // Starting with GEOGCS (WKT1) or GEOGCRS (WKT2) means geographic; a text starting
            // otherwise, such as PROJCS, falls through to the line scan.
            string s = prj.TrimStart().ToUpperInvariant();
            if (s.StartsWith("GEOGCS") || s.StartsWith("GEOGCRS"))
                return true;
            foreach (string line in s.Split('\n'))
            {
                string[] w = line.Split(new char[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                // The first line whose first word is PROJECTION decides, so "Projection UTM" gives
                // false. A WKT line reading PROJECTION["..."] has no space after the word and does
                // not match.
                if (w.Length >= 2 && w[0] == "PROJECTION")
                    return w[1] == "GEOGRAPHIC";
            }
            return false;
        }

        /// <summary>
        /// GeoTIFF and GDAL tag numbers, read by casting them to TiffTag.
        /// </summary>
        const int ModelPixelScaleTag = 33550;
        const int ModelTiepointTag = 33922;
        const int ModelTransformationTag = 34264;
        const int GeoKeyDirectoryTag = 34735;
        const int GdalNoDataTag = 42113;

        /// <summary>
        /// GeoTIFF: the first band, placed by ModelPixelScale and ModelTiepoint (or
        /// ModelTransformation); GTRasterTypeGeoKey says whether the tie point is the cell's
        /// corner or its centre, GTModelTypeGeoKey 2 means geographic; GDAL_NODATA gives noData.
        /// </summary>
        public static Raster ReadTiff(string file)
        {
            // The handler is set on LibTiff globally before opening, and only warnings are
            // silenced.
            Tiff.SetErrorHandler(new QuietWarnings());
            using (Tiff tif = Tiff.Open(file, "r"))
            {
                // Tiff.Open gives null when the file cannot be opened, and that is reported as an
                // unreadable GeoTIFF.
                if (tif == null)
                    throw new InvalidDataException("GeoTIFF non leggibile: " + file);
                Raster r = new Raster();
                r.Cols = tif.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                r.Rows = tif.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                // Absent tags fall back to 1: one bit, unsigned integer samples, one sample per
                // pixel, interleaved samples.
                int bits = FieldInt(tif, TiffTag.BITSPERSAMPLE, 1);
                int format = FieldInt(tif, TiffTag.SAMPLEFORMAT, 1);
                int spp = FieldInt(tif, TiffTag.SAMPLESPERPIXEL, 1);
                int planar = FieldInt(tif, TiffTag.PLANARCONFIG, 1);
                // With interleaved samples a pixel spans spp samples and the first one is band 1;
                // with separate planes the reads below take plane 0 with a stride of one sample.
                int step = planar == 1 ? spp : 1;

                int modelType = 0, rasterType = 1;
                short[] keys = FieldShorts(tif, (TiffTag)GeoKeyDirectoryTag);
                if (keys != null)
                {
                    // The directory starts with four header shorts, then one entry of four shorts
                    // per key: id, tag location, count and value. Only entries with location 0
                    // hold their value inline, so the others are skipped.
                    for (int k = 4; k + 3 < keys.Length; k += 4)
                    {
                        if (keys[k + 1] != 0)
                            continue;
                        if (keys[k] == 1024) modelType = keys[k + 3];
                        if (keys[k] == 1025) rasterType = keys[k + 3];
                    }
                }
                r.IsGeographic = modelType == 2;
                // rasterType 2 puts the tie point on a cell centre, so no shift is needed;
                // otherwise it is a corner, and the origin moves half a cell inwards.
                double half = rasterType == 2 ? 0 : 0.5;

                double[] matrix = FieldDoubles(tif, (TiffTag)ModelTransformationTag);
                double[] scale = FieldDoubles(tif, (TiffTag)ModelPixelScaleTag);
                double[] tie = FieldDoubles(tif, (TiffTag)ModelTiepointTag);
                // The 4x4 matrix is row-major: [0], [1] and [3] give x, [4], [5] and [7] give y.
                // Adding half of each column and row term maps pixel (0.5, 0.5) to the first
                // centre. The matrix takes precedence over scale and tie point.
                if (matrix != null && matrix.Length >= 8)
                {
                    r.XCol = matrix[0]; r.XRow = matrix[1];
                    r.YCol = matrix[4]; r.YRow = matrix[5];
                    r.X0 = matrix[3] + half * (matrix[0] + matrix[1]);
                    r.Y0 = matrix[7] + half * (matrix[4] + matrix[5]);
                }
                else if (scale != null && tie != null && scale.Length >= 2 && tie.Length >= 6)
                {
                    // With scale (10, 10), a corner tie point at raster (0, 0) and model (500000,
                    // 4000000): X0 = 500005, Y0 = 3999995 and YRow = -10, since rows run south. A
                    // tie point off the raster origin is moved back by tie[0] and tie[1] cells.
                    r.XCol = scale[0];
                    r.YRow = -scale[1];
                    r.X0 = tie[3] + (half - tie[0]) * scale[0];
                    r.Y0 = tie[4] - (half - tie[1]) * scale[1];
                }
                else
                {
                    throw new InvalidDataException("il TIFF non è georeferenziato: " + file);
                }

                FieldValue[] nd = tif.GetField((TiffTag)GdalNoDataTag);
                if (nd != null)
                {
                    // The value is read as text with NULs and spaces trimmed; text that does not
                    // parse leaves the default noData.
                    string s = nd[nd.Length - 1].ToString().Trim('\0', ' ');
                    double v;
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                        r.NoData = v;
                }

                r.Z = new double[r.Rows, r.Cols];
                int bytes = bits / 8;
                // Tiled files are read tile by tile, the others row by row; both fill Z in the
                // same [row, col] layout.
                if (tif.IsTiled())
                {
                    int tw = tif.GetField(TiffTag.TILEWIDTH)[0].ToInt();
                    int th = tif.GetField(TiffTag.TILELENGTH)[0].ToInt();
                    // One tile buffer is reused; an edge tile is still laid out at the full tile
                    // width, hence the offsets use tw while the loops stop at the grid edge.
                    byte[] buf = new byte[tif.TileSize()];
                    for (int ty = 0; ty < r.Rows; ty += th)
                        for (int tx = 0; tx < r.Cols; tx += tw)
                        {
                            tif.ReadTile(buf, 0, tx, ty, 0, 0);
                            // In a tile of width 256, cell (row ty+2, col tx+3) of a 16-bit
                            // single-band image starts at byte (2*256 + 3)*2 = 1030.
                            for (int j = ty; j < Math.Min(ty + th, r.Rows); j++)
                                for (int i = tx; i < Math.Min(tx + tw, r.Cols); i++)
                                    r.Z[j, i] = r.Value(Sample(buf, ((j - ty) * tw + (i - tx)) * step * bytes, bits, format));
                        }
                }
                else
                {
                    byte[] buf = new byte[tif.ScanlineSize()];
                    for (int j = 0; j < r.Rows; j++)
                    {
                        tif.ReadScanline(buf, j);
                        // A pixel's first sample starts at i*step*bytes: column 4 of a 16-bit,
                        // three-sample interleaved row starts at 4*3*2 = 24.
                        for (int i = 0; i < r.Cols; i++)
                            r.Z[j, i] = r.Value(Sample(buf, i * step * bytes, bits, format));
                    }
                }
                return r;
            }
        }

        // GeoTIFF tags are unknown to LibTiff, which warns of each one on the console.
        class QuietWarnings : TiffErrorHandler
        {
            /// <summary>
            /// Warnings are discarded; errors keep the base handler.
            /// </summary>
            public override void WarningHandler(Tiff tif, string method, string format, params object[] args) { }
            public override void WarningHandlerExt(Tiff tif, object clientData, string method, string format, params object[] args) { }
        }

        // A NaN cell (a float GeoTIFF without GDAL_NODATA) counts as noData.
        double Value(double v)
        {
            return double.IsNaN(v) ? NoData : v;
        }

        /// <summary>
        /// Decodes one sample at offset o by its size and TIFF sample format: 1 unsigned, 2 signed,
        /// 3 floating point.
        /// </summary>
        static double Sample(byte[] b, int o, int bits, int format)
        {
            switch (bits)
            {
                case 8: return format == 2 ? (sbyte)b[o] : b[o];
                case 16: return format == 2 ? BitConverter.ToInt16(b, o) : BitConverter.ToUInt16(b, o);
                case 32:
                    if (format == 3) return BitConverter.ToSingle(b, o);
                    return format == 2 ? BitConverter.ToInt32(b, o) : BitConverter.ToUInt32(b, o);
                // A 64-bit sample is a double when the format is 3, else a signed integer.
                case 64: return format == 3 ? BitConverter.ToDouble(b, o) : BitConverter.ToInt64(b, o);
            }
            // Sample sizes other than 8, 16, 32 and 64 bits are refused.
            throw new NotSupportedException("campioni da " + bits + " bit non supportati");
        }

        static int FieldInt(Tiff tif, TiffTag tag, int def)
        {
            FieldValue[] v = tif.GetField(tag);
            // Returns the tag's first value, or the default when the tag is absent.
            return v == null ? def : v[0].ToInt();
        }

        static double[] FieldDoubles(Tiff tif, TiffTag tag)
        {
            FieldValue[] v = tif.GetField(tag);
            // The last FieldValue of the tag is taken as the array; an absent tag gives null,
            // which the georeferencing checks treat as missing.
            return v == null ? null : v[v.Length - 1].ToDoubleArray();
        }

        static short[] FieldShorts(Tiff tif, TiffTag tag)
        {
            FieldValue[] v = tif.GetField(tag);
            return v == null ? null : v[v.Length - 1].ToShortArray();
        }
    }
}
