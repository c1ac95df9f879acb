// Stands in for maptiles.exe, the suite's tile downloader (an outside program; it and the tile
// servers it reads can't be had). melmero's MapTilesForm starts it from <install>\MapTiles with
// -cdcp and waits for it. Asked on its console: a WMS URL and layer, a WGS84 box and, if wanted,
// points in it. It takes the map of the box from the WMS through WmsClient and writes beside the
// exe the files MapTilesForm reads: the image; its .mrf (an encrypted key, then the upper-left,
// lower-left and lower-right corners "lon;lat", each after an Int32 and encrypted with that key);
// pnts.dat (a count, then "lon;lat;z" records encrypted with the encrypted name "\pnts.dat");
// MapTiles.log, one file path a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Irisa;
using RaldaDor.WmsServiceClient;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace MapTiles
{
    public class Program
    {
        /// <summary>The MapTiles folder, where the exe sits (started with '\\' before its name, as cdimportmanager).</summary>
        static readonly string Cartella = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', Path.DirectorySeparatorChar));

        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string dll = Path.Combine(Cartella, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(dll) ? Assembly.LoadFrom(dll) : null;
            };
            return Avvia();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static int Avvia()
        {
            try
            {
                Scarica();
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("Errore: " + e.Message + (e.InnerException != null ? " - " + e.InnerException.Message : ""));
                return 1;
            }
        }

        static void Scarica()
        {
            string url = Chiedi("URL del servizio WMS");
            string livello = Chiedi("Livello");
            double[] b = Numeri(Chiedi("Riquadro WGS84 lon min,lat min,lon max,lat max"));
            if (b.Length != 4 || b[0] >= b[2] || b[1] >= b[3])
                throw new ArgumentException("riquadro non valido");
            List<double[]> punti = new List<double[]>();
            for (string r; (r = Chiedi("Punto lon,lat,quota (invio: fine)", false)) != "";)
            {
                double[] p = Numeri(r);
                if (p.Length != 3)
                    throw new ArgumentException("punto non valido: " + r);
                punti.Add(p);
            }

            // 512 pixels wide, as high as the box is on the ground. In WMS 1.3.0 EPSG:4326 has latitude first.
            int w = 512, h = Math.Max(1, (int)Math.Round(w * (b[3] - b[1]) / ((b[2] - b[0]) * Math.Cos((b[1] + b[3]) * Math.PI / 360))));
            Console.WriteLine("Scaricamento della mappa...");
            new WmsClient(url).DownloadMap(new List<string>() { livello }, "EPSG:4326", new List<string>() { "" }, w, h, "image/png",
                new WmsBBOX(b[1], b[0], b[3], b[2]), Path.Combine(Cartella, livello + ".png"));

            CryptographyManager crm = new CryptographyManager();
            string chiave = Guid.NewGuid().ToString("N");
            using (BinaryWriter mrf = new BinaryWriter(File.Create(Path.Combine(Cartella, livello + ".mrf")), Encoding.ASCII))
            {
                mrf.Write(crm.Encrypt(chiave));
                double[][] angoli = { new[] { b[0], b[3] }, new[] { b[0], b[1] }, new[] { b[2], b[1] } };
                for (int i = 0; i < angoli.Length; i++)
                {
                    mrf.Write(i);
                    mrf.Write(crm.Encrypt(Testo(angoli[i]), chiave));
                }
            }
            List<string> log = new List<string>() { Cartella + "\\" + livello + ".png" };

            if (punti.Count > 0)
            {
                string chiavePunti = crm.Encrypt("\\pnts.dat");
                using (BinaryWriter dat = new BinaryWriter(File.Create(Path.Combine(Cartella, "pnts.dat")), Encoding.ASCII))
                {
                    dat.Write(punti.Count);
                    foreach (double[] p in punti)
                        dat.Write(crm.Encrypt(Testo(p), chiavePunti));
                }
                log.Add(Cartella + "\\pnts.dat");
            }
            File.WriteAllLines(Path.Combine(Cartella, "MapTiles.log"), log);
            Console.WriteLine("Scaricati: " + string.Join(", ", log));
        }

        static string Chiedi(string domanda, bool obbligatoria = true)
        {
            Console.Write(domanda + ": ");
            string s = (Console.ReadLine() ?? "").Trim();
            if (s == "" && obbligatoria)
                throw new ArgumentException("nessuna risposta a \"" + domanda + "\"");
            return s;
        }

        /// <summary>A corner or a point as MapTilesForm parses it: the values in this culture, split by ';'.</summary>
        static string Testo(double[] valori)
        {
            return string.Join(";", valori.Select(v => v.ToString("R")));
        }

        static double[] Numeri(string s)
        {
            return s.Split(new char[] { ',', ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => double.Parse(e, CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
