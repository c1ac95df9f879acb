/*
 * Runs the three interactive service imports, reading answers line by line from the given reader
 * and writing prompts and progress to the writer. Each import first builds a client from the URL
 * it asks for and fetches the capabilities. Choose then picks one item, AskBox settles the box,
 * and AskSize settles the pixel size for images. After the download, the import ends in
 * Program.WriteInterop, either directly or through WriteFeatureInterop or ImportRaster. Failed
 * downloads, parses and answers throw to the caller; only a missing WMS legend is caught.
 * IsGeographic decides both the interop flag and whether axes are exchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using RaldaDor.WcsServiceClient;
using RaldaDor.WcsServiceClient.WcsEntities;
using RaldaDor.WfsServiceClient;
using RaldaDor.WfsServiceClient.WfsEntities;
using RaldaDor.WmsServiceClient;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace CDImportManager
{
    /// <summary>
    /// The service imports. Each asks on the console for the service URL, then the layer,
    /// feature type or coverage out of the capabilities, then the box (the layer's own when the
    /// answer is empty) and, for maps and coverages, the size in pixels.
    /// </summary>
    public class ServiceImport
    {
        /// <summary>
        /// Answers are read in a fixed order per import: URL, choice, box, then size where one is
        /// asked.
        /// </summary>
        TextReader input;
        TextWriter output;

        public ServiceImport(TextReader _input, TextWriter _output)
        {
            input = _input;
            output = _output;
        }

        /// <summary>
        /// WMS: the map and the layer's legend downloaded into the drawing's folder (named in
        /// CdSpatial\DwgPath.set), each with its .txt: origin, u and v as "x;y" lines.
        /// </summary>
        public void ImportWms()
        {
            WmsClient client = new WmsClient(Ask("URL del servizio WMS"));
            WmsCapabilities caps = client.GetCapabilities();
            List<WmsLayer> layers = caps.Capability.GetNamedLayers().Items;
            WmsLayer layer = Choose("Livelli", layers, l => l.Name + (string.IsNullOrEmpty(l.Title) ? "" : " - " + l.Title));

            // The layer's own box: the first BoundingBox it (or a parent) lists, else its
            // geographic box in CRS:84.
            string crs = "CRS:84";
            double[] box = null;
            // Climbs the Parent chain until some level gives a box; at each level a listed
            // BoundingBox wins over the geographic box. A layer without boxes whose parent lists
            // one in EPSG:3857 takes that box and CRS.
            for (WmsLayer l = layer; l != null && box == null; l = l.Parent)
            {
                if (l.BoundingBoxes != null && l.BoundingBoxes.Items != null && l.BoundingBoxes.Items.Count > 0)
                {
                    WmsBoundingBox bb = l.BoundingBoxes.Items[0];
                    crs = bb.CRS.OriginalString;
                    box = new double[] { bb.MinX, bb.MinY, bb.MaxX, bb.MaxY };
                }
                else if (l.GeographicBoundingBox != null)
                {
                    WmsEX_GeographicBoundingBox gb = l.GeographicBoundingBox;
                    box = new double[] { gb.WestBoundLongitude, gb.SouthBoundLatitude, gb.EastBoundLongitude, gb.NorthBoundLatitude };
                }
            }
            if (box == null)
                throw new InvalidDataException("il livello " + layer.Name + " non ha un riquadro");
            box = AskBox(crs, box);
            // asked keeps the box in the CRS's own axis order for the GetMap request, while box
            // may be reordered for the drawing.
            double[] asked = box;

            // In WMS 1.3.0 a geographic EPSG system has latitude first: the corners go to the
            // drawing (and the size follows the box) as x = longitude, y = latitude.
            bool geographic = IsGeographic(crs);
            // For EPSG:4326 the answer 44,8,46,10 (latitude first) becomes box 8,44,10,46; CRS:84
            // is already longitude first and is left as it is.
            if (geographic && !crs.ToUpperInvariant().Contains("CRS:84") && !crs.ToUpperInvariant().Contains("CRS84"))
                box = new double[] { box[1], box[0], box[3], box[2] };
            int[] size = AskSize(box, geographic);

            string format = "image/png";
            WmsOperationType getMap;
            // PNG is kept unless GetMap lists formats that do not include it; then the first
            // listed format is used.
            if (caps.Capability.Request != null && caps.Capability.Request.OperationTypes.TryGetValue(RaldaDor.WmsServiceClient.Definitions.WmsOperation.GetMap, out getMap)
                && getMap.Formats != null && getMap.Formats.Items.Count > 0 && !getMap.Formats.Items.Any(f => f.Name == format))
                format = getMap.Formats.Items[0].Name;
            // The extension follows the MIME type by substring; any other type is saved as .png.
            string ext = format.Contains("jpeg") ? ".jpg" : format.Contains("gif") ? ".gif" : format.Contains("tif") ? ".tif" : ".png";

            string folder = ImageFolder();
            // A layer name such as "topp:roads" becomes the file name "topp_roads".
            string name = FileName(layer.Name);
            output.WriteLine("Scaricamento della mappa...");
            client.DownloadMap(new List<string>() { layer.Name }, crs, new List<string>() { "" }, size[0], size[1], format, new WmsBBOX(asked[0], asked[1], asked[2], asked[3]), Path.Combine(folder, name + ext));
            // The .txt lines are origin, u and v: the lower left, lower right and upper left
            // corners of the box.
            WriteCorners(Path.Combine(folder, name + ".txt"), box[0], box[1], box[2], box[1], box[0], box[3]);
            List<string> images = new List<string>() { name + ext };

            // The legend goes beside the map's lower right corner, as high as the map.
            string legend = name + "_wms_legend.png";
            try
            {
                client.DownloadLegend(layer.Name, "image/png", false, Path.Combine(folder, legend));
                // h is the map's height in drawing units; for box 8,44,10,46, h is 2, origin and u
                // both sit at 10;44, and v at 12;46.
                double h = box[3] - box[1];
                WriteCorners(Path.Combine(folder, name + "_wms_legend.txt"), box[2], box[1], box[2], box[1], box[2] + h, box[1] + h);
                images.Add(legend);
            }
            catch (Exception e)
            {
                // A legend failure is only reported; the map is still imported without it.
                output.WriteLine("Legenda non disponibile: " + e.Message);
            }

            // The interop lines are IMAGE, the geographic flag, the folder, then each image file
            // name.
            List<string> lines = new List<string>() { "IMAGE", geographic ? "1" : "0", folder };
            lines.AddRange(images);
            Program.WriteInterop(lines.ToArray());
        }

        /// <summary>WFS: the features of one type into SavedData\wfs_import.shp.</summary>
        public void ImportWfs()
        {
            WfsClient client = new WfsClient(Ask("URL del servizio WFS"));
            WfsCapabilities caps = client.GetCapabilities();
            WfsFeatureType type = Choose("Tipi di elemento", caps.FeatureTypes.Items, t => t.Name + (string.IsNullOrEmpty(t.Title) ? "" : " - " + t.Title));
            // The type's default SRS is used when it is an SRS URI; otherwise EPSG:4326.
            string srs = type.DefaultSRS != null && type.DefaultSRS.IsSRS && type.DefaultSRS.Uri != null ? type.DefaultSRS.Uri.OriginalString : "EPSG:4326";

            WfsFilter filter = null;
            // An empty answer gives no box, hence no filter, and the request asks for every
            // feature of the type.
            double[] box = AskBox(srs, null);
            if (box != null)
            {
                // The envelope is two-dimensional and given in the same SRS as the box typed in.
                RaldaDor.WfsServiceClient.GmlEntities.GmlSRSReferenceGroup g = new RaldaDor.WfsServiceClient.GmlEntities.GmlSRSReferenceGroup(new Uri(srs), 2);
                RaldaDor.WfsServiceClient.GmlEntities.GmlEnvelope env = new RaldaDor.WfsServiceClient.GmlEntities.GmlEnvelope(
                    new RaldaDor.WfsServiceClient.GmlEntities.GmlDirectPosition(new List<double>() { box[0], box[1] }, g),
                    new RaldaDor.WfsServiceClient.GmlEntities.GmlDirectPosition(new List<double>() { box[2], box[3] }, g), g);
                filter = new WfsFilter(new List<RaldaDor.WfsServiceClient.OgcFilterOperators.OgcFilterOperator>() { new RaldaDor.WfsServiceClient.OgcFilterOperators.SpatialBBOX(env) });
            }

            output.WriteLine("Scaricamento degli elementi...");
            WfsFeature feature = client.GetFeature(type.Name, filter);
            bool geographic = IsGeographic(srs);
            // WFS 1.1.0 gives a geographic EPSG system latitude first (urn form).
            bool swap = geographic && srs.StartsWith("urn:", StringComparison.OrdinalIgnoreCase);
            int written = FeatureShapefile.Write(feature, swap, Path.Combine(Program.SavedData, "wfs_import.shp"), output);
            output.WriteLine(written + " elementi scritti.");

            // The prefix up to the first colon is dropped: "topp:states" becomes "states"; a name
            // without a colon is kept whole.
            string layer = type.Name.Substring(type.Name.IndexOf(':') + 1);
            Program.WriteFeatureInterop(geographic, layer);
        }

        /// <summary>
        /// WCS: the coverage as a GeoTIFF asked for in its lon/lat box (EPSG:4326) and answered
        /// in its native system, then its cells into import.bin.
        /// </summary>
        public void ImportWcs()
        {
            WcsClient client = new WcsClient(Ask("URL del servizio WCS"));
            WcsCapabilities caps = client.GetCapabilities();
            WcsCoverageOfferingBrief brief = Choose("Coperture", caps.ContentMetadata.CoverageOfferingBriefs.Items, c => c.Name + (string.IsNullOrEmpty(c.Label) ? "" : " - " + c.Label));
            WcsCoverageDescription desc = client.GetCoverageDescription(brief.Name);
            // The offering is matched by name, else the first one described is used.
            WcsCoverageOffering offering = desc.Items.FirstOrDefault(o => o.Name == brief.Name) ?? desc.Items.FirstOrDefault();

            WcsLonLatEnvelope env = (offering != null ? offering.LonLatEnvelope : null) ?? brief.LonLatEnvelope;
            double[] box = null;
            if (env != null && env.LowerCorner != null && env.UpperCorner != null)
                box = new double[] { env.LowerCorner.Point[0], env.LowerCorner.Point[1], env.UpperCorner.Point[0], env.UpperCorner.Point[1] };
            // The box is asked in EPSG:4326, as longitude then latitude, which is the
            // LonLatEnvelope's order.
            box = AskBox("EPSG:4326", box);
            if (box == null)
                throw new InvalidDataException("la copertura " + brief.Name + " non ha un riquadro");
            // The default height always treats the box as longitude and latitude.
            int[] size = AskSize(box, true);

            string format = "GTiff";
            string responseCrs = "EPSG:4326";
            if (offering != null)
            {
                if (offering.SupportedFormats != null && offering.SupportedFormats.Items.Count > 0)
                {
                    // The first format whose name contains "tif" is used; a list without one
                    // throws, and an absent list leaves "GTiff".
                    WcsFormats f = offering.SupportedFormats.Items.FirstOrDefault(e => e.Name.ToLowerInvariant().Contains("tif"));
                    if (f == null)
                        throw new NotSupportedException("la copertura non è disponibile in GeoTIFF");
                    format = f.Name;
                }
                WcsSupportedCRSs crss = offering.SupportedCRSs;
                if (crss != null)
                {
                    // The answer CRS is the first word of the native CRSs, else of the
                    // request-response ones, else of the response ones; with none, EPSG:4326
                    // stays.
                    string native = FirstWord(crss.NativeCRSs) ?? FirstWord(crss.RequestResponseCRSs) ?? FirstWord(crss.ResponseCRSs);
                    if (native != null)
                        responseCrs = native;
                }
            }

            string tif = Path.Combine(Program.SavedData, "wcs_import.tif");
            output.WriteLine("Scaricamento della copertura...");
            client.DownloadCoverage(brief.Name, format, "EPSG:4326", responseCrs, size[0], size[1], tif, new WcsBBOX(box[0], box[1], box[2], box[3]));
            // The downloaded GeoTIFF goes through the raster import, which writes import.bin and
            // the POINTS interop file.
            Program.ImportRaster(tif);
        }

        static string FirstWord(string s)
        {
            if (string.IsNullOrEmpty(s))
                return null;
            // Returns the first token split on spaces, commas, tabs or line breaks; null or empty
            // input gives null.
            return s.Split(new char[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
        }

        /// <summary>
        /// True for the geographic systems: CRS:84 and the EPSG geographic 2D codes
        /// (4001-4999 but the projected 4087 and 4088), in the EPSG:n, urn and http forms.
        /// </summary>
        public static bool IsGeographic(string crs)
        {
            string s = crs.ToUpperInvariant();
            if (s.Contains("CRS:84") || s.Contains("CRS84"))
                return true;
            if (!s.Contains("EPSG"))
                return false;
            // Only the trailing digits count: "urn:ogc:def:crs:EPSG::4326" gives 4326 and true,
            // "EPSG:3857" gives false, and a string ending in a non-digit gives no code and false.
            string digits = new string(s.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
            int code;
            if (!int.TryParse(digits, out code))
                return false;
            return code >= 4001 && code <= 4999 && code != 4087 && code != 4088;
        }

        /// <summary>The folder written in CdSpatial\DwgPath.set, else SavedData\wms.</summary>
        static string ImageFolder()
        {
            string set = Path.Combine(Program.CdSpatial, "DwgPath.set");
            // Only the first line of DwgPath.set is used; a missing file or a blank line falls
            // back to SavedData\wms.
            string folder = File.Exists(set) ? File.ReadAllLines(set).FirstOrDefault() : null;
            if (string.IsNullOrWhiteSpace(folder))
                folder = Path.Combine(Program.SavedData, "wms");
            folder = Program.Local(folder.Trim());
            // The folder is created when absent, so the downloads can write into it.
            Directory.CreateDirectory(folder);
            return folder;
        }

        static string FileName(string s)
        {
            // Each invalid file-name character, plus the listed separators and wildcards, becomes
            // an underscore.
            foreach (char c in Path.GetInvalidFileNameChars().Concat(new char[] { ':', '\\', '/', '*', '?', '"', '<', '>', '|' }))
                s = s.Replace(c, '_');
            return s;
        }

        static void WriteCorners(string file, double xo, double yo, double xu, double yu, double xv, double yv)
        {
            // The "R" format writes each double so that it parses back to the same value.
            File.WriteAllLines(file, new string[] {
                xo.ToString("R") + ";" + yo.ToString("R"),
                xu.ToString("R") + ";" + yu.ToString("R"),
                xv.ToString("R") + ";" + yv.ToString("R") });
        }

        string Ask(string question)
        {
            output.Write(question + ": ");
            // Flushing shows the prompt before the read blocks.
            output.Flush();
            string s = input.ReadLine();
            // A blank answer, or the end of the input, aborts the import with ArgumentException.
            if (string.IsNullOrWhiteSpace(s))
                throw new ArgumentException("nessuna risposta a \"" + question + "\"");
            return s.Trim();
        }

        string AskDefault(string question, string def)
        {
            output.Write(question + (def != null ? " [" + def + "]" : "") + ": ");
            output.Flush();
            string s = input.ReadLine();
            // A blank answer or the end of input gives null, and the caller then uses its default.
            return string.IsNullOrWhiteSpace(s) ? null : s.Trim();
        }

        /// <summary>Lists the items and takes a number or a name; empty: the first.</summary>
        T Choose<T>(string title, List<T> items, Func<T, string> label)
        {
            // An empty or missing list throws before anything is printed.
            if (items == null || items.Count == 0)
                throw new InvalidDataException("il servizio non elenca nulla (" + title + ")");
            output.WriteLine(title + ":");
            for (int i = 0; i < items.Count; i++)
                output.WriteLine("  " + (i + 1) + ") " + label(items[i]));
            string s = AskDefault("Scelta", "1");
            if (s == null)
                return items[0];
            int n;
            // A number in range picks by position; "2" gives the second item.
            if (int.TryParse(s, out n) && n >= 1 && n <= items.Count)
                return items[n - 1];
            // Otherwise the answer must equal the label's first word, so "roads" matches "roads -
            // Roads"; anything else throws.
            foreach (T item in items)
                if (label(item).Split(' ')[0] == s)
                    return item;
            throw new ArgumentException("scelta non valida: " + s);
        }

        /// <summary>minx,miny,maxx,maxy; empty: the default (the layer's own).</summary>
        double[] AskBox(string crs, double[] def)
        {
            string s = AskDefault("Riquadro minx,miny,maxx,maxy in " + crs, def == null ? "tutto il livello" : string.Join(",", def.Select(d => d.ToString(CultureInfo.InvariantCulture))));
            // An empty answer returns the default, which for WFS is null and means the whole
            // layer.
            if (s == null)
                return def;
            double[] v = Numbers(s);
            // Exactly four numbers are needed, with minx below maxx and miny below maxy.
            if (v.Length != 4 || v[0] >= v[2] || v[1] >= v[3])
                throw new ArgumentException("riquadro non valido: " + s);
            return v;
        }

        /// <summary>width,height in pixels; empty: 256 wide, the height after the box's shape on the ground
        /// (x = longitude, y = latitude when geographic).</summary>
        int[] AskSize(double[] box, bool geographic)
        {
            int w = 256;
            // Box 8,44,10,46 gives a mean latitude of 45, k = 0.7071, and h = round(256*2 /
            // (2*0.7071)) = 362.
            double k = geographic ? Math.Cos((box[1] + box[3]) / 2 * Math.PI / 180) : 1;   // a degree of longitude in degrees of latitude
            int h = Math.Max(1, (int)Math.Round(w * (box[3] - box[1]) / ((box[2] - box[0]) * k)));
            string s = AskDefault("Dimensione larghezza,altezza in pixel", w + "," + h);
            if (s == null)
                return new int[] { w, h };
            double[] v = Numbers(s);
            // Values below 1 are refused; fractions are truncated, so "300.7,200" gives 300 by
            // 200.
            if (v.Length != 2 || v[0] < 1 || v[1] < 1)
                throw new ArgumentException("dimensione non valida: " + s);
            return new int[] { (int)v[0], (int)v[1] };
        }

        static double[] Numbers(string s)
        {
            // Comma, semicolon, space and tab all separate numbers, which are parsed in the
            // invariant culture; a bad number throws FormatException.
            return s.Split(new char[] { ',', ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => double.Parse(e, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
