/*
 * Dialog that runs the external MapTiles program and then brings the images and 3D points it
 * produces into the current CAD drawing. On load it reads the destination cartographic system from
 * an ini file, or creates that file with defaults, and loads the native transformation libraries;
 * the "..." button can pick another system. Closing with OK runs Import, which starts
 * maptiles.exe, waits for it to exit, and reads the log it leaves, one file path per line. A
 * pnts.dat path goes to ImportMapTilesPoints and any other existing path to ImportMapTilesImage;
 * both decrypt stored coordinates, transform them from WGS84 to the chosen system and draw into
 * the drawing. Native transformation state is released when the form closes.
 */
using Quatania.ACADTranslatorMgd;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDMap;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Irisa;

using DotSpatial.Data;
using DotSpatial.Topology;

namespace melmero
{
    /// <summary>
    /// The actual import runs inside FormClosing, so the UI thread is blocked while maptiles.exe
    /// runs and while its output is drawn.
    /// </summary>
    public class MapTilesForm : Form
    {
        /// <summary>
        /// diz translates every message shown to the user; it must be set before anything calls
        /// TrMsg.
        /// </summary>
        public MapTilesForm(IDizionarioMgd _diz)
        {
            InitializeComponent();

            diz = _diz;

            // The CD path is joined without a separator, so a CD path of C:\CD\ gives
            // C:\CD\MapTiles. If that folder is missing the constructor returns early, leaving the
            // log path, the form title and the button text unset.
            maptiles_path = CDProjectManager.Utils().GetCDPath() + "MapTiles";
            if (!Directory.Exists(maptiles_path))
            {
                MessageBox.Show(null, diz.TrMsg("Software \"MapTiles\" non installato!"), "CIVIL Design"
                , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // maptiles.exe is expected to write this log; Import deletes it before each launch so
            // an old file list is never re-read.
            maptiles_importpaths = maptiles_path + "\\MapTiles.log";
            boundsFile = maptiles_path + "\\Bounds";
            // Source system for every transform; Load assigns the same value again.
            sistemaIn = new StringBuilder("WGS84", 64);

            product = "cdgeimp";

            this.Text = diz.TrMsg("Importazione mappe / modelli ");
            buttonOK.Text = diz.TrMsg("Importa");
        }

        #region event handlers

        /// <summary>
        /// The text box changes only after the native picker succeeds, so a cancelled pick leaves
        /// the current system and its description as they were. The new choice is held in
        /// sistemaOut and is not written back to the ini file here.
        /// </summary>
        private void buttonSys_Click(object sender, EventArgs e)
        {
            if (!requestSystemCoord())
                return;

            tb_sys.Clear();
            tb_sys.Text = sistOutDesc;
        }

        #endregion

        #region dll import

        /// <summary>
        /// Inserts the image file into the drawing from three placed corners; a false return makes
        /// ImportMapTilesImage report failure.
        /// </summary>
        [DllImport("pimm.arx", CharSet = CharSet.Unicode, EntryPoint = "insertImage3Points")]
        static extern bool insertImage3Points([MarshalAs(UnmanagedType.LPWStr)] string filename, [MarshalAs(UnmanagedType.LPWStr)] string imagename
                                        , [MarshalAs(UnmanagedType.R8), In]double xor, [MarshalAs(UnmanagedType.R8), In]double yor
                                        , [MarshalAs(UnmanagedType.R8), In]double xu, [MarshalAs(UnmanagedType.R8), In]double yu
                                        , [MarshalAs(UnmanagedType.R8), In]double xv, [MarshalAs(UnmanagedType.R8), In]double yv);

        /// <summary>
        /// A nonzero return is treated as "an image with this name is already in the drawing", and
        /// that file is skipped.
        /// </summary>
        [DllImport("pimm.arx", CharSet = CharSet.Unicode, EntryPoint = "imageNameAlreadyInUse")]
        static extern int imageNameAlreadyInUse([MarshalAs(UnmanagedType.LPWStr)] string imageName);

        /// <summary>
        /// Native system picker: fills the code and description buffers and returns 0 when nothing
        /// was chosen.
        /// </summary>
        [DllImport("GestSistCoordinate.dll", CharSet = CharSet.Unicode, EntryPoint = "InizializzaDesc")]
        public static extern Int32 InizializzaDesc([MarshalAs(UnmanagedType.LPWStr)] StringBuilder Codice, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder Descrizione, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder cod_proj);

        /// <summary>
        /// Transforms arraylen points in place ([In, Out]) from sistemaIn to sistemaOut; 0 means
        /// failure.
        /// </summary>
        [DllImport("TestDll2005.dll", CharSet = CharSet.Unicode, EntryPoint = "TrasformaPtArray")]
        static extern int TrasformaPtArray([MarshalAs(UnmanagedType.LPWStr)] StringBuilder sistemaIn, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder sistemaOut
                                            , [MarshalAs(UnmanagedType.I4)] int arraylen, [In, Out] PtMgd[] ptArray);

        [DllImport("GestioneSistemiQuote.dll", CharSet = CharSet.Unicode, EntryPoint = "gestioneQuote")]
        public static extern Int32 gestioneQuote([In, Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder Descrizione, [In, Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder Codice
                                                                , [In, Out] [MarshalAs(UnmanagedType.I4)] ref int unita, [In, Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder nomeGriglia
                                                                , [In, Out] [MarshalAs(UnmanagedType.I4)] ref int tipoInterp, [In, Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder msg);

        [DllImport("TestDll2005.dll", CharSet = CharSet.Unicode, EntryPoint = "SetGeoid")]
        public static extern Int32 SetGeoid([MarshalAs(UnmanagedType.I4)] Int32 source, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder geoidcode
                                                                , [MarshalAs(UnmanagedType.LPWStr)] StringBuilder gridfullpath, [MarshalAs(UnmanagedType.I4)] Int32 tipoInterp
                                                                , [MarshalAs(UnmanagedType.I4)] int unita);

        /// <summary>
        /// Called at the end of Load; LiberaTutto, called in FormClosing, is its counterpart.
        /// </summary>
        [DllImport("TestDll2005.dll", CharSet = CharSet.Unicode, EntryPoint = "LoadTrasLibs")]
        public static extern Int32 LoadTrasLibs();

        [DllImport("TestDll2005.dll", CharSet = CharSet.Unicode, EntryPoint = "LiberaTutto")]
        public static extern void LiberaTutto();

        [DllImport("TestDll2005.dll", CharSet = CharSet.Unicode, EntryPoint = "TrasformaPtArrayOnGeoids")]
        static extern int TrasformaPtArrayOnGeoids([MarshalAs(UnmanagedType.LPWStr)] StringBuilder sistemaIn, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder sistemaOut
                                            , [MarshalAs(UnmanagedType.I4)] int arraylen, [In, Out] PtMgd[] ptArray);

        /// <summary>
        /// SetSistGeod, SetSistCart, Trasforma and Libera form one session: set both systems,
        /// transform point by point, then release.
        /// </summary>
        [DllImport("trasfCoordUtils.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SetSistGeod([MarshalAs(UnmanagedType.LPWStr)] string codice, [MarshalAs(UnmanagedType.LPWStr)] string descrizione, [MarshalAs(UnmanagedType.LPWStr)] ref string errMessage);

        [DllImport("trasfCoordUtils.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SetSistCart([MarshalAs(UnmanagedType.LPWStr)] string codice, [MarshalAs(UnmanagedType.LPWStr)] string descrizione
                                        , [MarshalAs(UnmanagedType.LPWStr)] StringBuilder errMessage);

        /// <summary>
        /// Transforms a single point in place through its ref arguments; on a 0 return errMessage
        /// holds the reason.
        /// </summary>
        [DllImport("trasfCoordUtils.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Trasforma([MarshalAs(UnmanagedType.R8)] ref double Longitudine_Est, [MarshalAs(UnmanagedType.R8)] ref double Latitudine_Nord
                                                , [MarshalAs(UnmanagedType.R8)] ref double Quota, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder errMessage);

        [DllImport("trasfCoordUtils.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Libera")]
        public static extern Int32 LiberaTrasfCoordUtils();



        #endregion

        #region fields

        /// <summary>
        /// Always empty; it is appended to ini read and write error messages.
        /// </summary>
        string msgContinue = "";

        string maptiles_path = "";
        string maptiles_importpaths = "";

        /// <summary>
        /// Shared state between Import and the two import methods: Import sets imgFile or
        /// pointsFile, and imgMrfFile, before each call, and the callees read them instead of
        /// taking parameters.
        /// </summary>
        string imgFile = "";
        string imgMrfFile = "";
        string pointsFile = "";
        /// <summary>
        /// Used twice: as the suffix that marks a log entry as the points file, and as the input
        /// from which the points decryption key is built.
        /// </summary>
        string pntsFileName = "\\pnts.dat";
        string boundsFile = "";


        private IDizionarioMgd diz;
        private int origHgt;

        string cdpath;
        string sistOutDesc;
        string product;

        string lastSavePath;
        string kmlOpenPath;

        string defaultSys;
        string defaultSysDesc;
        string fileIni;
        string lastDTMgridDim;

        /// <summary>
        /// Source and destination system codes passed to the native transforms; sistemaOut comes
        /// from the ini file, the defaults or the picker.
        /// </summary>
        private StringBuilder sistemaIn;
        private StringBuilder sistemaOut;

        /// <summary>
        /// Height unit read from or written to the ini file; defaultUnit (2) is used when the file
        /// is missing or unreadable.
        /// </summary>
        int unit;
        int defaultUnit;

        #endregion

        #region methods

        /// <summary>
        /// The local sistOutDesc hides the field, so the description reaches the form only through
        /// this.sistOutDesc. The code is copied into a 64-character builder for the transform
        /// calls; cod_proj is filled but not used.
        /// </summary>
        public bool requestSystemCoord()
        {
            StringBuilder cod_sys = new StringBuilder("", 20);
            StringBuilder sistOutDesc = new StringBuilder("", 500);
            StringBuilder cod_proj = new StringBuilder("", 10);
            if (InizializzaDesc(cod_sys, sistOutDesc, cod_proj) == 0)
                return false;
            sistemaOut = new StringBuilder(cod_sys.ToString(), 64);
            this.sistOutDesc = sistOutDesc.ToString();
            return true;
        }

        IContainer components = null;
        Button buttonSys;
        Label label3;
        TextBox tb_sys;
        Button buttonOK;
        Button buttonCancel;

        /// <summary>
        /// Returns false when no destination system is set, when the log is missing after MapTiles
        /// exits, when the points import fails or when anything throws; image failures are reported
        /// one by one without stopping the loop. If the launch itself fails, the waiting block is
        /// skipped and the method returns true.
        /// </summary>
        private bool Import()
        {
            if (File.Exists(maptiles_importpaths))
                File.Delete(maptiles_importpaths);

            // The text box is filled from the description, so an empty box means no destination
            // system has been chosen.
            if (tb_sys.Text == "")
            {
                MessageBox.Show(null, diz.TrMsg("Definire il sistema cartografico di destinazione!"), "CIVIL Design"
                , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            Process process = new Process();
            // LaunchMapTiles returns 1 on success and 0 after showing its own error.
            if (LaunchMapTiles(ref process) != 0)
            {
                buttonOK.Enabled = false;
                buttonCancel.Enabled = false;
                buttonOK.Text = "Waiting...";
                // Buttons are disabled first because WaitForExit blocks the message loop until
                // maptiles.exe closes.
                process.WaitForExit();

                StreamReader strreader = null;
                try
                {
                    // No log after exit is treated as a run that produced nothing: the buttons are
                    // restored and nothing is reported.
                    if (!File.Exists(maptiles_importpaths))
                    {
                        buttonOK.Enabled = true;
                        buttonCancel.Enabled = true;
                        buttonOK.Text = diz.TrMsg("Importa");
                        return false;
                    }

                    strreader = new StreamReader(maptiles_importpaths);
                    if (strreader == null)
                    {
                        MessageBox.Show(null, diz.TrMsg("Importazione fallita! File da importare non trovati."), "CIVIL Design"
                        , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        buttonOK.Enabled = true;
                        buttonCancel.Enabled = true;
                        buttonOK.Text = diz.TrMsg("Importa");
                        return false;
                    }

                    // Each line is a full file path; lines that name files which no longer exist
                    // are ignored silently.
                    while (!strreader.EndOfStream)
                    {
                        imgFile = strreader.ReadLine();

                        if (File.Exists(imgFile))
                        {
                            // A path ending in \pnts.dat is the points file, and one failure there
                            // aborts the whole import. Any other path is an image.
                            if (imgFile.EndsWith(pntsFileName))
                            {
                                pointsFile = imgFile;

                                if (ImportMapTilesPoints() == 0)
                                {
                                    MessageBox.Show(diz.TrMsg("Problemi durante l'importazione dei punti"));
                                    strreader.Close();
                                    return false;
                                }
                            }
                            else
                            {
                                // The image's coordinates are expected in a file with the same
                                // name and the .mrf extension, in the same folder.
                                String directory = Path.GetDirectoryName(imgFile) + "\\";
                                String imgName = Path.GetFileNameWithoutExtension(imgFile);

                                imgMrfFile = directory + imgName + ".mrf";

                                // Duplicate names are skipped with a message, so a second run over
                                // the same tiles adds nothing new.
                                if (imageNameAlreadyInUse(imgName) != 0)
                                {
                                    MessageBox.Show(diz.TrMsg("Un immagine con nome : \"" + imgName + "\" risulta già inserita!"));
                                    continue;
                                }

                                if (ImportMapTilesImage() == 0)
                                {
                                    MessageBox.Show(diz.TrMsg("Problemi durante l'inserimento dell'immagine:\n\"" + imgFile + "\""));
                                    continue;
                                }
                            }
                        }

                    }

                    strreader.Close();
                }
                catch
                {
                    // Any exception while reading the log or importing ends the whole import with
                    // one generic message.
                    if (strreader != null)
                        strreader.Close();
                    MessageBox.Show(diz.TrMsg("Problemi durante l'importazione"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns 1 after drawing every valid point, 0 on any setup, read or transform failure.
        /// Each exit path through the catch or the end calls LiberaTrasfCoordUtils to end the
        /// session that was set up first.
        /// </summary>
        private int ImportMapTilesPoints()
        {
            string sexagesimalGrid = "";

            StringBuilder errMsg = new StringBuilder(256);

            // Both transformation setups must run before the first Trasforma call. A zero return of
            // either exits, releasing the transformation state, before the points file is opened.
            int geodResult = SetSistGeod(null, null, ref sexagesimalGrid);

            if (SetSistCart(sistemaIn.ToString(), sistemaOut.ToString(), errMsg) == 0)
                geodResult = 0;

            if (geodResult == 0)
            {
                LiberaTrasfCoordUtils();
                return 0;
            }

            // The key is not stored in the points file: it is recomputed by encrypting the
            // constant pntsFileName, so encryption and decryption must both use that same value.
            CryptographyManager crm = new CryptographyManager();
            string key = crm.Encrypt(pntsFileName);

            // The file is opened before the try, so a failure to open it propagates to Import's
            // catch.
            FileStream fileReader = File.Open(pointsFile, FileMode.Open);
            BinaryReader stream = new BinaryReader(fileReader, Encoding.ASCII);
            char[] split = { ';' };

            double x = 0.0;
            double y = 0.0;
            double z = 0.0;
            double zQuota = 0.0; ;

            IEntityUtilsMgd entityUtils = CADFactory.GetEntityUtils();

            FormWait form = null;

            try
            {
                // Layout: an Int32 record count, then that many length-prefixed strings, each
                // encrypted text that decrypts to "x;y;z".
                int count = stream.ReadInt32();

                // The progress dialog is sized to the full record count but advances only for
                // points that are actually drawn.
                form = new FormWait(count, "Attendere...", "Disegno punti", diz);
                form.Show();
                form.Refresh();

                string encryptedData = "";

                for (int i = 0; i < count; i++)
                {
                    encryptedData = stream.ReadString();
                    string[] decryptedData = crm.Decrypt(encryptedData, key).Split(split);

                    // Records that do not split into exactly three fields are skipped; a field
                    // that fails to parse becomes 0.
                    if (decryptedData.Length == 3)
                    {
                        double.TryParse(decryptedData[0], out x);
                        double.TryParse(decryptedData[1], out y);
                        double.TryParse(decryptedData[2], out z);
                        zQuota = z;

                        // Any point whose z has an absolute value of exactly 32768 is not drawn,
                        // for example "10;20;-32768".
                        if (Math.Abs(z) == 32768)
                            continue;

                        // Trasforma changes x and y in place and only the zQuota copy of the
                        // height, so the drawn point keeps the z read from the file. A transform
                        // error throws and ends the loop through the catch.
                        if (Trasforma(ref x, ref y, ref zQuota, errMsg) == 0)
                            throw new InvalidOperationException(errMsg.ToString());

                        Point3DMgd point = new Point3DMgd();
                        point.x = x;
                        point.y = y;
                        point.z = z;

                        // Each point is drawn as a CDPunto on layer CD-MAPTILES-POINTS, one
                        // DrawEntity call per record.
                        CADDatoArrayMgd Parametri = new CADDatoArrayMgd();
                        Parametri.Add(CADGroupCodeValue.nomeLayer, "CD-MAPTILES-POINTS");
                        Parametri.Add(CADGroupCodeValue.punto1, point);

                        IEntityIDMgd outId = null;
                        entityUtils.DrawEntity(out outId, CDMapEntityType.CDPunto, Parametri);

                        form.PerformStep();
                    }

                }
            }
            catch
            {
                // form is null if the failure came before the dialog was created, for example when
                // reading the count.
                if (form != null)
                    form.Close();
                fileReader.Close();
                LiberaTrasfCoordUtils();
                return 0;
            }

            fileReader.Close();
            form.Close();

            LiberaTrasfCoordUtils();

            // Redraws the drawing only after every point has been added.
            CADFactory.GetGeneralUtils().UpdateDisplay();
            
            return 1;
        }

        /// <summary>
        /// Reads the three image corners from the .mrf file, transforms them together and inserts
        /// imgFile; returns 1 on success and 0 on any read, decrypt, parse, transform or insert
        /// failure.
        /// </summary>
        private int ImportMapTilesImage()
        {

            PtMgd pLowerLeft = new PtMgd();
            PtMgd pLowerRight = new PtMgd();
            PtMgd pUpperLeft = new PtMgd();

            FileStream fileimp = null;
            try
            {
                CryptographyManager crm = new CryptographyManager();

                // Layout: an encrypted key string, then three records each made of an Int32 (read
                // and discarded) and an encrypted string, in the order upper left, lower left,
                // lower right.
                fileimp = File.Open(imgMrfFile, FileMode.Open);

                if (fileimp == null)
                    return 0;

                BinaryReader strreaderwrite = new BinaryReader(fileimp, Encoding.ASCII);

                if (strreaderwrite == null)
                    return 0;

                string key = strreaderwrite.ReadString();

                strreaderwrite.ReadInt32();
                string upperLeft = strreaderwrite.ReadString();

                strreaderwrite.ReadInt32();
                string lowerLeft = strreaderwrite.ReadString();

                strreaderwrite.ReadInt32();
                string lowerRight = strreaderwrite.ReadString();

                // The file is closed once the four strings are read; decryption and parsing need
                // only the strings.
                fileimp.Close();

                // The stored key is decrypted first, and that plain key then decrypts each corner.
                string decryptedKey = crm.Decrypt(key);

                String decryptedData = crm.Decrypt(lowerLeft, decryptedKey);
                Double x = 0.0;
                Double y = 0.0;

                // Splitting into at most two parts gives "12.5;45.1" → x 12.5, y 45.1. Text
                // without ';' leaves one element, so words[1] throws and the catch returns 0.
                string[] words = decryptedData.Split(new char[] { ';' }, 2);
                Double.TryParse(words[0], out x);
                Double.TryParse(words[1], out y);

                pLowerLeft.val_X = x;
                pLowerLeft.val_Y = y;
                pLowerLeft.val_Z = 0.0;

                decryptedData = crm.Decrypt(lowerRight, decryptedKey);
                words = decryptedData.Split(new char[] { ';' }, 2);
                Double.TryParse(words[0], out x);
                Double.TryParse(words[1], out y);

                pLowerRight.val_X = x;
                pLowerRight.val_Y = y;
                pLowerRight.val_Z = 0.0;

                decryptedData = crm.Decrypt(upperLeft, decryptedKey);
                words = decryptedData.Split(new char[] { ';' }, 2);
                Double.TryParse(words[0], out x);
                Double.TryParse(words[1], out y);

                pUpperLeft.val_X = x;
                pUpperLeft.val_Y = y;
                pUpperLeft.val_Z = 0.0;

            }
            catch
            {
                if (fileimp != null)
                    fileimp.Close();
                return 0;
            }

            // The array is reordered to lower left, lower right, upper left; that order must match
            // the three point pairs passed to insertImage3Points below.
            PtMgd[] ptmg3 = new PtMgd[3] { pLowerLeft, pLowerRight, pUpperLeft };

            // All three corners are transformed in one call, in place.
            if (TrasformaPtArray(sistemaIn, sistemaOut, 3, ptmg3) == 0)
                return 0;

            string imgName = Path.GetFileNameWithoutExtension(imgFile);

            // Lower left goes to xor/yor, lower right to xu/yu and upper left to xv/yv. The image
            // name is the file name without extension, the same name Import checked for
            // duplicates.
            if (!insertImage3Points(imgFile, imgName, ptmg3[0].val_X, ptmg3[0].val_Y
                                                        , ptmg3[1].val_X, ptmg3[1].val_Y
                                                        , ptmg3[2].val_X, ptmg3[2].val_Y))
                return 0;

            return 1;
        }

        /// <summary>
        /// Starts maptiles.exe from the MapTiles folder with the -cdcp argument in a normal window,
        /// and hands the process back through _process so Import can wait on it.
        /// </summary>
        private int LaunchMapTiles(ref Process _process)
        {
            ProcessStartInfo startInfo;

            try
            {
                startInfo = new ProcessStartInfo();
                startInfo.FileName = maptiles_path + "\\maptiles.exe";
                startInfo.Arguments = "-cdcp";
                startInfo.WindowStyle = ProcessWindowStyle.Normal;

                _process = Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, ex.Message, "maptiles.exe");
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Sets the source and destination systems and fills the text box before the user can press
        /// OK, so Import normally finds a system already set.
        /// </summary>
        private void MapTilesForm_Load(object sender, EventArgs e)
        {
            origHgt = this.Height;

            cdpath = CDProjectManager.Utils().GetCDPath();
            // The settings file lives in the CD folder and is named after product, giving
            // cdgeimp.ini.
            fileIni = cdpath + product + ".ini";

            sistemaIn = new StringBuilder("WGS84", 64);
            defaultUnit = 2;
            defaultSys = "ITALY-E";
            defaultSysDesc = "Italy, Gauss-Boaga, Fuso Est";
            string geoidOut;
            string geoidOutDesc;

            // With no ini file, defaults are used and written out at once, so the next load takes
            // the readIni branch.
            if (File.Exists(fileIni))
            {
                string sysOut;
                readIni(fileIni, out lastSavePath, out sysOut, out sistOutDesc, out kmlOpenPath, out geoidOut, out geoidOutDesc, out unit, out lastDTMgridDim);
                sistemaOut = new StringBuilder(sysOut, 64);
                tb_sys.Text = sistOutDesc;
            }
            else
            {
                lastSavePath = cdpath.Trim(new char[] { '\\' });
                kmlOpenPath = lastSavePath;
                sistemaOut = new StringBuilder(defaultSys, 64);
                sistOutDesc = defaultSysDesc;
                geoidOut = "";
                geoidOutDesc = "";
                unit = defaultUnit;

                // Creates the file and closes the handle at once, before writeIni opens it again
                // for writing.
                using (File.Create(fileIni))
                {
                }

                // lastDTMgridDim is still null here, so its line is written with an empty value.
                writeIni(fileIni, lastSavePath, sistemaOut.ToString(), sistOutDesc, kmlOpenPath,
                         geoidOut, geoidOutDesc, unit.ToString(), lastDTMgridDim);
                tb_sys.Text = sistOutDesc;

            }

            // Loads the native transformation libraries; LiberaTutto in FormClosing releases them.
            LoadTrasLibs();
        }

        /// <summary>
        /// Every out value is set to an empty string or 0 first, so keys absent from the file keep
        /// those values unless a fallback branch replaces them.
        /// </summary>
        private void readIni(string file, out string path, out string sysOut, out string sysDescription, out string kmlPath
                            , out string geoidOut, out string geoidOutDesc, out int unit, out string lastDTMgridDimension)
        {
            path = "";
            sysOut = "";
            sysDescription = "";
            kmlPath = "";
            geoidOut = "";
            geoidOutDesc = "";
            unit = 0;
            lastDTMgridDimension = "";

            bool found = true;

            try
            {
                using (StreamReader iniReader = new StreamReader(file))
                {
                    string line;
                    // Lines are matched by key prefix and the text after the prefix is trimmed.
                    // "locsysDesc:" never matches "locsys:" because the character after "locsys"
                    // is D, not a colon.
                    while (((line = iniReader.ReadLine()) != null) & found)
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
                            // A unit that is not an integer throws into the catch, which replaces
                            // every value with its default and shows the read error.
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
                            // The first line matching no key, including an empty line, resets
                            // path, system, description and unit to the defaults and ends reading;
                            // kmlPath and the other values keep what was already read.
                            path = cdpath;
                            sysOut = defaultSys;
                            sysDescription = defaultSysDesc;
                            unit = defaultUnit;
                            found = false;
                        }
                    }
                }
            }
            catch
            {
                // The catch covers both I/O errors and a bad unit value, and reports the ini file
                // path.
                path = cdpath.Trim(new char[] { '\\' });
                sysOut = defaultSys;
                sysDescription = defaultSysDesc;
                kmlPath = path;
                unit = defaultUnit;
                found = false;

                string errorMsg = diz.TrMsg("Errore in fase di lettura del file:");
                MessageBox.Show(errorMsg + " " + fileIni + "\n" + msgContinue, product);
            }
        }

        /// <summary>
        /// Writes one "key: value" line per setting, with exactly the prefixes readIni looks for;
        /// the space after the colon is removed by readIni's Trim.
        /// </summary>
        private void writeIni(string file, string path, string sysOut, string sysDescription, string kmlPath
                            , string geoidOut, string geoidOutDesc, string unit, string dtmGridDim)
        {
            try
            {
                // append is false, so each call replaces the whole file.
                using (StreamWriter iniWriter = new StreamWriter(file, false))
                {
                    iniWriter.WriteLine("lastSavePath: " + path);
                    iniWriter.WriteLine("locsys: " + sysOut);
                    iniWriter.WriteLine("locsysDesc: " + sysDescription);
                    iniWriter.WriteLine("kmlPath: " + kmlPath);
                    iniWriter.WriteLine("geoid out: " + geoidOut);
                    iniWriter.WriteLine("geoid desc: " + geoidOutDesc);
                    iniWriter.WriteLine("unit: " + unit);
                    iniWriter.WriteLine("lastDTMgrid: " + dtmGridDim);

                    iniWriter.Flush();
                    iniWriter.Close();
                }
            }
            catch
            {
                string errMsg = diz.TrMsg("Errore in fase di scrittura del file:");
                MessageBox.Show(errMsg + " " + fileIni + "\n" + msgContinue, product);
            }
        }

        /// <summary>
        /// Import runs only when the dialog result is OK, so the Cancel button and the window close
        /// box skip it. On a successful import the view zooms to extents with "_e". LiberaTutto
        /// runs on every close, whatever the result.
        /// </summary>
        private void MapTilesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && Import())
                CADFactory.GetGeneralUtils().Zoom(null, null, "_e");
            LiberaTutto();
            e.Cancel = false;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// buttonOK has DialogResult.OK, so clicking it closes the form and triggers
        /// MapTilesForm_FormClosing, where the import runs; buttonCancel closes it with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSys = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_sys = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSys
            // 
            this.buttonSys.Location = new System.Drawing.Point(389, 27);
            this.buttonSys.Name = "buttonSys";
            this.buttonSys.Size = new System.Drawing.Size(75, 23);
            this.buttonSys.TabIndex = 56;
            this.buttonSys.Text = "...";
            this.buttonSys.UseVisualStyleBackColor = true;
            this.buttonSys.Click += new System.EventHandler(this.buttonSys_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 13);
            this.label3.TabIndex = 53;
            this.label3.Text = "Sistema cartografico del disegno";
            // 
            // tb_sys
            // 
            this.tb_sys.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_sys.BackColor = System.Drawing.SystemColors.Window;
            this.tb_sys.Cursor = System.Windows.Forms.Cursors.No;
            this.tb_sys.Location = new System.Drawing.Point(15, 29);
            this.tb_sys.Name = "tb_sys";
            this.tb_sys.ReadOnly = true;
            this.tb_sys.Size = new System.Drawing.Size(356, 20);
            this.tb_sys.TabIndex = 52;
            this.tb_sys.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(144, 63);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 58;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(254, 63);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 58;
            this.buttonCancel.Text = "Annulla";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // MapTilesForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(473, 93);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonSys);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_sys);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapTilesForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importazione Mappe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapTilesForm_FormClosing);
            this.Load += new System.EventHandler(this.MapTilesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
