// Stands in for the native libraries melmero calls through DllImport (pimm.arx, cdutility.arx,
// TestDll2005.dll, trasfCoordUtils.dll, GestSistCoordinate.dll, GestioneSistemiQuote.dll,
// user32.dll): the managed callbacks that stubs/Native/clib (libcdnative.so, mapped by
// melmero.dll.config) forwards each call to. Register() is called by the host at start-up.
// Coordinates are transformed with ProjNET; images and hatches go into the in-memory drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Quatania.GenericDatoMgd;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace Quatania.CADInterfaceMgd
{
    public static partial class NativeCallbacks
    {
        [DllImport("libcdnative.so")]
        static extern void cdnative_register(int idx, IntPtr fn);

        delegate int D_Img3(IntPtr f, IntPtr n, double xo, double yo, double xu, double yu, double xv, double yv);
        delegate int D_Img(IntPtr f, IntPtr n, double x, double y, double sc, double rot, IntPtr lay);
        delegate int D_S(IntPtr s);
        delegate void D_VS(IntPtr s);
        delegate int D_SSS(IntPtr a, IntPtr b, IntPtr c);
        delegate int D_Pts(IntPtr a, IntPtr b, int n, IntPtr p);
        delegate int D_Geoid(int src, IntPtr code, IntPtr grid, int tipo, int unita);
        delegate int D_Quote(IntPtr desc, IntPtr cod, ref int unita, IntPtr griglia, ref int tipo, IntPtr msg);
        delegate int D_Tr(ref double x, ref double y, ref double z, IntPtr err);
        delegate int D_I();
        delegate void D_V();
        delegate int D_Win(IntPtr h, int en);
        delegate IntPtr D_H(IntPtr h);

        static readonly List<Delegate> vivi = new List<Delegate>();

        /// <summary>The coordinate systems offered by InizializzaDesc: code, description, projection code.</summary>
        public static readonly string[][] Sistemi =
        {
            new[] { "WGS84", "WGS84, Coordinate geografiche", "LL" },
            new[] { "ITALY-W", "Italy, Gauss-Boaga, Fuso Ovest", "TM" },
            new[] { "ITALY-E", "Italy, Gauss-Boaga, Fuso Est", "TM" },
            new[] { "UTM84-32N", "WGS84, UTM, Fuso 32 Nord", "UTM" },
            new[] { "UTM84-33N", "WGS84, UTM, Fuso 33 Nord", "UTM" },
            new[] { "UTM84-34N", "WGS84, UTM, Fuso 34 Nord", "UTM" },
        };

        /// <summary>The height references offered by gestioneQuote: code, description.</summary>
        public static readonly string[][] Quote =
        {
            new[] { "EGM96", "EGM96 - Quote ortometriche" },
            new[] { "WGS84", "WGS84 - Quote ellissoidiche" },
            new[] { "LOC", "Quote locali" },
        };

        /// <summary>Picks one row of a list: by default a plain list dialog; a test may set its own.</summary>
        public static Func<string, string[], int> Scegli = ScegliDaLista;

        static ICoordinateTransformation trasf;

        public static void Register()
        {
            Reg(0, new D_Img3((f, n, xo, yo, xu, yu, xv, yv) => InserisciImmagine(S(f), S(n), xo, yo, xu, yu, xv, yv, null)));
            Reg(1, new D_Img((f, n, x, y, sc, rot, lay) =>
            {
                var img = System.Drawing.Image.FromFile(S(f));
                double w = sc, h = sc * img.Height / img.Width, c = Math.Cos(rot), s = Math.Sin(rot);   // sc: the width in drawing units
                img.Dispose();
                return InserisciImmagine(S(f), S(n), x, y, x + w * c, y + w * s, x - h * s, y + h * c, S(lay));
            }));
            Reg(2, new D_S(n => NomeImmagineUsato(S(n)) ? 1 : 0));
            Reg(3, new D_VS(l => Tratteggia(S(l))));
            Reg(4, new D_SSS((cod, desc, proj) =>
            {
                int i = Scegli("Sistema di coordinate", Sistemi.Select(r => r[1]).ToArray());
                if (i < 0) return 0;
                W(cod, Sistemi[i][0], 20); W(desc, Sistemi[i][1], 500); W(proj, Sistemi[i][2], 10);
                return 1;
            }));
            Reg(5, new D_Pts((a, b, n, p) =>
            {
                var t = Trasformazione(S(a), S(b));
                for (int k = 0; k < n; k++)
                {
                    IntPtr q = p + k * 24;
                    double x = Marshal.PtrToStructure<double>(q), y = Marshal.PtrToStructure<double>(q + 8);
                    t.MathTransform.Transform(ref x, ref y);
                    Marshal.StructureToPtr(x, q, false); Marshal.StructureToPtr(y, q + 8, false);
                }
                return 1;
            }));
            Reg(6, new D_Geoid((src, code, grid, tipo, unita) => 1));
            Reg(7, new D_Quote((IntPtr desc, IntPtr cod, ref int unita, IntPtr griglia, ref int tipo, IntPtr msg) =>
            {
                int i = Scegli("Riferimento delle quote", Quote.Select(r => r[1]).ToArray());
                if (i < 0) return 0;
                W(desc, Quote[i][1], 500); W(cod, Quote[i][0], 20); W(griglia, "", 300); W(msg, "", 300);
                unita = 0; tipo = 0;
                return 1;
            }));
            Reg(8, new D_SSS((c, d, e) => 1));
            Reg(9, new D_SSS((a, b, err) =>
            {
                try { trasf = Trasformazione(S(a), S(b)); return 1; }
                catch (Exception ex) { trasf = null; W(err, ex.Message, 256); return 0; }
            }));
            Reg(10, new D_Tr((ref double x, ref double y, ref double z, IntPtr err) =>
            {
                if (trasf == null) { W(err, "Sistema di coordinate non impostato", 256); return 0; }
                trasf.MathTransform.Transform(ref x, ref y);
                return 1;
            }));
            Reg(11, new D_I(() => { trasf = null; return 1; }));
            Reg(12, new D_Win((h, en) =>
            {
                Control c = Control.FromHandle(h);
                if (c == null) return 0;
                bool eraDisabilitato = !c.Enabled;
                c.Enabled = en != 0;
                return eraDisabilitato ? 1 : 0;
            }));
            Reg(13, new D_H(h => { (Control.FromHandle(h) as Form)?.Activate(); return h; }));
            Reg(14, new D_H(h => { Control.FromHandle(h)?.Focus(); return h; }));
            Reg(15, new D_I(() => 1));
            Reg(16, new D_V(() => { trasf = null; }));
        }

        static int InserisciImmagine(string file, string nome, double xo, double yo, double xu, double yu, double xv, double yv, string layer)
        {
            CADEntity e = CADDrawing.InserisciImmagine(file, nome, new Point3DMgd(xo, yo, 0), new Point3DMgd(xu, yu, 0), new Point3DMgd(xv, yv, 0));
            if (layer != null) { e.Imposta(8, layer); CADDrawing.AggiungiLayer(layer, null); }
            return 1;
        }

        static bool NomeImmagineUsato(string nome) { return CADDrawing.ImmagineInUso(nome); }

        /// <summary>Adds a HATCH with the boundary and colour of each closed polyline of the layer.</summary>
        static void Tratteggia(string layer)
        {
            foreach (CADEntity p in CADDrawing.Entita.Where(e => e.Tipo.EndsWith("POLYLINE") && e.Layer == layer).ToList())
            {
                CADDatoArrayMgd v = p.Valore(10) as CADDatoArrayMgd;
                if (v == null || v.GetCount() < 3) continue;
                Point3DMgd a = v[0].GetPunto(), b = v[v.GetCount() - 1].GetPunto();
                if (!(Convert.ToInt32(p.Valore(70) ?? 0) == 1 || (a.x == b.x && a.y == b.y))) continue;
                CADDatoArrayMgd d = new CADDatoArrayMgd();
                foreach (CADDatoArrayMgd.CADDato x in p.Dati)
                    if (x.Codice == 8 || x.Codice == 10 || x.Codice == 62 || (x.Codice >= 10201 && x.Codice <= 10203)) d.Add(x);
                CADDrawing.Aggiungi("HATCH", d);
            }
        }

        static void Reg(int i, Delegate d)
        {
            vivi.Add(d);
            cdnative_register(i, Marshal.GetFunctionPointerForDelegate(d));
        }

        static string S(IntPtr p) => p == IntPtr.Zero ? null : Marshal.PtrToStringUni(p);

        /// <summary>Writes s into a caller's wide-char buffer of cap characters, NUL-terminated.</summary>
        static void W(IntPtr p, string s, int cap)
        {
            if (p == IntPtr.Zero) return;
            char[] c = (s.Length >= cap ? s.Substring(0, cap - 1) : s).ToCharArray();
            Marshal.Copy(c, 0, p, c.Length);
            Marshal.WriteInt16(p, c.Length * 2, 0);
        }

        /// <summary>The transformation between two of the Sistemi codes (x = east / longitude, y = north / latitude).</summary>
        public static ICoordinateTransformation Trasformazione(string da, string a)
        {
            return new CoordinateTransformationFactory().CreateFromCoordinateSystems(Sistema(da), Sistema(a));
        }

        static CoordinateSystem Sistema(string cod)
        {
            switch ((cod ?? "").ToUpperInvariant())
            {
                case "WGS84": return GeographicCoordinateSystem.WGS84;
                case "ITALY-W": return GaussBoaga(9, 1500000);
                case "ITALY-E": return GaussBoaga(15, 2520000);
                case "UTM84-32N": return ProjectedCoordinateSystem.WGS84_UTM(32, true);
                case "UTM84-33N": return ProjectedCoordinateSystem.WGS84_UTM(33, true);
                case "UTM84-34N": return ProjectedCoordinateSystem.WGS84_UTM(34, true);
            }
            throw new ArgumentException("Sistema di coordinate sconosciuto: " + cod);
        }

        static CoordinateSystem GaussBoaga(int meridiano, int falsoEst)
        {
            return new CoordinateSystemFactory().CreateFromWkt(
                "PROJCS[\"Monte Mario / Gauss-Boaga\",GEOGCS[\"Monte Mario\",DATUM[\"Monte_Mario\",SPHEROID[\"International 1924\",6378388,297]," +
                "TOWGS84[-104.1,-49.1,-9.9,0.971,-2.917,0.714,-11.68]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]]," +
                "PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"latitude_of_origin\",0],PARAMETER[\"central_meridian\"," + meridiano + "]," +
                "PARAMETER[\"scale_factor\",0.9996],PARAMETER[\"false_easting\"," + falsoEst + "],PARAMETER[\"false_northing\",0],UNIT[\"metre\",1]]");
        }

        static int ScegliDaLista(string titolo, string[] voci)
        {
            using (Form f = new Form { Text = titolo, Width = 360, Height = 260, StartPosition = FormStartPosition.CenterScreen })
            {
                ListBox lb = new ListBox { Dock = DockStyle.Fill };
                lb.Items.AddRange(voci);
                lb.SelectedIndex = 0;
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                f.Controls.Add(lb); f.Controls.Add(ok);
                f.AcceptButton = ok;
                lb.DoubleClick += (s, e) => { f.DialogResult = DialogResult.OK; };
                return f.ShowDialog() == DialogResult.OK ? lb.SelectedIndex : -1;
            }
        }
    }
}
