/*
 * Lets the user pick a destination map coordinate system (and, through requestGeoid, a destination
 * geoid) and wraps native coordinate-transformation libraries that convert points into it. On load
 * the form reads the saved choices from a key: value ini file in the CD path, or writes one with
 * defaults, then calls LoadTrasLibs. The chosen system code lives in sistemaOut and its
 * description in sistOutDesc, which the read-only text box shows; buttonSys replaces both through
 * the native picker. SetSysCoord hands WGS84 and sistemaOut to trasfCoordUtils.dll,
 * TrasformaCoordinate converts one point in place, and FreeSysCoord calls that library's Libera
 * entry.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace melmero
{
    public partial class SysCoordForm : Form
    {
        /// <summary>
        /// Its TrMsg call supplies the text for the validation, geoid and ini error messages.
        /// </summary>
        private IDizionarioMgd diz;
        
        private int origHgt;

        //Coordinate Systems
        private string cdpath;
        /// <summary>
        /// Description of the destination system; it is what tb_sys shows and is saved under the
        /// locsysDesc key.
        /// </summary>
        private string sistOutDesc;
        /// <summary>
        /// Used both as the ini file name (cdpath + product + ".ini") and as the caption of the ini
        /// error messages.
        /// </summary>
        private string product;
        /// <summary>
        /// lastSavePath, kmlOpenPath and lastDTMgridDim are only carried between readIni and
        /// writeIni in this class.
        /// </summary>
        private string lastSavePath;
        private string kmlOpenPath;
        /// <summary>
        /// Fallback values used when no ini exists, when a line has an unknown key, or when reading
        /// fails.
        /// </summary>
        private string defaultSys;
        private string defaultSysDesc;
        private string fileIni;
        private string lastDTMgridDim;
        
        /// <summary>
        /// Source and destination codes passed to SetSistCart; the source stays WGS84, the
        /// destination comes from the ini, the defaults or requestSystemCoord.
        /// </summary>
        private StringBuilder sistemaIn;
        private StringBuilder sistemaOut;

        //Geoid
        private StringBuilder geoidIn;
        /// <summary>
        /// Copied from geoidIn in the Load handler, so it is EGM96.
        /// </summary>
        private string defaultGeoidOut;
        /// <summary>
        /// Code, description, grid path, interpolation type and unit chosen through requestGeoid;
        /// code, description and unit are also loaded from and saved to the ini.
        /// </summary>
        private string geoidcode;
        private string geoidDesc;
        private string defaultGeoidDesc;
        private string fullpathgrid;
        private int tipoInterp;
        private int unit;
        /// <summary>
        /// Set to 2 in the Load handler; a missing unit key in an existing ini still leaves unit at
        /// 0, not 2.
        /// </summary>
        private int defaultUnit;

        /// <summary>
        /// Appended on its own line after the file name in the ini read and write error messages.
        /// </summary>
        private string msgContinue = "";

        private string mapgeoref_path = "";
        private string mapgeoref_importpath = "";
        private string imgFile = "";
        private string imgTxtFile = "";
        private string pointsFile = "";

        /// <summary>
        /// InitializeComponent runs first so the designer controls exist; the WGS84 and EGM96
        /// buffers are set again with the same values in the Load handler.
        /// </summary>
        public SysCoordForm(IDizionarioMgd _diz)
        {
            InitializeComponent();

            this.diz = _diz;
            
            sistemaIn = new StringBuilder("WGS84", 64);
            geoidIn = new StringBuilder("EGM96", 500);
        }


        /// <summary>
        /// If the picker returns 0 the text box keeps its previous description; otherwise it shows
        /// the newly chosen one.
        /// </summary>
        private void buttonSys_Click(object sender, EventArgs e)
        {
            if (!this.requestSystemCoord())
                return;

            tb_sys.Clear();
            tb_sys.Text = this.sistOutDesc;
        }

        /// <summary>
        /// Opens the native system picker through InizializzaDesc with empty buffers of capacity
        /// 20, 500 and 10 for code, description and projection code. A 0 result returns false and
        /// leaves sistemaOut and sistOutDesc untouched; otherwise the code becomes the new
        /// sistemaOut (capacity 64) and the description the new sistOutDesc.
        /// </summary>
        public bool requestSystemCoord()
        {
            StringBuilder cod = new StringBuilder("", 20);
            StringBuilder desc = new StringBuilder("", 500);
            StringBuilder codProj = new StringBuilder("", 10);

            //se la chiamata alla funzione di dll ritorna 0 usciamo dal comando
            if (InizializzaDesc(cod, desc, codProj) == 0)
                return false;
            //setta il sistema di coordinate di output
            sistemaOut = new StringBuilder(cod.ToString(), 64);
            //setta la descrizione del sistema di output
            sistOutDesc = desc.ToString();

            return true;
        }

        /// <summary>
        /// Asks the native geoid picker for a destination geoid, repeating until the user picks
        /// something other than WGS84 or LOC, then stores code, description, grid path,
        /// interpolation type and unit in the fields. Returns false, leaving the fields as they
        /// were, as soon as gestioneQuote returns 0.
        /// </summary>
        public bool requestGeoid()
        {
            int unit = 0, tipoInter = 0;

            StringBuilder geoidDescription = new StringBuilder("", 500);
            StringBuilder geoidCode = new StringBuilder("", 20);
            // By the parameter order of gestioneQuote, fileGridGeoid fills its nomeGriglia slot
            // and the local nomeGriglia fills its msg slot, so fileGridGeoid is what ends up in
            // fullpathgrid.
            StringBuilder fileGridGeoid = new StringBuilder("", 300);
            StringBuilder nomeGriglia = new StringBuilder("", 300);

            bool ok = false;
            // The buffers are reused across passes, so after a rejected choice the previous code
            // and description go back to gestioneQuote as input ([In, Out]).
            while (!ok)
            {
                if (gestioneQuote(geoidDescription, geoidCode, ref unit, fileGridGeoid, ref tipoInter, nomeGriglia) == 0)
                    return false;

                // Example: picking LOC shows the warning and continue reopens the picker; only a 0
                // result or a different code leaves the loop.
                if (geoidCode.ToString() == "WGS84" || geoidCode.ToString() == "LOC")
                {
                    MessageBox.Show(this.diz.TrMsg("Geoide selezionato non corretto. Selezionare un altro Geoide di destinazione"), this.diz.TrMsg("Selezione del Geoide destinazione"));
                    continue;
                }
                ok = true;
            }
            //setta il geoide
            this.geoidcode = (geoidCode == null ? string.Empty : geoidCode.ToString());
            this.geoidDesc = (geoidDescription == null ? string.Empty : geoidDescription.ToString());
            this.fullpathgrid = (fileGridGeoid == null ? string.Empty : fileGridGeoid.ToString());
            this.tipoInterp = tipoInter;
            // this.unit is the field; the bare unit is the local filled by gestioneQuote.
            this.unit = unit;

            return true;
        }


        /// <summary>
        /// tb_sys is read-only, so its text only comes from the Load handler or buttonSys_Click; an
        /// ini without a locsysDesc line leaves it empty and OK is then refused.
        /// </summary>
        private bool isOK()
        {
            if (tb_sys.Text == "")
            {
                MessageBox.Show(null, this.diz.TrMsg("Definire il sistema cartografico di destinazione!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }


        public int SetSysCoord()
        {
            string logErr = "";
            // Gives SetSistCart a 256-character buffer for its error text; a SetSistGeod failure
            // copies its ref-string text into the same builder so one message box serves both.
            StringBuilder errMsg = new StringBuilder(256);
            // Needs sistemaOut to be set by SysCoordForm_Load or by a successful
            // requestSystemCoord. Otherwise the ToString call below throws on null. SetSistGeod is
            // called before SetSistCart. A result of 0 from either shows its error text and
            // returns 0.
            int res = SetSistGeod(null, null, ref logErr);

            if (res != 0)
                res = SetSistCart(sistemaIn.ToString(), sistemaOut.ToString(), errMsg);
            else
                errMsg.Append(logErr);

            if (res == 0)
            {
                MessageBox.Show(errMsg.ToString(), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            // 1 means both native calls returned nonzero.
            return 1;
        }

        /// <summary>
        /// The three values go by reference so the native code can overwrite them in place, errMsg
        /// receives any error text, and the native result is returned unchanged.
        /// </summary>
        public int TrasformaCoordinate(ref double lon, ref double lat, ref double elev, StringBuilder errMsg)
        {
            return Trasforma(ref lon, ref lat, ref elev, errMsg);
        }

        public int FreeSysCoord()
        {
            return LiberaTrasfCoordUtils();
        }

        #region DLLs
        //import images
        [DllImport("pimm.arx", EntryPoint = "insertImage3Points", CharSet = CharSet.Unicode)]
        private static extern bool insertImage3Points([MarshalAs(UnmanagedType.LPWStr)]string filename,
                                                       [MarshalAs(UnmanagedType.LPWStr)]string imagename,
                                                       [In, MarshalAs(UnmanagedType.R8)]double xor,
                                                       [In, MarshalAs(UnmanagedType.R8)]double yor,
                                                       [In, MarshalAs(UnmanagedType.R8)]double xu,
                                                       [In, MarshalAs(UnmanagedType.R8)]double yu,
                                                       [In, MarshalAs(UnmanagedType.R8)]double xv,
                                                       [In, MarshalAs(UnmanagedType.R8)]double yv);

        /// <summary>
        /// StringBuilder arguments are passed as UTF-16 buffers sized by their capacity, so callers
        /// must allocate enough room for what the picker writes.
        /// </summary>
        [DllImport("GestSistCoordinate.dll", EntryPoint = "InizializzaDesc", CharSet = CharSet.Unicode)]
        public static extern int InizializzaDesc([MarshalAs(UnmanagedType.LPWStr)]StringBuilder Codice,
                                                    [MarshalAs(UnmanagedType.LPWStr)]StringBuilder Descrizione,
                                                    [MarshalAs(UnmanagedType.LPWStr)]StringBuilder cod_proj);
        /// <summary>
        /// Marked [In, Out], the PtMgd array is marshaled both ways so changes the native code
        /// makes to its elements are copied back.
        /// </summary>
        [DllImport("TestDll2005.dll", EntryPoint = "TrasformaPtArray", CharSet = CharSet.Unicode)]
        private static extern int TrasformaPtArray([MarshalAs(UnmanagedType.LPWStr)]StringBuilder sistemaIn,
                                                    [MarshalAs(UnmanagedType.LPWStr)]StringBuilder sistemaOut,
                                                    [MarshalAs(UnmanagedType.I4)]int arraylen,
                                                    [In, Out]PtMgd[] ptArray);
        /// <summary>
        /// Every argument is [In, Out]: the StringBuilder contents go in as input and the two ints
        /// go by reference, so the picker can both read and overwrite them.
        /// </summary>
        [DllImport("GestioneSistemiQuote.dll", EntryPoint = "gestioneQuote", CharSet = CharSet.Unicode)]
        public static extern int gestioneQuote([In, Out, MarshalAs(UnmanagedType.LPWStr)]StringBuilder Descrizione,
                                                [In, Out, MarshalAs(UnmanagedType.LPWStr)]StringBuilder Codice,
                                                [In, Out, MarshalAs(UnmanagedType.I4)] ref int unita,
                                                [In, Out, MarshalAs(UnmanagedType.LPWStr)]StringBuilder nomeGriglia,
                                                [In, Out, MarshalAs(UnmanagedType.I4)] ref int tipoInterp,
                                                [In, Out, MarshalAs(UnmanagedType.LPWStr)]StringBuilder msg);
        /// <summary>
        /// The TestDll2005.dll entries declare no CallingConvention, so the platform default
        /// applies, unlike the trasfCoordUtils.dll imports below, which use Cdecl.
        /// </summary>
        [DllImport("TestDll2005.dll", EntryPoint = "SetGeoid", CharSet = CharSet.Unicode)]
        public static extern int SetGeoid(  [MarshalAs(UnmanagedType.I4)] int source,
                                            [MarshalAs(UnmanagedType.LPWStr)]StringBuilder geoidcode,
                                            [MarshalAs(UnmanagedType.LPWStr)]StringBuilder gridfullpath,
                                            [MarshalAs(UnmanagedType.I4)] int tipoInterp,
                                            [MarshalAs(UnmanagedType.I4)] int unita);
        [DllImport("TestDll2005.dll", EntryPoint = "LoadTrasLibs", CharSet = CharSet.Unicode)]
        public static extern int LoadTrasLibs();
        [DllImport("TestDll2005.dll", EntryPoint = "LiberaTutto", CharSet = CharSet.Unicode)]
        public static extern void LiberaTutto();
        [DllImport("TestDll2005.dll", EntryPoint = "TrasformaPtArrayOnGeoids", CharSet = CharSet.Unicode)]
        private static extern int TrasformaPtArrayOnGeoids( [MarshalAs(UnmanagedType.LPWStr)]StringBuilder sistemaIn,
                                                            [MarshalAs(UnmanagedType.LPWStr)]StringBuilder sistemaOut,
                                                            [MarshalAs(UnmanagedType.I4)]int arraylen,
                                                            [In, Out]PtMgd[] ptArray);
        /// <summary>
        /// Returns its error text through a ref string rather than a StringBuilder; SetSysCoord
        /// passes null for both code and description.
        /// </summary>
        [DllImport("trasfCoordUtils.dll", EntryPoint = "SetSistGeod", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetSistGeod(  [MarshalAs(UnmanagedType.LPWStr)]string codice,
                                                [MarshalAs(UnmanagedType.LPWStr)]string descrizione,
                                                [MarshalAs(UnmanagedType.LPWStr)]ref string errMessage);

        /// <summary>
        /// SetSysCoord passes the source code as codice and the destination code as descrizione.
        /// </summary>
        [DllImport("trasfCoordUtils.dll", EntryPoint = "SetSistCart", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetSistCart(  [MarshalAs(UnmanagedType.LPWStr)]string codice,
                                                [MarshalAs(UnmanagedType.LPWStr)]string descrizione,
                                                [MarshalAs(UnmanagedType.LPWStr)]StringBuilder errMessage);
        [DllImport("trasfCoordUtils.dll", EntryPoint = "Trasforma", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Trasforma([MarshalAs(UnmanagedType.R8)]ref double Longitudine_Est,
                                            [MarshalAs(UnmanagedType.R8)]ref double Latitudine_Nord,
                                            [MarshalAs(UnmanagedType.R8)]ref double Quota,
                                            [MarshalAs(UnmanagedType.LPWStr)]StringBuilder errMessage);
        [DllImport("trasfCoordUtils.dll", EntryPoint = "Libera", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LiberaTrasfCoordUtils();
        #endregion

        /// <summary>
        /// Prepares state before the dialog shows: defaults, then the ini values or a freshly
        /// written ini, then the native transformation libraries. Both branches end with tb_sys
        /// showing sistOutDesc.
        /// </summary>
        private void SysCoordForm_Load(object sender, EventArgs e)
        {
            origHgt = Height;

            cdpath = CDProjectManager.Utils().GetCDPath();
            // The ini path is the CD path with product and .ini appended directly, with no
            // separator added.
            fileIni = cdpath + this.product + ".ini";

            fullpathgrid = "";
            sistemaIn = new StringBuilder("WGS84", 64);
            geoidIn = new StringBuilder("EGM96", 500);
            tipoInterp = 0;
            defaultUnit = 2;

            // The defaults are assigned before readIni runs because its fallback branches copy
            // them.
            defaultSys = "ITALY-E";
            defaultSysDesc = "Italy, Gauss-Boaga, Fuso Est";
            defaultGeoidDesc = "geoide EGM96";
            defaultGeoidOut = geoidIn.ToString();

            //init var reading an ini file
            if (File.Exists(fileIni))
            {
                string sysOut = null;
                
                // The second out argument receives the value of the "locsys:" key, so sysOut
                // holds the saved system code and sistemaOut is built from it. The
                // saved "geoid out:" value lands in geoidcode.
                this.readIni(fileIni, out this.lastSavePath, out sysOut, out this.sistOutDesc, out this.kmlOpenPath, out this.geoidcode, out this.geoidDesc, out this.unit, out this.lastDTMgridDim);
                // If the ini has no locsys line, sysOut is empty and so is the destination code.
                this.sistemaOut = new StringBuilder(sysOut, 64);
                
                this.tb_sys.Text = this.sistOutDesc;
            }
            else
            {
                // Trim strips leading and trailing backslashes, e.g. C:\CD\ becomes C:\CD.
                this.lastSavePath = cdpath.Trim('\\');
                this.kmlOpenPath = this.lastSavePath;
                this.sistemaOut = new StringBuilder(this.defaultSys, 64);
                this.sistOutDesc = this.defaultSysDesc;
                this.geoidcode = this.defaultGeoidOut;
                this.geoidDesc = this.defaultGeoidDesc;
                this.unit = this.defaultUnit;

                // The using disposes the stream File.Create opens, releasing the handle before
                // writeIni opens the same file with a StreamWriter.
                using (File.Create(this.fileIni))
                { }
                // lastDTMgridDim has not been assigned on this path, so its line is written as
                // "lastDTMgrid: " with no value.
                this.writeIni(this.fileIni, this.lastSavePath, this.sistemaOut.ToString(), this.sistOutDesc, this.kmlOpenPath, this.geoidcode, this.geoidDesc, this.unit.ToString(), this.lastDTMgridDim);

                this.tb_sys.Text = this.sistOutDesc;
            }

            //Load transformation libraries on form load
            LoadTrasLibs();
        }

        /// <summary>
        /// Parses the key: value lines writeIni produces. Each out starts empty or 0, so a key
        /// absent from the file keeps that value; a recognised line drops its prefix and trims,
        /// e.g. "locsys: ITALY-E" gives "ITALY-E". A later line with the same key overwrites an
        /// earlier one.
        /// </summary>
        private void readIni(string file, out string path, out string sysOut, out string sysDescription, out string kmlPath, out string geoidOut, out string geoidOutDesc, out int unit, out string lastDTMgridDimension)
        {
            path = "";
            sysOut = "";
            sysDescription = "";
            kmlPath = "";
            geoidOut = "";
            geoidOutDesc = "";
            unit = 0;
            lastDTMgridDimension = "";

            bool okRead = true;

            try
            {
                using (StreamReader r = new StreamReader(file))
                {
                    string line;

                    // The loop ends at end of file or after the line that set okRead to false, so
                    // nothing past an unrecognised line is used.
                    while ((line = r.ReadLine()) != null & okRead)
                    {
                        if (line.StartsWith("lastSavePath:"))
                        {
                            line = line.Substring("lastSavePath:".Length).Trim();
                            path = line;
                        }
                        else if (line.StartsWith("locsys:"))
                        {
                            line = line.Substring("locsys:".Length).Trim();
                            sysOut = line;
                        }
                        else if (line.StartsWith("locsysDesc:"))
                        {
                            line = line.Substring("locsysDesc:".Length).Trim();
                            sysDescription = line;
                        }
                        else if (line.StartsWith("kmlPath:"))
                        {
                            line = line.Substring("kmlPath:".Length).Trim();
                            kmlPath = line;
                        }
                        else if (line.StartsWith("geoid out:"))
                        {
                            line = line.Substring("geoid out:".Length).Trim();
                            geoidOut = line;
                        }
                        else if (line.StartsWith("geoid desc:"))
                        {
                            line = line.Substring("geoid desc:".Length).Trim();
                            geoidOutDesc = line;
                        }
                        else if (line.StartsWith("unit:"))
                        {
                            line = line.Substring("unit:".Length).Trim();
                            // A non-integer unit throws into the catch, which replaces the values
                            // with defaults and reports the error.
                            if (!int.TryParse(line, out unit))
                                throw new Exception();
                        }
                        else if (line.StartsWith("lastDTMgrid:"))
                        {
                            line = line.Substring("lastDTMgrid:".Length).Trim();
                            lastDTMgridDimension = line;
                        }
                        else
                        {
                            // Any other line, including a blank one, resets the main values to the
                            // defaults; kmlPath and lastDTMgridDimension keep what earlier lines
                            // gave them, and path gets cdpath without trimming.
                            path = cdpath;
                            sysOut = this.defaultSys;
                            sysDescription = this.defaultSysDesc;
                            geoidOut = this.defaultGeoidOut;
                            geoidOutDesc = this.defaultGeoidDesc;
                            unit = this.defaultUnit;
                            okRead = false;
                        }
                    }
                }
            }
            catch
            {
                // Reached on an unparsable unit or any I/O error opening or reading the file;
                // kmlPath follows the trimmed CD path, while lastDTMgridDimension keeps what was
                // read before the failure.
                path = cdpath.Trim('\\');
                sysOut = this.defaultSys;
                sysDescription = this.defaultSysDesc;
                kmlPath = path;
                geoidOut = this.defaultGeoidOut;
                geoidOutDesc = this.defaultGeoidDesc;
                unit = this.defaultUnit;
                okRead = false;

                string msg = diz.TrMsg("Errore in fase di lettura del file:");
                MessageBox.Show(msg + " " + fileIni + "\n" + msgContinue, this.product);
            }
        }

        /// <summary>
        /// Rewrites the whole file in the fixed key order readIni recognises, with a space after
        /// each colon that readIni's Trim removes. A null value is written as empty. Any exception
        /// is shown in a message box and not rethrown.
        /// </summary>
        private void writeIni(string file, string path, string sysOut, string sysDescription, string kmlPath, 
                                string geoidOut, string geoidOutDesc, string unit, string dtmGridDim)
        {
            try
            {
                using (StreamWriter w = new StreamWriter(file, false))
                {
                    w.WriteLine("lastSavePath: " + path);
                    w.WriteLine("locsys: " + sysOut);
                    w.WriteLine("locsysDesc: " + sysDescription);
                    w.WriteLine("kmlPath: " + kmlPath);
                    w.WriteLine("geoid out: " + geoidOut);
                    w.WriteLine("geoid desc: " + geoidOutDesc);
                    w.WriteLine("unit: " + unit);
                    w.WriteLine("lastDTMgrid: " + dtmGridDim);

                    w.Flush();
                    w.Close();
                }
            }
            catch
            {
                string msg = diz.TrMsg("Errore in fase di scrittura del file:");
                MessageBox.Show(msg + " " + fileIni + "\n" + msgContinue, this.product);
            }
        }

        /// <summary>
        /// Only a close with DialogResult OK, as buttonOK sets, is checked: if isOK fails the close
        /// is cancelled and the dialog stays open. Every other close proceeds.
        /// </summary>
        private void SysCoordForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK && !this.isOK())
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
        }



    }
}
