using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CDImportManager
{
    /// <summary>
    /// cdimportmanager.exe, which melmero's DotSpatialLoader launches from the CdSpatial folder
    /// and waits for. It writes SavedData\interop.set (the import type, then the lines
    /// ReadInteropData reads for it) and the data files that DotSpatialLoader reads afterwards:
    /// SavedData\import.bin, SavedData\wfs_import.shp, the images with their .txt and
    /// DataSupport\cdlines3D.txt. Arguments: the raster path (FILE), -wfs_service, -wcs_service,
    /// -wms_service, -SHP_import "shp" or -CALCDEM "raster".
    /// </summary>
    public class Program
    {
        /// <summary>
        /// The CdSpatial folder, where the exe sits. melmero starts it as CdSpatial + "\\" +
        /// "cdimportmanager.exe"; where '\\' is no separator (Mono) the runtime then takes the
        /// folder above as the base and looks there for the libraries beside the exe.
        /// </summary>
        public static string CdSpatial = Path.GetDirectoryName(Local(typeof(Program).Assembly.Location));

        /// <summary>A path written by melmero with '\\' separators, for this system.</summary>
        public static string Local(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public static string SavedData
        {
            get { return Path.Combine(CdSpatial, "SavedData"); }
        }

        public static string DataSupport
        {
            get { return Path.Combine(CdSpatial, "DataSupport"); }
        }

        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string dll = Path.Combine(CdSpatial, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(dll) ? Assembly.LoadFrom(dll) : null;
            };
            return Start(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static int Start(string[] args)
        {
            return Run(args, Console.In, Console.Out);
        }

        /// <summary>
        /// Runs one import; 0 when the interop file was written, 1 otherwise (then nothing is
        /// written and melmero imports nothing).
        /// </summary>
        public static int Run(string[] args, TextReader input, TextWriter output)
        {
            if (args.Length == 0)
            {
                output.WriteLine("Uso: cdimportmanager \"raster\" | -wfs_service | -wcs_service | -wms_service | -SHP_import \"shp\" | -CALCDEM \"raster\"");
                return 1;
            }
            try
            {
                Directory.CreateDirectory(SavedData);
                string cmd = args[0].ToLowerInvariant();
                if (cmd == "-wfs_service" || cmd == "-wcs_service" || cmd == "-wms_service")
                {
                    ServiceImport si = new ServiceImport(input, output);
                    if (cmd == "-wfs_service")
                        si.ImportWfs();
                    else if (cmd == "-wcs_service")
                        si.ImportWcs();
                    else
                        si.ImportWms();
                }
                else if (cmd == "-shp_import")
                {
                    ImportShp(Argument(args));
                }
                else if (cmd == "-calcdem")
                {
                    CalcDem.Run(Argument(args), Path.Combine(DataSupport, "cdlines.shp"), Path.Combine(DataSupport, "cdlines3D.txt"));
                    WriteInterop("CALCDEM");
                }
                else
                {
                    ImportRaster(Local(args[0]));
                }
                output.WriteLine("Importazione completata.");
                return 0;
            }
            catch (Exception e)
            {
                string msg = e.Message;
                for (Exception i = e.InnerException; i != null; i = i.InnerException)
                    msg += " - " + i.Message;
                output.WriteLine("Errore: " + msg);
                return 1;
            }
        }

        static string Argument(string[] args)
        {
            if (args.Length < 2)
                throw new ArgumentException("manca il nome del file dopo " + args[0]);
            return Local(args[1]);
        }

        /// <summary>POINTS: the raster's cells into import.bin.</summary>
        public static void ImportRaster(string file)
        {
            Raster r = Raster.Open(file);
            r.WriteImportBin(Path.Combine(SavedData, "import.bin"));
            WriteInterop("POINTS", r.IsGeographic ? "1" : "0");
        }

        /// <summary>
        /// FEATURE: the shapefile, with its .dbf and the other files beside it, copied to
        /// wfs_import.*; the layer is named after the file.
        /// </summary>
        public static void ImportShp(string shp)
        {
            if (!File.Exists(shp))
                throw new FileNotFoundException("file non trovato: " + shp, shp);
            string dir = Path.GetDirectoryName(Path.GetFullPath(shp));
            string name = Path.GetFileNameWithoutExtension(shp);
            foreach (string ext in new string[] { ".shp", ".shx", ".dbf", ".prj", ".cpg" })
            {
                string dest = Path.Combine(SavedData, "wfs_import" + ext);
                if (File.Exists(dest))
                    File.Delete(dest);
                string src = Path.Combine(dir, name + ext);
                if (File.Exists(src))
                    File.Copy(src, dest);
            }
            string prj = Path.Combine(dir, name + ".prj");
            bool geo = File.Exists(prj) && Raster.PrjIsGeographic(File.ReadAllText(prj));
            WriteFeatureInterop(geo, name);
        }

        /// <summary>FEATURE: flag, R, G, B (white: the layer's colour 7) and the layer.</summary>
        public static void WriteFeatureInterop(bool geographic, string layer)
        {
            WriteInterop("FEATURE", geographic ? "1" : "0", "255", "255", "255", layer);
        }

        public static void WriteInterop(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(SavedData, "interop.set"), lines);
        }
    }
}
