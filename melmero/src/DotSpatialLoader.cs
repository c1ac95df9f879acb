/*
 * Runs an external import program and draws what it produces into the current drawing.
 * LoadCDimportExe deletes any old interop.set, starts the program with arguments chosen from the
 * request type and waits for it to exit. ReadInteropData then parses interop.set into shared
 * fields: import type, geographic flag, color, layer and image list. By type, the class draws
 * points from a binary grid, georeferenced images, shapefile features or contour polygons, or 3D
 * polylines from a text file. Coordinates can pass through a SysCoordForm that is set before
 * drawing and freed after it, and SilentImportShp reaches the feature drawing directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DotSpatial.Data;
using DotSpatial.Topology;
using System.Windows.Forms;
using System.Diagnostics;
using Quatania.GenericDatoMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.ACADTranslatorMgd;
using Quatania.CDMap;
using System.IO;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace melmero
{
    class DotSpatialLoader
    {
        //proprieta'
        string folderPath = "";
        /// <summary>
        /// Path for a FILE request, already wrapped in double quotes so a path with spaces reaches
        /// the program as one argument.
        /// </summary>
        string fileToLoad = "";
        /// <summary>
        /// The same path without quotes; used for the SHP and CALCDEM arguments, which add their
        /// own quotes, and to name the saved attribute table.
        /// </summary>
        string originalFileToLoad = "";
        /// <summary>
        /// Written by the program; its first line names the import type and the lines after it
        /// depend on that type (see ReadInteropData).
        /// </summary>
        string interopFile = "";
        /// <summary>
        /// Folder holding the images and their .txt georeference files, read from the third line of
        /// an IMAGE interop file.
        /// </summary>
        string imageFolder = "";
        /// <summary>
        /// Image names listed after the folder line in an IMAGE interop file; cleared before each
        /// read.
        /// </summary>
        List<string> images = new List<string>();
        /// <summary>
        /// LoadAndDrawFeatures treats 255,255,255 as no explicit color and then gives the layer the
        /// entry 62 = 7 instead of three RGB entries.
        /// </summary>
        Color featureColor = Color.FromArgb(255, 255, 255);   //polyline e punti shp
        /// <summary>
        /// Empty means LoadAndDrawFeatures falls back to CD-IMPORT-FEATURES; holes go to this name
        /// plus _HOLES.
        /// </summary>
        string featureLayer = "";   //polyline e punti shp
        IDizionarioMgd diz = null;
        /// <summary>
        /// Set only by ReadInteropData or SilentImportShp; LoadCDimportExe branches on it, and
        /// DrawShape uses it to tell contour imports from plain features.
        /// </summary>
        ImportType impType;
        REQUEST_TYPE reqType;
        /// <summary>
        /// -1 until read from the interop file; only the value 1 turns on the reference-system
        /// dialog and the TrasformaCoordinate calls, and any other value leaves coordinates as
        /// read.
        /// </summary>
        int is_Geographic = -1;
        SysCoordForm coordForm;
        //Isolivelle
        string LegendLayer = "Wms_Legend";
        /// <summary>
        /// Maps a key (a contour value or legend label) to a color; filled from legend_colors.txt
        /// for IMAGE imports or contour_colors.txt for CONTOURS imports, and drawn by DrawLegend as
        /// one swatch per key.
        /// </summary>
        Dictionary<string, Color> contour_colors = new Dictionary<string, Color>();
        //Holes
        List<ILinearRing> holes = new List<ILinearRing>();
        List<IPolylineIDMgd> holesId = new List<IPolylineIDMgd>();
        //funzioni dll
        [DllImport("pimm.arx", CharSet = CharSet.Unicode, ExactSpelling = false)]
        static extern bool insertImage3Points([MarshalAs(UnmanagedType.LPWStr)] string filename,
            [MarshalAs(UnmanagedType.LPWStr)] string imagename,
            [In, MarshalAs(UnmanagedType.R8)] double xor,
            [In, MarshalAs(UnmanagedType.R8)] double yor,
            [In, MarshalAs(UnmanagedType.R8)] double xu,
            [In, MarshalAs(UnmanagedType.R8)] double yu,
            [In, MarshalAs(UnmanagedType.R8)] double xv,
            [In, MarshalAs(UnmanagedType.R8)] double yv
            );

        /// <summary>
        /// Native entry points marshalled as UTF-16 strings and doubles: the one above takes an
        /// origin and two more points, this one an insertion point, a scale, a rotation and a layer
        /// name; both return a bool.
        /// </summary>
        [DllImport("pimm.arx", CharSet = CharSet.Unicode, ExactSpelling = false)]
        static extern bool insertImage([MarshalAs(UnmanagedType.LPWStr)] string filename,
            [MarshalAs(UnmanagedType.LPWStr)] string imagename, [In, MarshalAs(UnmanagedType.R8)] double x, [In,
            MarshalAs(UnmanagedType.R8)] double y, [In, MarshalAs(UnmanagedType.R8)] double Scala,
            [In, MarshalAs(UnmanagedType.R8)] double Rotazione, [MarshalAs(UnmanagedType.LPWStr)] string layer);

        //funzioni dll per contourlines
        [DllImport("cdutility.arx", CharSet = CharSet.Unicode, ExactSpelling = false)]
        static extern void poly2hatch([MarshalAs(UnmanagedType.LPWStr)] string layer);

        /// <summary>
        /// Only stores paths and settings; nothing is read or launched until LoadCDimportExe or
        /// SilentImportShp is called.
        /// </summary>
        public DotSpatialLoader(string _folderpath, string  _fileToLoad, IDizionarioMgd _diz, REQUEST_TYPE _request)
        {
            folderPath = _folderpath;
            originalFileToLoad = _fileToLoad;
            fileToLoad = "\"" + _fileToLoad + "\"";
            // The folder is joined with a backslash, so for C:\app the file is
            // C:\app\SavedData\interop.set.
            interopFile = folderPath + "\\SavedData\\interop.set";
            reqType = _request;
            diz = _diz;
            coordForm = new SysCoordForm(diz);
        }

        /// <summary>
        /// Runs the whole import: clean up, launch, wait, read the interop file, draw by type, zoom
        /// to extents. It returns without drawing if the program fails to start, interop.set cannot
        /// be read, the user cancels the dialog, SetSysCoord returns 0, or the type is NONE.
        /// </summary>
        public void LoadCDimportExe()
        {
            // Removing a stale interop.set means a run in which the program writes nothing fails
            // in ReadInteropData instead of replaying the previous import.
            if (File.Exists(interopFile))
            {
                File.Delete(interopFile);
            }

            Process p = new Process();
            // LaunchExe returns 0 after it has already shown the start error, so nothing else
            // happens then.
            if (LaunchExe(ref p) != 0)
            {
                // Blocks the calling thread until the program exits, since interop.set and the
                // data files are read only after that.
                p.WaitForExit();
    
                if (ReadInteropData() == true)
                {
                    if (impType == ImportType.POINTS)
                    {
                        // Each geographic branch shows the dialog, calls SetSysCoord, draws, then
                        // calls FreeSysCoord; a cancel or a zero from SetSysCoord ends the import
                        // before anything is drawn.
                        if (is_Geographic == 1)
                        {
                            //forma sistema di riferimento
                            coordForm = new SysCoordForm(diz);
                            if (coordForm.ShowDialog() == DialogResult.Cancel)
                            {
                                return;
                            }
                            //setta il sistema di coordinate
                            if (coordForm.SetSysCoord() == 0)
                            {
                                return;
                            }
                        }
                        // Reads import.bin and draws one point entity per cell whose Z is not the
                        // no-data value.
                        LoadAndDrawPoints();
                        if (is_Geographic == 1)
                        {
                            coordForm.FreeSysCoord();
                        }
                    }

                    else if (impType == ImportType.IMAGE)
                    {
                        //crea il layer di legenda immagine
                        ILayerIDMgd lid_lgd;
                        // Created before the images load, since LoadImages inserts legend images
                        // on this layer.
                        CADFactory.GetTableUtils().AddLayer(out lid_lgd, LegendLayer, null);

                        //forma sistema di riferimento
                        if (is_Geographic == 1)
                        {
                            coordForm = new SysCoordForm(diz);
                            if (coordForm.ShowDialog() == DialogResult.Cancel)
                            {
                                return;
                            }
                            //setta il sistema di coordinate
                            if (coordForm.SetSysCoord() == 0)
                            {
                                return;
                            }
                        }

                        //loadIMG2Cad
                        FormWait fw = new FormWait(100, "Attendere...", "Caricamento immagini...", diz);
                        // Marquee style because LoadImages never calls PerformStep, so the count
                        // of 100 given above is not advanced.
                        fw.SetBarStyle(ProgressBarStyle.Marquee);
                        // The task is created unstarted; it runs LoadImages off the UI thread with
                        // a callback that closes the wait form when loading ends, even after an
                        // exception.
                        Task t = new Task(new Action(() => { LoadImages(new Action(() => { CloseWaitForm(fw); })); }));
                        // Starting in Shown means the form exists and has a handle before the task
                        // can Invoke its Close.
                        fw.Shown += (object sender, EventArgs e) => { t.Start(); };
                        // Blocks here until the callback closes the form.
                        fw.ShowDialog();
                        // Waits for the task after the form closes; an exception from LoadImages
                        // surfaces here wrapped in an AggregateException.
                        t.Wait();

                        if (is_Geographic == 1)
                        {
                            coordForm.FreeSysCoord();
                        }
                        // Zooms and refreshes so the inserted images are on screen before the
                        // legend point is asked for.
                        CADFactory.GetGeneralUtils().Zoom(null, null, "_e");
                        CADFactory.GetGeneralUtils().UpdateDisplay();

                        //disegna legenda
                        if (contour_colors.Count != 0)
                        {
                            // Draws one swatch per entry read from legend_colors.txt after asking
                            // for an insertion point.
                            DrawLegend();
                        }
                    }

                    else if (impType == ImportType.FEATURE || impType == ImportType.CONTOURS)
                    {
                        //forma sistema di riferimento
                        if (is_Geographic == 1)
                        {
                            coordForm = new SysCoordForm(diz);
                            if (coordForm.ShowDialog() == DialogResult.Cancel)
                            {
                                return;
                            }
                            //setta il sistema di coordinate
                            if (coordForm.SetSysCoord() == 0)
                            {
                                return;
                            }
                        }
                      
                        //carica l'elemento
                        LoadAndDrawFeatures();
                        if (is_Geographic == 1)
                        {
                            coordForm.FreeSysCoord();
                        }
                    }
                    else if(impType == ImportType.CALCDEM)
                    {
                        // No reference system is set for this type; the 3D points are drawn as
                        // read.
                        Draw_CALCDEM_3Dpoly();
                    }
                    else
                    {
                        // NONE, from an unknown or missing first line in interop.set, draws
                        // nothing and skips the final zoom.
                        return;
                    }

                    // Reached by every drawn type, so the IMAGE branch zooms a second time here.
                    CADFactory.GetGeneralUtils().Zoom(null, null, "_e");

                }
            }

        }
        /// <summary>
        /// Reads cdlines3D.txt, where a line newpoly starts a new polyline and other lines hold
        /// x;y;z, and draws each polyline that has at least one point on the layer named by
        /// translating CD-PS-TERRENO.
        /// </summary>
        private void Draw_CALCDEM_3Dpoly()
        {
            string file = folderPath + "\\DataSupport\\cdlines3D.txt";
            if (!File.Exists(file))
            {
                MessageBox.Show(null, diz.TrMsg("Impossibile disegnare le polilinee 3D!"), diz.TrMsg("CIVIL Design"));
                return;
            }

            StreamReader sr = new StreamReader(file);
            if (sr == null)
            {
                MessageBox.Show(null, diz.TrMsg("Impossibile disegnare le polilinee 3D!"), diz.TrMsg("CIVIL Design"));
                return;
            }

            // currPoly collects points until the next newpoly line or the end of the file; index
            // is each point's position key inside the array.
            List<CADDatoArrayMgd> polylines = new List<CADDatoArrayMgd>();
            CADDatoArrayMgd currPoly = new CADDatoArrayMgd();
            string row = "";
            int index = 0;

            while(!sr.EndOfStream)
            {
                row = sr.ReadLine();
                // The marker must match exactly; with extra spaces or other case it is treated as
                // a data line, has fewer than three fields and is ignored.
                if(row == "newpoly")
                {
                    // An empty polyline is never stored, so a leading newpoly or two in a row give
                    // no empty entity.
                    if(currPoly.GetCount() != 0)
                    {
                        polylines.Add(currPoly);
                        index = 0;
                    }
                    currPoly = new CADDatoArrayMgd();
                }
                else
                {
                    char[] chr = { ';' };
                    var split = row.Split(chr);
                    // Fields after the third are ignored; rows with fewer than three fields, or
                    // any value that fails to parse in the current culture, add no point. Example:
                    // 10;20;3 adds point (10, 20, 3) at the next index.
                    if (split.Count() >= 3)
                    {
                        double x, y, z = 0;
                        if (double.TryParse(split[0], out x))
                        {
                            if (double.TryParse(split[1], out y))
                            {
                                if (double.TryParse(split[2], out z))
                                {
                                    currPoly.Add(index, new Point3DMgd(x, y, z));
                                    index++;
                                }
                            }
                        }
                    }
                    // The last polyline has no closing marker, so it is stored once the final line
                    // has been read.
                    if (sr.EndOfStream)
                    {
                        if (currPoly.GetCount() != 0)
                        {
                            polylines.Add(currPoly);
                            index = 0;
                        }
                    }
                }
            }
            sr.Close();


            //disegna le polilinee 3d
            FormWait fw = new FormWait(polylines.Count, "Attendere...", "Importazione polylinee 3d...", diz);
            // Show plus Refresh paints the modeless wait form before the drawing loop runs on this
            // same thread.
            fw.Show();
            fw.Refresh();
           
            ITableUtilsMgd tu = CADFactory.GetTableUtils();
            CADDatoArrayMgd cd = new CADDatoArrayMgd();
            cd.Add(62, 3);
            string curLay = diz.TrMsg("CD-PS-TERRENO");
            // The layer is created with the entry 62 = 3 before any polyline refers to it by name.
            tu.AddLayer(out ILayerIDMgd lid, curLay, cd);

            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            foreach (CADDatoArrayMgd val in polylines)
            {
                CADDatoArrayMgd cda = new CADDatoArrayMgd();
                // The whole point array goes under key 10, with the layer named above.
                cda.Add(10, val);
                cda.Add(CADGroupCodeValue.nomeLayer, curLay);
                eu.DrawPolyline(out IPolylineIDMgd id, 10023, cda);
                // One step per stored polyline, matching the count given to the form.
                fw.PerformStep();
            }

            fw.Close();
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }
        void CloseWaitForm(FormWait fw)
        {
            // Called from the loading task, so Close is run on the form's UI thread through
            // Invoke.
            fw.Invoke(new Action(fw.Close));
        }

        /// <summary>
        /// For each image, reads its georeference .txt, takes the first three non-empty lines as
        /// origin, u point and v point, converts them when geographic, and inserts the image.
        /// onTerminate runs in finally, so the wait form closes whether loading ends normally or
        /// throws.
        /// </summary>
        void LoadImages(Action onTerminate)
        {
            try
            {
                foreach (string fileName in images)
                {
                    //reperisce i file di georeferenziazione
                    int pointIndex = fileName.LastIndexOf(".");
                    // Swaps the extension for txt: for ortho.tif, LastIndexOf finds the dot at 5,
                    // Substring keeps ortho. and the path becomes imageFolder\ortho.txt. A name
                    // with no dot gives -1 and the path ends in txt alone.
                    string infFile = imageFolder + "\\" + fileName.Substring(0, pointIndex + 1) + "txt";
                    string infImage = System.IO.Path.GetFileNameWithoutExtension(fileName);

                    //se soo presenti i file geografici
                    string ImageFile = System.IO.Path.Combine(imageFolder, fileName);
                    StringBuilder sb = new StringBuilder(256);
                    // Both files must exist; otherwise a message is shown for that image and the
                    // loop goes on.
                    if (System.IO.File.Exists(ImageFile) && System.IO.File.Exists(infFile))
                    {
                        PtMgd origin, uPoint, vPoint;
                        origin = new PtMgd();
                        uPoint = new PtMgd();
                        vPoint = new PtMgd();

                        //apre il file di georeferenziazione
                        StreamReader sr = new StreamReader(infFile);
                        if (sr != null)
                        {
                            //rilegge il file
                            string line;
                            // Counts non-empty lines; lines after the third are read but fall
                            // outside the switch.
                            int subCount = 0;
                            while ((line = sr.ReadLine()) != null)
                            {
                                //prende la prime tre coppie di punti
                                char[] chr = { ';' };
                                line = line.Trim();
                                line = line.TrimEnd();

                                if (line != "")
                                {
                                    // Split into at most two parts, so x;y;z gives Y the text y;z,
                                    // which fails to parse and leaves Y at 0. A line with no
                                    // semicolon has no values[1] and throws, ending the loading
                                    // through the finally.
                                    string[] values = line.Split(chr, 2);

                                    double X;
                                    // A parse failure is not reported; the coordinate just becomes
                                    // 0.
                                    Double.TryParse(values[0], out X);
                                    double Y;
                                    Double.TryParse(values[1], out Y);
                                    double Z = 0;

                                    // Each point is converted on its own and its Z is then set to
                                    // 0; sb is reused across calls.
                                    if (is_Geographic == 1)
                                    {
                                        if(coordForm  != null) coordForm.TrasformaCoordinate(ref X, ref Y, ref Z, sb);
                                    }
                                    switch (subCount)
                                    {
                                        case 0:
                                            origin.val_X = X;
                                            origin.val_Y = Y;
                                            origin.val_Z = 0;
                                            break;
                                        case 1:
                                            uPoint.val_X = X;
                                            uPoint.val_Y = Y;
                                            uPoint.val_Z = 0;
                                            break;
                                        case 2:
                                            vPoint.val_X = X;
                                            vPoint.val_Y = Y;
                                            vPoint.val_Z = 0;
                                            break;
                                    }
                                    subCount++;
                                }
                            }

                            //chiude il file
                            sr.Close();

                            //inserisce l'immagine sullo sfondo
                            if (infImage.ToLower().Contains("wms_legend"))
                            {
                                // The bitmap is opened only to compare width and height, then
                                // disposed.
                                Image im = Image.FromFile(ImageFile);
                                double Width = 0;
                                // A portrait legend takes its width from the X spread of the v and
                                // u points, a landscape one from their Y spread, and a quarter of
                                // it becomes the scale. Example: u.X 100 and v.X 500 on a tall
                                // image give width 400 and scale 100.
                                if (im.Width < im.Height)
                                {
                                    Width = vPoint.val_X - uPoint.val_X;
                                }
                                else
                                {
                                    Width = vPoint.val_Y - uPoint.val_Y;
                                }
                                im.Dispose();
                                double Scale = Width / 4;
                                insertImage(ImageFile, infImage, origin.val_X, origin.val_Y, Scale, 0, LegendLayer);
                            }
                            else
                            {
                                // Other images are passed the origin and the u and v points
                                // instead of a scale and rotation.
                                insertImage3Points(ImageFile, infImage, origin.val_X, origin.val_Y, uPoint.val_X, uPoint.val_Y, vPoint.val_X,
                                    vPoint.val_Y);
                            }
                        }

                    }
                    else
                    {
                        // Raised from the loading task, once per missing image pair.
                        MessageBox.Show(null, "File immagine o file di georeferenziazione non trovato!", "CIVIL Design");
                    }
                }
            }
            finally
            {
                // Always runs, which closes the wait form and releases ShowDialog in
                // LoadCDimportExe.
                onTerminate();
            }
        }

        /// <summary>
        /// Parses interop.set into impType, is_Geographic and the type's settings. Returns true
        /// once the first line is read, even for an unknown type, which becomes NONE. Returns false
        /// with a message when any read or conversion throws, as for a missing file or a
        /// non-numeric line.
        /// </summary>
        bool ReadInteropData()
        {

            try
            {
                //recupera il file di interoperabilita'
                using (StreamReader sr = new StreamReader(interopFile))
                if (sr != null)
                {
                    string str = sr.ReadLine();
                    if (str == "POINTS")
                    {
                        impType = ImportType.POINTS;
                        // Convert.ToInt16 of a missing line (null) gives 0, so a one-line POINTS
                        // file reads as not geographic.
                        is_Geographic = Convert.ToInt16(sr.ReadLine());
                    }
                    else if (str == "IMAGE")
                    {
                        images.Clear();
                        impType = ImportType.IMAGE;
                        is_Geographic = Convert.ToInt16(sr.ReadLine());
                        imageFolder = sr.ReadLine();
                        // Every remaining line, blank ones included, becomes an image name; a
                        // blank name later fails the exists check and shows the not-found message.
                        while (!sr.EndOfStream)
                        {
                            images.Add(sr.ReadLine());
                        }

                        //legge i colori delle linee di livello
                        string path = Path.GetDirectoryName(interopFile);
                        // legend_colors.txt sits next to interop.set; each line key;R;G;B adds an
                        // entry, and lines with another field count are skipped.
                        if (File.Exists(path + "\\legend_colors.txt"))
                        {
                            using (StreamReader _sr = new StreamReader(path + "\\legend_colors.txt"))
                            if (_sr != null)
                            {
                                contour_colors.Clear();
                                while (!_sr.EndOfStream)
                                {
                                    var row = _sr.ReadLine();
                                    char[] c = { ';' };
                                    var split = row.Split(c);
                                    // A channel outside 0 to 255 makes FromArgb throw, and a
                                    // repeated key makes Add throw; either ends the read through
                                    // the outer catch with false.
                                    if (split.Length == 4)
                                    {
                                        string key = split[0];
                                        int R = Convert.ToInt32(split[1]);
                                        int G = Convert.ToInt32(split[2]);
                                        int B = Convert.ToInt32(split[3]);
                                        Color col = Color.FromArgb(R, G, B);
                                        contour_colors.Add(key, col);
                                    }
                                }
                                _sr.Close();
                            }
                        }
                    }
                    else if (str == "FEATURE")
                    {
                        impType = ImportType.FEATURE;
                        str = sr.ReadLine();
                        is_Geographic = Convert.ToInt16(str);
                        // A missing channel line becomes 0 through Convert.ToInt16; a value above
                        // 255 throws in Color.FromArgb.
                        int R = Convert.ToInt16(sr.ReadLine());
                        int G = Convert.ToInt16(sr.ReadLine());
                        int B = Convert.ToInt16(sr.ReadLine());
                        featureColor = Color.FromArgb(R, G, B);
                        featureLayer = sr.ReadLine();
                    }
                    else if (str == "CONTOURS")
                    {
                        // Same layout as FEATURE without the layer line; contour_colors.txt next
                        // to interop.set then gives one color per contour value.
                        impType = ImportType.CONTOURS;
                        str = sr.ReadLine();
                        is_Geographic = Convert.ToInt16(str);
                        int R = Convert.ToInt16(sr.ReadLine());
                        int G = Convert.ToInt16(sr.ReadLine());
                        int B = Convert.ToInt16(sr.ReadLine());
                        featureColor = Color.FromArgb(R, G, B);

                        //legge i colori delle linee di livello
                        string path = Path.GetDirectoryName(interopFile);
                        // Without this file the dictionary keeps whatever it already held.
                        if (File.Exists(path + "\\contour_colors.txt"))
                        {
                            using (StreamReader _sr = new StreamReader(path + "\\contour_colors.txt"))
                            if (_sr != null)
                            {
                                contour_colors.Clear();
                                while (!_sr.EndOfStream)
                                {
                                    var row = _sr.ReadLine();
                                    char[] c = { ';' };
                                    var split = row.Split(c);
                                    if (split.Length == 4)
                                    {
                                        string key = split[0];
                                        int R2 = Convert.ToInt32(split[1]);
                                        int G2 = Convert.ToInt32(split[2]);
                                        int B2 = Convert.ToInt32(split[3]);
                                        Color col = Color.FromArgb(R2, G2, B2);
                                        contour_colors.Add(key, col);
                                    }
                                }
                                _sr.Close();
                            }
                        }

                    }
                    else if(str == "CALCDEM")
                    {
                        // No further lines; the data comes later from cdlines3D.txt.
                        impType = ImportType.CALCDEM;
                    }
                    else
                    {
                        impType = ImportType.NONE;
                    }
                    sr.Close();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Covers a missing interop.set as well as bad content; the text shown is the
                // exception message.
                MessageBox.Show(null, e.Message, "CIVIL Design");
                return false;
            }
        }

        /// <summary>
        /// Reads import.bin and draws a point on layer CD-IMPORT-POINTS for each cell whose Z
        /// differs from the header's no-data value.
        /// </summary>
        void LoadAndDrawPoints()
        {
            //legge i dati
            string fileName = folderPath + "\\SavedData\\import.bin";
            
            if (File.Exists(fileName))
            {
                IEntityUtilsMgd eu = CADFactory.GetEntityUtils();

                FormWait fw = null;
                BinaryReader br = new BinaryReader(File.Open(fileName, FileMode.Open));
                try
                {
                    // Header: Cols and Rows as Int32, then the no-data Z as a double, 16 bytes.
                    // Then come Cols times Rows records of three doubles and three bytes, 27 bytes
                    // each; 2 columns by 3 rows gives 6 records, 162 bytes.
                    int Cols = br.ReadInt32();
                    int Rows = br.ReadInt32();
                    double noData = br.ReadDouble();
                    // The bar counts columns, so it steps once per outer iteration.
                    fw = new FormWait(Cols, "Attedere...", "Disegno punti...", diz);
                    fw.Show();
                    fw.Refresh();

                    double outX = 0, outY = 0, outZ = 0;
                    StringBuilder sb = new StringBuilder(256);
                    for (int i = 0; i < Cols; i++)
                    {
                        for (int j = 0; j < Rows; j++)
                        {
                            Point3DMgd pt = new Point3DMgd();
                            // All six values are read even for a no-data cell, keeping the reader
                            // aligned with the next record.
                            pt.x = br.ReadDouble();
                            pt.y = br.ReadDouble();
                            pt.z = br.ReadDouble();

                            //puri (255;255;255)
                            int R = br.ReadByte();
                            int G = br.ReadByte();
                            int B = br.ReadByte();
                            if (pt.z != noData)
                            {
                                // Only X and Y are copied back after conversion; the point keeps
                                // its original Z.
                                if (is_Geographic == 1)
                                {
                                    if (coordForm != null)
                                    {
                                        outX = pt.x;
                                        outY = pt.y;
                                        outZ = pt.z;
                                        coordForm.TrasformaCoordinate(ref outX, ref outY, ref outZ, sb);
                                        pt.x = outX;
                                        pt.y = outY;
                                    }
                                }

                                CADDatoArrayMgd cd = new CADDatoArrayMgd();
                                cd.Add(CADGroupCodeValue.nomeLayer, "CD-IMPORT-POINTS");
                                cd.Add(CADGroupCodeValue.punto1, pt);

                                //uso colori solo se ci sono
                                if (!(R == 255 && G == 255 && B == 255))
                                {
                                    cd.Add(10201, R);
                                    cd.Add(10202, G);
                                    cd.Add(10203, B);
                                }

                                IEntityIDMgd id = null;
                                eu.DrawEntity(out id, CDMapEntityType.CDPunto, cd);
                            }
                        }
                        fw.PerformStep();
                    }
                }
                catch (Exception e)
                {
                    // A read error, such as end of stream on a short file, is shown, and the
                    // points drawn before it stay in the drawing.
                    if (fw != null) fw.Close();
                    if (br != null) br.Close();
                    MessageBox.Show(null, e.Message, diz.TrMsg("CIVIL Design"));
                }
                if (fw != null) fw.Close();
                br.Close();
                CADFactory.GetGeneralUtils().UpdateDisplay();
            }
            else
            {
                MessageBox.Show(null, diz.TrMsg("Importazione fallita. File non trovato."), diz.TrMsg("CIVIL Design"));
            }
        }

        /// <summary>
        /// Draws every feature of a shapefile: SavedData\wfs_import.shp with the interop layer and
        /// color, or the given file and layer when the arguments are not empty. Returns 1 when the
        /// file opens, 0 when it is missing or Open returns null. Errors while drawing are shown
        /// but still return 1.
        /// </summary>
        int LoadAndDrawFeatures(string shp = "", string layshp = "")
        {
            // Holes are collected per call, so those of earlier imports are dropped first.
            holes.Clear();
            holesId.Clear();

            string fileName = folderPath + "\\SavedData\\wfs_import.shp";
            if (shp != "")
            {
                fileName = shp;
            }
            if (layshp != "")
            {
                // A layer argument overwrites the field, so it stays in effect for later calls on
                // this instance.
                featureLayer = layshp;
            }
            if (File.Exists(fileName))
            {
                IFeatureSet fs;
                fs = FeatureSet.Open(fileName);
                if (fs != null)
                {
                    // The bar counts shapes, one step per feature drawn.
                    FormWait fw = new FormWait(fs.ShapeIndices.Count, "Attendere...", "Importazione elementi...", diz);
                    fw.Show();
                    fw.Refresh();

                    //aggiunge sia il layer per il perimetro, sia per gli eventuali holes
                    try
                    {
                        if (featureLayer == "")
                        {
                            featureLayer = "CD-IMPORT-FEATURES";
                        }
                        ITableUtilsMgd tu = CADFactory.GetTableUtils();
                        ILayerIDMgd lid;
                        CADDatoArrayMgd cd = new CADDatoArrayMgd();

                        // White gives the layer the entry 62 = 7; any other color is written as
                        // three RGB entries.
                        if (featureColor.R == 255 && featureColor.G == 255 && featureColor.B == 255)
                        {
                            cd.Add(62, 7);
                        }
                        else
                        {
                            cd.Add(10201, featureColor.R);
                            cd.Add(10202, featureColor.G);
                            cd.Add(10203, featureColor.B);
                        }
                        tu.AddLayer(out lid, featureLayer, cd);

                        // The holes layer always gets 62 = 7, whatever the feature color.
                        cd = new CADDatoArrayMgd();
                        cd.Add(62, 7);
                        tu.AddLayer(out lid, featureLayer + "_HOLES", cd);

                        IEntityIDMgd entID = null;

                        // The document stays locked while entities are drawn and the table is
                        // linked; both the normal path and the catch unlock it.
                        CADFactory.GetGeneralUtils().LockCurDoc(true);
                        // entID is overwritten by each DrawShape call, so a last feature of an
                        // unhandled type leaves it null and no table is saved.
                        foreach (IFeature f in fs.Features)
                        {
                            ShapeRange shape = f.ShapeIndex;

                            //disegna lo shape
                            DrawShape(shape, f, out entID);
                            fw.PerformStep();
                        }

                        // entID is the last entity drawn by DrawShape, so the attribute table is
                        // built from that one entity, named after the source file or else the layer, and saved under
                        // the project's GenericDataTables folder.
                        if (entID != null && entID.IsNull() == false)
                        {
                            //salva data table se polylinea
                            var tab = new GdtShapeIO.GenericDataTable(entID, diz);
                            // Example: C:\data\parcels.shp gives the table name parcels; an empty
                            // originalFileToLoad uses the layer name.
                            tab.Name = originalFileToLoad != "" ? Path.GetFileNameWithoutExtension(originalFileToLoad) : featureLayer;
                            string fullP = CDProjectManager.Utils().GetCDPath() + "GenericDataTables\\" + tab.Name + ".xgdt";
                            try
                            {
                                // Writing and linking share one try, so a write failure skips the
                                // link and only shows a warning.
                                ObjectSerializer.WriteXML(tab, fullP);
                                tab.LinkTableToEnt(tab, true, diz);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(null, ex.Message, diz.TrMsg("Attenzione"));
                            }
                        }

                        CADFactory.GetGeneralUtils().LockCurDoc(false);
                    }
                    catch (Exception e)
                    {
                        // Any error in layer creation or drawing unlocks the document and is
                        // reported; the hatch step below still runs.
                        CADFactory.GetGeneralUtils().LockCurDoc(false);
                        MessageBox.Show(e.Message);
                    }

                    // Marks that a polygon branch has already closed the wait form, so the close
                    // below is not repeated.
                    bool wasMultipoly = false;
                    //configura gli isolivelli
                    if ((impType == ImportType.CONTOURS) && (fs.FeatureType == FeatureType.Polygon))
                    {
                        // For contour polygons the same form shows hatch progress, one step per
                        // contour key.
                        fw.ResetBar(contour_colors.Count);
                        foreach (string s in contour_colors.Keys)
                        {
                            // Each contour key is passed as the layer name for the hatch call.
                            poly2hatch(s);
                            fw.PerformStep();
                        }
                        fw.Close();
                        wasMultipoly = true;
                        CADFactory.GetGeneralUtils().Zoom(null, null, "_e");
                        CADFactory.GetGeneralUtils().UpdateDisplay();
                        // Runs after the zoom so the contours are in view when the legend point is
                        // asked for.
                        DrawLegend();
                    }
                    else if ((impType != ImportType.CONTOURS) && (fs.FeatureType == FeatureType.Polygon))
                    {
                        // Plain polygon imports get one hatch call on the feature layer; the
                        // _HOLES layer is not passed.
                        wasMultipoly = true;
                        fw.Close();
                        poly2hatch(featureLayer);
                    }

                    if (wasMultipoly == false)
                    {
                        fw.Close();
                    }
                    CADFactory.GetGeneralUtils().UpdateDisplay();
                    return 1;
                }
                // Open returned null: nothing drawn and no message.
                return 0;
            }
            else
            {
                MessageBox.Show(null, diz.TrMsg("Importazione fallita. File non trovato."), diz.TrMsg("CIVIL Design"));
                return 0;
            }
        }

        /// <summary>
        /// Asks for an insertion point, then draws for each contour_colors entry a filled 100 by 50
        /// swatch and its key as text, moving down 75 units per entry. Example: picking (0,0), the
        /// first swatch spans x 0 to 100 and y -25 to 25, its text sits at (120,-15) with height
        /// 30, and the next is centered on y -75.
        /// </summary>
        private void DrawLegend()
        {
            Point3DMgd cp = new Point3DMgd();
            // A zero return from GetPoint draws no legend.
            if (CADFactory.GetGeneralUtils().GetPoint(null, diz.TrMsg("\nSelezionare il punto di inserimento della legenda..."), out cp) == 0)
            {
                return;
            }
            foreach (string k in contour_colors.Keys)
            {
                CADDatoArrayMgd cd = new CADDatoArrayMgd();
                Color col = contour_colors[k];
                // Corners go under keys 10 to 13 in the order upper left, lower left, upper right,
                // lower right.
                Point3DMgd p1 = new Point3DMgd(cp.x, cp.y + 25, 0);
                Point3DMgd p2 = new Point3DMgd(cp.x, cp.y + -25, 0);
                Point3DMgd p3 = new Point3DMgd(cp.x + 100, cp.y + 25, 0);
                Point3DMgd p4 = new Point3DMgd(cp.x + 100, cp.y - 25, 0);
                cd.Add(210, new Point3DMgd(0, 0, 1));  //extrusion
                cd.Add(10, p1);
                cd.Add(11, p2);
                cd.Add(12, p3);
                cd.Add(13, p4);
                //colore sfondo
                cd.Add(10201, col.R);
                cd.Add(10202, col.G);
                cd.Add(10203, col.B);

                IEntityIDMgd id;
                CADFactory.GetEntityUtils().DrawEntity(out id, 10026, cd);


                CADDatoArrayMgd cd2 = new CADDatoArrayMgd();
                Point3DMgd pt2 = new Point3DMgd();
                pt2.x = cp.x + 120;
                pt2.y = cp.y - 15;
                cd2.Add(10, pt2);
                cd2.Add(1, k);
                cd2.Add(40, 30.0);

                CADFactory.GetEntityUtils().DrawEntity(out id, 10025, cd2);
                // 75 units: the 50-unit swatch plus a 25-unit gap.
                cp.y = cp.y - 75;
            }
        }


        /// <summary>
        /// Draws one feature by type: points become point entities; non-contour polygons become an
        /// outline per exterior ring plus one per hole; lines and contour polygons become one
        /// polyline per part. entID ends as the last entity that received the attribute row, or
        /// null for other types or when polygon drawing throws.
        /// </summary>
        void DrawShape(ShapeRange shape, IFeature feature, out IEntityIDMgd entID)
        {
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            ITableUtilsMgd tu = CADFactory.GetTableUtils();
            entID = null;

            switch (shape.FeatureType)
            {
                case FeatureType.Point:
                case FeatureType.MultiPoint:

                    //disegna i nuovi
                    CADDatoArrayMgd data = new CADDatoArrayMgd();

                    // Declared outside the loops, so each vertex overwrites them.
                    double outX = 0, outY = 0, outZ = 0;
                    StringBuilder sb = new StringBuilder();
                    foreach (PartRange prange in shape.Parts)
                    {
                        foreach (Vertex vert in prange)
                        {
                            if (is_Geographic == 1)
                            {
                                if (coordForm != null)
                                {
                                    outX = vert.X;
                                    outY = vert.Y;
                                    outZ = 0;
                                    coordForm.TrasformaCoordinate( ref outX, ref outY, ref outZ, sb);
                                }
                            }
                            else
                            {
                                outX = vert.X;
                                outY = vert.Y;
                            }

                            // Each vertex of each part becomes its own point at Z 0 with the
                            // feature's attribute row, so a 3-vertex multipoint gives 3 entities
                            // sharing one row.
                            data = new CADDatoArrayMgd();
                            data.Add(CADGroupCodeValue.punto1, new Point3DMgd(outX, outY, 0));
                            data.Add(CADGroupCodeValue.nomeLayer, featureLayer);

                            IEntityIDMgd id;
                            eu.DrawEntity(out id, CDMapEntityType.CDPunto, data);
                            GdtShapeIO.ShapeIO.SaveDataTableToEntity(feature, id);
                            entID = id;
                        }

                    }
                    break;
                case FeatureType.Line:
                case FeatureType.Polygon:
                    // lay stays empty unless a contour color lookup sets it below.
                    CADDatoArrayMgd cd = new CADDatoArrayMgd();
                    ILayerIDMgd lid;
                    string lay = "";

                    //va salvato il poligono con i suoi holes
                    if (shape.FeatureType == FeatureType.Polygon && impType != ImportType.CONTOURS)
                    {
                        // Reads the feature geometry instead of the raw parts, which keeps
                        // exterior rings and holes apart: a multipolygon of 2 polygons with 1 hole
                        // in all gives 3 polylines.
                        double outX_m = 0, outY_m = 0, outZ_m = 0;
                        StringBuilder sb_m = new StringBuilder();
                        try
                        {
                            //ogni poligono di un multipoligono
                            for (int n = 0; n < feature.BasicGeometry.NumGeometries; n++)
                            {
                                //polilinea esterna
                                var f = (Polygon)feature.BasicGeometry.GetBasicGeometryN(n);

                                // The cast to Polygon throws for any other geometry; the catch
                                // below then clears entID and skips the rest of this feature.
                                var coll = f.ExteriorRing.Coordinates;
                                IPolylineIDMgd id;
                                CADDatoArrayMgd cdaData = new CADDatoArrayMgd();
                                int index = 0;
                                foreach (var c in coll)
                                {
                                    if (is_Geographic == 1)
                                    {
                                        if (coordForm != null)
                                        {
                                            outX_m = c.X;
                                            outY_m = c.Y;
                                            outZ_m = 0;
                                            coordForm.TrasformaCoordinate(ref outX_m, ref outY_m, ref outZ_m, sb_m);
                                        }
                                    }
                                    else
                                    {
                                        outX_m = c.X;
                                        outY_m = c.Y;
                                    }

                                    // Ring coordinates are kept as given, including the repeated
                                    // closing point, with Z set to 0.
                                    cdaData.Add(index, new Point3DMgd(outX_m, outY_m, 0));
                                    index++;
                                }

                                cd = new CADDatoArrayMgd();
                                cd.Add(10, cdaData);
                                cd.Add(CADGroupCodeValue.nomeLayer, featureLayer);
                                eu.DrawPolyline(out id, 10022, cd);
                                // Only the exterior outline gets the attribute row and becomes
                                // entID; hole polylines do not.
                                GdtShapeIO.ShapeIO.SaveDataTableToEntity(feature, id);
                                entID = id;

                                //poi prende gli holes
                                foreach (var h in f.Holes)
                                {
                                    cdaData = new CADDatoArrayMgd();
                                    index = 0;
                                    foreach (var c in h.Coordinates)
                                    {
                                        if (is_Geographic == 1)
                                        {
                                            if (coordForm != null)
                                            {
                                                outX_m = c.X;
                                                outY_m = c.Y;
                                                outZ_m = 0;
                                                coordForm.TrasformaCoordinate(ref outX_m, ref outY_m, ref outZ_m, sb_m);
                                            }
                                        }
                                        else
                                        {
                                            outX_m = c.X;
                                            outY_m = c.Y;
                                        }
                                        cdaData.Add(index, new Point3DMgd(outX_m, outY_m, 0));
                                        index++;
                                    }
                                    cd = new CADDatoArrayMgd();
                                    cd.Add(10, cdaData);
                                    cd.Add(CADGroupCodeValue.nomeLayer, featureLayer + "_HOLES");
                                    eu.DrawPolyline(out id, 10022, cd);
                                    // Ring and polyline id are appended together, keeping holes
                                    // and holesId index-aligned.
                                    holes.Add(h);
                                    holesId.Add(id);
                                }
                            }
                        }
                        catch
                        {
                            // Entities already drawn for this feature stay, but no last entity is
                            // reported.
                            entID = null;
                        }

                    }
                    else  //ricostruisce la polilinea punto x punto
                    {
                        //disegna ogni parte della polilinea
                        foreach (PartRange prange in shape.Parts)
                        {
                            // Each part gets fresh arrays, so color and elevation entries of one
                            // part do not carry into the next.
                            cd = new CADDatoArrayMgd();
                            IPolylineIDMgd id;
                            CADDatoArrayMgd cdaData = new CADDatoArrayMgd();
                            int index = 0;
                            double outX_m = 0, outY_m = 0, outZ_m = 0;
                            StringBuilder sb_m = new StringBuilder();
                            foreach (Vertex vert in prange)
                            {
                                if (is_Geographic == 1)
                                {
                                    if (coordForm != null)
                                    {
                                        outX_m = vert.X;
                                        outY_m = vert.Y;
                                        outZ_m = 0;
                                        coordForm.TrasformaCoordinate(ref outX_m, ref outY_m, ref outZ_m, sb_m);
                                    }
                                }
                                else
                                {
                                    outX_m = vert.X;
                                    outY_m = vert.Y;
                                }
                                cdaData.Add(index, new Point3DMgd(outX_m, outY_m, 0));
                                index++;
                            }


                            if (impType == ImportType.CONTOURS) //se contours assegna il colore giusto
                            {
                                var dataRow = feature.DataRow;
                                // Without attribute columns the contour polyline gets no color or
                                // elevation entries and goes on the layer held in lay.
                                if (dataRow.Table.Columns.Count != 0)
                                {
                                    // Column 0 is parsed into outZ_m as the elevation, reusing
                                    // that variable; text that fails to parse gives 0. For lines
                                    // the same text is the color key: 120 gives elevation 120 and
                                    // looks up key 120.
                                    string value = dataRow[0].ToString();
                                    Double.TryParse(value, out outZ_m);
                                    // For polygons the color key comes from column 1, so a second
                                    // column is needed.
                                    if (shape.FeatureType == FeatureType.Polygon)
                                    {
                                        value = dataRow[1].ToString();
                                    }
                                    
                                    if (contour_colors.Count != 0) 
                                    {
                                        
                                        CADDatoArrayMgd cda = new CADDatoArrayMgd();

                                        //cambia dinamicamente il colore dell'elemento
                                        if (contour_colors.ContainsKey(value))
                                        {
                                            // A matching key writes the color as RGB entries on
                                            // the polyline itself and also replaces featureColor;
                                            // the layer is added with no entries.
                                            lay = "CD-IMPORT-ISO";
                                            featureColor = contour_colors[value];
                                            cd.Add(10201, featureColor.R);
                                            cd.Add(10202, featureColor.G);
                                            cd.Add(10203, featureColor.B);
                                        }
                                        else
                                        {
                                            // An unmatched key leaves the polyline without RGB
                                            // entries and passes 62 = 7 to AddLayer.
                                            lay = "CD-IMPORT-ISO";
                                            cda.Add(62, 7);
                                        }
                                        // Called for every contour part, each time with the same
                                        // layer name.
                                        tu.AddLayer(out lid, lay, cda);
                                    }
                                }
                            }

                            cd.Add(10, cdaData);
                            if (impType == ImportType.CONTOURS)
                            {
                                cd.Add(CADGroupCodeValue.nomeLayer, lay);
                            }
                            else
                            {
                                cd.Add(CADGroupCodeValue.nomeLayer, featureLayer);//layer base
                            }

                            if (impType == ImportType.CONTOURS) 
                            {
                                // The parsed elevation goes under key 30, while the vertices stay
                                // at Z 0.
                                cd.Add(30, outZ_m);
                            }

                            //disegna e salva
                            eu.DrawPolyline(out id, 10022, cd);
                            // Every part's polyline gets the feature's attribute row, and the last
                            // becomes entID.
                            GdtShapeIO.ShapeIO.SaveDataTableToEntity(feature, id);
                            entID = id;
                        }
                    }
                    break;
                default:
                    // Other geometry types draw nothing.
                    entID = null;
                    break;
            }
        }

        /// <summary>
        /// Starts cdimportmanager.exe from the install folder with one argument chosen by reqType;
        /// returns 1, or shows the exception and returns 0 if starting throws.
        /// </summary>
        int LaunchExe(ref Process _process)
        {
            try
            {
                ProcessStartInfo pi = new ProcessStartInfo();
                pi.FileName = folderPath + "\\cdimportmanager.exe";
                // FILE passes the pre-quoted path, the three service requests a bare switch, SHP
                // and CALCDEM a switch plus the quoted path. Example: SHP with C:\a b.shp gives
                // -SHP_import "C:\a b.shp".
                if (reqType == REQUEST_TYPE.FILE)
                {
                    pi.Arguments = fileToLoad;
                }
                else if (reqType == REQUEST_TYPE.SERVICE_WFS)
                {
                    pi.Arguments = "-wfs_service";
                }
                else if (reqType == REQUEST_TYPE.SERVICE_WCS)
                {
                    pi.Arguments = "-wcs_service";
                }
                else if (reqType == REQUEST_TYPE.SERVICE_WMS)
                {
                    pi.Arguments = "-wms_service";
                }
                else if (reqType == REQUEST_TYPE.SHP)
                {
                    pi.Arguments = "-SHP_import \"" + originalFileToLoad + "\"";
                }
                else if (reqType == REQUEST_TYPE.CALCDEM)
                {
                    pi.Arguments = "-CALCDEM \"" + originalFileToLoad + "\"";
                }
                pi.WindowStyle = ProcessWindowStyle.Normal;
                // Does not wait; LoadCDimportExe calls WaitForExit on the returned process.
                _process = Process.Start(pi);
            }
            catch (Exception e)
            {
                MessageBox.Show(null, e.Message, "cdimportmanager.exe");
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Draws a shapefile into a layer without the program, interop file or dialogs.
        /// is_Geographic changes only in ReadInteropData, so coordinates are converted only if an
        /// earlier LoadCDimportExe on this instance read a flag of 1; featureColor likewise keeps
        /// white or its last read value.
        /// </summary>
        public int SilentImportShp(string file,string lay)  //file e layer
        {
            // FEATURE keeps DrawShape on the non-contour path, so polygons keep their holes and no
            // legend is drawn.
            impType = ImportType.FEATURE;
            return LoadAndDrawFeatures(file, lay);
        }
    }
}
