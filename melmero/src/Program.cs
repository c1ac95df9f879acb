/*
 * Static command entry points for a CAD host plug-in. Each one opens a form or runs a selection
 * flow against the current drawing. The import commands build a "CdSpatial" folder path under the
 * host path. They pass that path, a file path and a REQUEST_TYPE to DotSpatialLoader, which then
 * runs the import step. The shape-export and data-table commands select entities through a type
 * filter, then read or write the entities' extended data through GdtShapeIO types. The only shared
 * state is cdimport_runtype: ImportDEM sets it to 1 around a call to Start3 so the import dialog
 * is skipped, then sets it back to 0.
 */
using System;
using System.Linq;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using System.Windows.Forms;
using System.IO;
namespace melmero
{
    /// <summary>
    /// Entry points for the plug-in commands. Each one loads the "melmero.dll" dictionary for
    /// translated messages and returns without doing anything when the host project manager reports
    /// it is not initialized.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Read only by Start3. 0 makes Start3 show CDImportForm and continue only on OK. Any other
        /// value skips the dialog and leaves the result at OK, so the request type is read from a
        /// form that was built but never shown.
        /// </summary>
        public static int cdimport_runtype = 0;

        /// <summary>
        /// Opens MapTilesForm as a modal dialog and passes it the dictionary.
        /// </summary>
        public static void Start()
        {
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (!CDProjectManager.IsCDInizializzato())
                    return;
            // Enables themed rendering before the form is created, so its controls pick up visual
            // styles.
            Application.EnableVisualStyles();
            new MapTilesForm(dizionario).ShowDialog();
        }

		/// <summary>
		/// Opens GpsImgForm as a modal dialog with its constructor flag set to true.
		/// </summary>
		public static void Start2()
		{
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (!CDProjectManager.IsCDInizializzato())
                return;           
            Application.EnableVisualStyles();
            new GpsImgForm(true).ShowDialog();
		}

        /// <summary>
        /// Lets the user pick one .shp file and hands it to DotSpatialLoader as an SHP request.
        /// Cancelling the file dialog ends the command without doing anything.
        /// </summary>
        public static void Start_SHP_Import()
        {
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (!CDProjectManager.IsCDInizializzato())
                return;
            // The folder name is appended with no separator, so the host path must already end in
            // one. For example, "D:\Tools\" becomes "D:\Tools\CdSpatial".
            string CDSpatial = CDProjectManager.Utils().GetCDPath();
            CDSpatial += "CdSpatial";
            OpenFileDialog OpenFileDlg = new OpenFileDialog();
            OpenFileDlg.Title = "File SHAPE...";
            OpenFileDlg.Filter = "SHP files (*.shp)|*.shp";
            // Makes WinForms put the process current directory back after the dialog closes, so
            // the user's browsing does not change how relative paths resolve later.
            OpenFileDlg.RestoreDirectory = true;
            if (OpenFileDlg.ShowDialog() == DialogResult.OK)
            {
                DotSpatialLoader dotSpatialLoader = new DotSpatialLoader(CDSpatial, OpenFileDlg.FileName, dizionario, REQUEST_TYPE.SHP);
                dotSpatialLoader.LoadCDimportExe();
            }
        }

        /// <summary>
        /// The form sets up the ShapeIO object (shape type, output) and an arc step value. The user
        /// then selects entities that match the shape type straight into shp.EntIDarray, and
        /// ExportSHP writes them out. The arc step from the form is saved to the settings only when
        /// the selection step succeeds; the export's own result does not matter.
        /// </summary>
        public static void Start_SHP_Export()
        {
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (dizionario == null)
                return;
            if (!CDProjectManager.IsCDInizializzato())
                return;
            string CDPath = CDProjectManager.Utils().GetCDPath();
            // The stored arc step is the form's starting value; the value the user edits is read
            // back from the form at the end.
            double passoArchi = Properties.Settings.Default.PassoArchi;
            GdtShapeIO.ShapeIO shp = new GdtShapeIO.ShapeIO(dizionario);
            //form
            SHP_Export_Form SHPExportForm = new SHP_Export_Form(dizionario, shp, CDPath, passoArchi); 

            // Only Cancel aborts. Any other dialog result goes on to selection.
            if (SHPExportForm.ShowDialog() == DialogResult.Cancel)
                return;
            IGeneralUtilsMgd GenUtils = CADFactory.GetGeneralUtils();
            IEntityUtilsMgd EntUtils = CADFactory.GetEntityUtils();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            string promptStr = "";
            // The "<or" and "or>" markers enclose a list of entity type names, so an entity
            // matches if it has any one of them. Point shapes accept points and block inserts.
            if (shp.Tipo == GdtShapeIO.TIPO_SHAPE.POINT)
            {
                filter.Add((int)TIPO_CAD_DATO.FST_RBRACKET, "<or");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "POINT");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "INSERT");
                filter.Add((int)TIPO_CAD_DATO.FST_RBRACKET, "or>");
                promptStr = dizionario.TrMsg("\nSelezionare punti/blocchi...\n");
            }
            else if (shp.Tipo == GdtShapeIO.TIPO_SHAPE.POLYLINE)
            {
                // Polyline shapes accept lines, both kinds of polyline, circles and arcs.
                filter.Add((int)TIPO_CAD_DATO.FST_RBRACKET, "<or");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "LINE");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "POLYLINE");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "LWPOLYLINE");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "CIRCLE");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "ARC");
                filter.Add((int)TIPO_CAD_DATO.FST_RBRACKET, "or>");
                promptStr = dizionario.TrMsg("\nSelezionare linee/polilinee/cerchi/archi...\n");
            }
            else
            {
                // Every other shape type accepts both kinds of polyline and circles, but not lines
                // or arcs.
                filter.Add((int)TIPO_CAD_DATO.FST_RBRACKET, "<or");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "LWPOLYLINE");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "POLYLINE");
                filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "CIRCLE");
                filter.Add((int)TIPO_CAD_DATO.FST_RBRACKET, "or>");
                promptStr = dizionario.TrMsg("\nSelezionare polilinee/cerchi...\n");
            }

            GenUtils.Prompt(promptStr);
            // The selection fills shp.EntIDarray directly, which is what ExportSHP then works on.
            // A return of 0 ends the command with no message.
            if (EntUtils.SSGetEntity(shp.EntIDarray, null, null, null, filter, (int)TIPO_SSGET.WITH_ALL_PROPERTY) == 0)
                return;
            // ExportSHP returns 0 on failure, and the warning then includes the text left in
            // shp.MsgErr.
            if (shp.ExportSHP() == 0)
            {
                MessageBox.Show(dizionario.TrMsg("Attenzione!\n\n" + shp.MsgErr), dizionario.TrMsg("CIVIL Design - Esportazione file shape"));
            }
            else
                MessageBox.Show(dizionario.TrMsg("File shape esportato!"), dizionario.TrMsg("CIVIL Design"));
            // Reached after both the success and the failure message, so the arc step is saved
            // whichever way the export went.
            Properties.Settings.Default.PassoArchi = SHPExportForm.PassoArchi;
            Properties.Settings.Default.Save();
        }

		/// <summary>
		/// Opens FormGestDT as a modal dialog with the host path. No entity is selected here.
		/// </summary>
		public static void GestDT()
		{ // Gestione Dati Tabellari associati alle entità
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (dizionario == null)
                return;
            if (!CDProjectManager.IsCDInizializzato())
                return;
            string CDPath = CDProjectManager.Utils().GetCDPath();
            //form
            FormGestDT formGestDT = new FormGestDT(dizionario, CDPath);
            formGestDT.ShowDialog();
        }

        /// <summary>
        /// Builds a data table from the first selected entity and keeps only the selected entities
        /// that have no data table or one with the same name. It shows FormSetDT, then writes the
        /// table to each entity it kept, optionally numbering the tag field.
        /// </summary>
        public static void SetDT()
        {//Inserisci, modifica, cancella linea di un dato tabellare associato a una entità
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (dizionario == null)
                return;
            if (!CDProjectManager.IsCDInizializzato())
                return;
            IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
            CADDatoArrayMgd selectionEnts = new CADDatoArrayMgd();
            CADDatoArrayMgd selectionFilt = new CADDatoArrayMgd();
            Point3DMgd p = new Point3DMgd();
            CADFactory.GetGeneralUtils().Prompt(dizionario.TrMsg("\nSeleziona una o più entità..."));

            // A negative return means the user pressed Escape. An empty selection also ends the
            // command.
            int retVal = entUtils.SSGetEntity(selectionEnts, null, null, null, null, (int)TIPO_SSGET.WITH_ALL_PROPERTY);
            if (retVal < 0)
                return;//esc
            if (selectionEnts.GetCount() == 0)
                return;

            // The first selected entity supplies the table name and layout. Every entity kept
            // later receives this same object's values.
            GdtShapeIO.GenericDataTable dt = new GdtShapeIO.GenericDataTable(selectionEnts[0].GetEntityID(), dizionario);

            int count = 0;
            for (int i = 0; i < selectionEnts.GetCount(); i++)
            {
                IEntityIDMgd ID = selectionEnts[i].GetEntityID(); //non ho fatto il for su id entity per fare le altre operazioni in maniera sequenziali
                CADDatoArrayMgd array = new CADDatoArrayMgd();
                // A single entity that carries "CD-BIM" extended data aborts the whole command,
                // even when other selected entities would qualify. The two messages differ only by
                // how many entities were selected.
                if (ID.GetXData("CD-BIM", array) > 0 && array.GetCount() > 0) //se ha dati CD&BIM non e' un oggetto generico
                {
                    if (selectionEnts.GetCount() == 1)
                    {
                        MessageBox.Show(
                            dizionario.TrMsg("A questo oggetto non possono essere assegnati dati generici!"),
                            "CIVIL Design");
                    }
                    else
                    {
                        MessageBox.Show(
                            dizionario.TrMsg("La selezione contiene oggetti a cui non possono essere assegnati dati generici!"),
                            "CIVIL Design");
                    }
                    return;
                }

                CADDatoArrayMgd GdtData = new CADDatoArrayMgd();
                // Element 1 of the data-table extended data holds the table name. An entity is
                // kept when that name equals dt.Name or when it has no such data at all. For
                // example, with dt.Name "A", an entity tagged "B" is dropped without notice, and
                // so is one whose data has exactly one element.
                ID.GetXData(GdtShapeIO.ShapeIO.DATA_TABLE_Name, GdtData);
                if (GdtData.GetCount() >= 2)
                {
                    if (GdtData[1].GetStringa() == dt.Name)
                        selectionFilt.Add(count++, ID);
                }
                else if (GdtData.GetCount() == 0)
                    selectionFilt.Add(count++, ID);
            }

            bool singleSelect = false;
            // Counted after filtering, so selecting three entities of which only one is kept still
            // counts as a single selection for the form.
            if (selectionFilt.GetCount() == 1)
                singleSelect = true;
            FormSetDT formSetDT = new FormSetDT(dizionario, CDProjectManager.Utils().GetCDPath(), dt, singleSelect);

            if (formSetDT.ShowDialog() == DialogResult.OK)
            {
                string StartingVal = "";
                // The first row marked as the tag field is read after the form closes, so
                // StartingVal is the value the user left in it.
                GdtShapeIO.GenericDataRow tagRow = dt.Rows.FirstOrDefault(t => t.IsTagField);
                if (tagRow != null)
                    StartingVal = tagRow.value.ToString();

                for (int i = 0; i < selectionFilt.GetCount(); i++)
				{
                    IEntityIDMgd ID = selectionFilt[i].GetEntityID();
                    // The one table object is moved to each entity in turn before saving, so
                    // SaveEntDataTable writes the same rows to every kept entity.
                    dt.EntID = ID;
                    // In progressive mode, entity i gets start + i. A start of "10" gives 10, 11,
                    // 12. A start that is not a number parses as 0, giving 0, 1, 2.
                    if (formSetDT.GetIsProgressivo())
                    {
                        int startV = 0;
                        int.TryParse(StartingVal, out startV);
                        tagRow.value = (startV + i).ToString();
                    }
                    
                    dt.SaveEntDataTable();
				}
			
            }
        }

		/// <summary>
		/// Asks for one entity on the command line and opens FormLinkDT on a data table built from
		/// it. A negative return or a null ID ends the command.
		/// </summary>
		public static void LinkDT()
		{ // Seleziona un oggetto tramite linea di comando, e creazione di un data table 
			IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
			if (dizionario == null)
				return;
			if (!CDProjectManager.IsCDInizializzato())
				return;
			IEntityUtilsMgd entUtils = CADFactory.GetEntityUtils();
			IEntityIDMgd ID;
			Point3DMgd p = new Point3DMgd();
			int retVal = entUtils.SelEntity(dizionario.TrMsg("\nSeleziona un'entità..."), out ID, out p);
            if (retVal < 0 || ID.IsNull())
                return;

            GdtShapeIO.GenericDataTable dt = new GdtShapeIO.GenericDataTable(ID, dizionario);
			FormLinkDT formLinkDT = new FormLinkDT(dizionario, CDProjectManager.Utils().GetCDPath(), dt);
			formLinkDT.ShowDialog();
		}

		/// <summary>
		/// Opens FormFilterDT as a modal dialog. Unlike the other forms, it takes the host path
		/// first and the dictionary second.
		/// </summary>
		public static void FilterDT()
		{ // filtra un oggetto shp o una classe di proprietà
			IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
			if (dizionario == null)
				return;
			if (!CDProjectManager.IsCDInizializzato())
				return;
			FormFilterDT formFilterDT = new FormFilterDT(CDProjectManager.Utils().GetCDPath(), dizionario);
			formFilterDT.ShowDialog();
		}

        /// <summary>
        /// Opens FormExportDT as a modal dialog with the dictionary and the host path.
        /// </summary>
        public static void ExportDT()
        { // esporta una tabella dati
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (dizionario == null)
                return;
            if (!CDProjectManager.IsCDInizializzato())
                return;
            string CDPath = CDProjectManager.Utils().GetCDPath();
            FormExportDT formExportDT = new FormExportDT(dizionario, CDPath);
            formExportDT.ShowDialog();
        }

        /// <summary>
        /// Gets a request type from CDImportForm, unless cdimport_runtype skips the dialog. FILE
        /// asks for a raster or DEM file. SERVICE_WMS writes a folder into DwgPath.set. Any other
        /// type passes an empty path to DotSpatialLoader.
        /// </summary>
        public static void Start3()
        {
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (!CDProjectManager.IsCDInizializzato())
                return;
            string CDSpatial = CDProjectManager.Utils().GetCDPath();
            CDSpatial += "CdSpatial";

            string path = "";

            CDImportForm importForm = new CDImportForm(dizionario);

            DialogResult CDImportResult = DialogResult.OK;

            // Only when the run type is 0 can the user cancel here. Otherwise the result stays OK.
            if (cdimport_runtype == 0)
                CDImportResult = importForm.ShowDialog();

            if (CDImportResult == DialogResult.OK)
            {
                REQUEST_TYPE request_type = importForm.ReqType;

                if (request_type == REQUEST_TYPE.FILE)
                {
                    OpenFileDialog OpenFileDlg = new OpenFileDialog();
                    OpenFileDlg.Title = dizionario.TrMsg("Scegli un file...");
                    OpenFileDlg.Filter = "All files (*.tif; *.tiff; *.asc; *.dem)|*.tif;*.tiff;*.asc; *.dem|GEOTIFF files (*.tif;*.tiff)|*.tif;*.tiff|ASC files (*.asc)|*.asc|DEM files (*.dem)|*.dem";
                    OpenFileDlg.RestoreDirectory = true;

                    if (OpenFileDlg.ShowDialog() != DialogResult.OK)
                        return;

                    path = OpenFileDlg.FileName;
                }

                // GetCurDb returns nonzero when there is a current drawing. Its folder, for
                // example "D:\Jobs" from "D:\Jobs\site.dwg", goes into CdSpatial\DwgPath.set. With
                // no drawing, the SavedData\wms folder under CdSpatial is written instead.
                if (request_type == REQUEST_TYPE.SERVICE_WMS)
                {
                    IDatabaseMgd pDatabase;

                    if (CADFactory.GetGeneralUtils().GetCurDb(out pDatabase) != 0)
                    {
                        string dwgtitle = "";
                        pDatabase.GetFileName(ref dwgtitle);
                        WriteCurrentFilePath(CDSpatial, Path.GetDirectoryName(dwgtitle));
                    }
                    else
                        WriteCurrentFilePath(CDSpatial, CDSpatial + "\\SavedData\\wms");
                }

                // For every type except FILE, path is still the empty string here.
                DotSpatialLoader dotSpatialLoader = new DotSpatialLoader(CDSpatial, path, dizionario, request_type);
                dotSpatialLoader.LoadCDimportExe();
            }
        }

        /// <summary>
        /// Runs Start3 without showing the import dialog, so the request type comes from the form's
        /// initial state. The flag is put back to 0 afterwards so later calls to Start3 show the
        /// dialog again.
        /// </summary>
        public static void ImportDEM()
        {
            cdimport_runtype = 1;
            Start3();
            cdimport_runtype = 0;
        }

        /// <summary>
        /// Runs with no dialogs. The file is passed both to the loader's constructor and to
        /// SilentImportShp, together with the target layer name.
        /// </summary>
        public static void SilentImportSHP(string shpFile, string shpLayer)
        {
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (!CDProjectManager.IsCDInizializzato())
                return;

            DotSpatialLoader dotSpatialLoader = new DotSpatialLoader(CDProjectManager.Utils().GetCDPath() + "CdSpatial", shpFile, dizionario, REQUEST_TYPE.SHP);
            dotSpatialLoader.SilentImportShp(shpFile, shpLayer);
        }

        /// <summary>
        /// Copies the XY geometry of the selected lines and polylines into
        /// CdSpatial\DataSupport\cdlines.shp, replacing any earlier file. It then asks for a raster
        /// or DEM file and starts a CALCDEM request on it.
        /// </summary>
        public static void CalcDEM()
        {
            //controlli sul dizionario e sul progetto
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll");
            if (!CDProjectManager.IsCDInizializzato())
                return;            
            string CDSpatial = CDProjectManager.Utils().GetCDPath();            
            CDSpatial += "CdSpatial";
            //preparo il path in cui salvare il dem elaborato
            string path = "";

            //preparazione directory e percorso del file
            string cdLineFilePath = CDSpatial + "\\DataSupport";
            // The folder is created if it does not exist, so that SaveAs below has a folder to
            // write into.
            if (!Directory.Exists(cdLineFilePath))
            {
                Directory.CreateDirectory(cdLineFilePath);
            }
            cdLineFilePath += "\\cdlines.shp";

            //preparazione selezione entità            
            IEntityUtilsMgd entutils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd genUtils = CADFactory.GetGeneralUtils();
            CADDatoArrayMgd selectionEnts = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add((int)TIPO_CAD_DATO.FST_RBRACKET, "<or");
            filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "LINE");
            filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "POLYLINE");
            filter.Add((int)TIPO_CAD_DATO.ENTITYNAMEEX, "LWPOLYLINE");
            filter.Add((int)TIPO_CAD_DATO.FST_RBRACKET, "or>");
            genUtils.Prompt(dizionario.TrMsg("\nSelezionare linee/polilinee 2D...\n"));

            //selezione entità
            if(entutils.SSGetEntity(selectionEnts, null, null, null, filter, (int)TIPO_SSGET.WITH_ALL_PROPERTY) == 0)
                return;

            //preparazione shapefile vuoto in cui aggiungere linee.
            DotSpatial.Data.FeatureSet fs = new DotSpatial.Data.FeatureSet(DotSpatial.Topology.FeatureType.Line);
          
            //per ogni entità selezionata, costruzione della relativa feature da aggiungere al nuovo shape
            foreach (CADDatoArrayMgd.CADDato item in selectionEnts)
            {
                // Entities whose graphical type is neither polyline nor line are skipped without a
                // message.
                IEntityIDMgd selEntID = item.GetEntityID();

                //se la feature è una polilinea
                if (selEntID.GetGraphicalType() == (int)GRAPHCAL_TYPE.POLYLINE)
                {
                    //recupera i vertici della polilinea
                    CADDatoArrayMgd vertici = new CADDatoArrayMgd();
                    // Requesting POLYLINE_VERTEXES makes GetVertexes fill element 0 with a nested
                    // array of points, which is read below.
                    vertici.Add((int)TIPO_CAD_DATO.POLYLINE_VERTEXES);
                    // When the cast fails, the entity adds no feature.
                    IPolylineIDMgd polyl = selEntID as IPolylineIDMgd;
                    if (polyl != null)
                    {
                        polyl.GetVertexes(vertici);
                        //preleva array di vertici
                        CADDatoArrayMgd ptsArr = vertici[0].GetArray();
                        //crea array di Coordinate
                        DotSpatial.Topology.Coordinate[] coords = new DotSpatial.Topology.Coordinate[ptsArr.GetCount()];
                        int index = 0;
                        foreach (CADDatoArrayMgd.CADDato pt in ptsArr)
                        {
                            DotSpatial.Topology.Coordinate dsC = new DotSpatial.Topology.Coordinate();
                            // Only x and y are copied, so any elevation is dropped and the
                            // features are 2D.
                            dsC.X = pt.GetPunto().x;
                            dsC.Y = pt.GetPunto().y;
                            coords[index] = dsC;
                            index++;
                        }
                        // Each polyline becomes one line feature that holds all of its vertices in
                        // order.
                        DotSpatial.Data.Feature f = new DotSpatial.Data.Feature(new DotSpatial.Topology.LineString(coords));
                        fs.Features.Add(f);
                    }
                }
                else if (selEntID.GetGraphicalType() == (int)GRAPHCAL_TYPE.LINE) // se la selaezione è una linea
                {
                    CADDatoArrayMgd vertici = new CADDatoArrayMgd();
                    vertici.Add((int)TIPO_CAD_DATO.LINE_START);
                    vertici.Add((int)TIPO_CAD_DATO.LINE_END);
                    // A nonzero result means both endpoints were read. Otherwise the line adds no
                    // feature.
                    if (selEntID.GetDato(vertici) != 0)
                    {
                        Point3DMgd pt1 = vertici[0].GetPunto();
                        Point3DMgd pt2 = vertici[1].GetPunto();
                        //crea array di Coordinate
                        DotSpatial.Topology.Coordinate[] coords = new DotSpatial.Topology.Coordinate[2];
                        DotSpatial.Topology.Coordinate dsC1 = new DotSpatial.Topology.Coordinate(pt1.x, pt1.y);
                        DotSpatial.Topology.Coordinate dsC2 = new DotSpatial.Topology.Coordinate(pt2.x, pt2.y);
                        coords[0] = dsC1;
                        coords[1] = dsC2;

                        DotSpatial.Data.Feature f = new DotSpatial.Data.Feature(new DotSpatial.Topology.LineString(coords));
                        fs.Features.Add(f);
                    }
                }
            }

            //salvataggio su shapefile
            try
            {
                // The overwrite flag replaces an existing cdlines.shp. If no feature was built,
                // the user sees a message and the command stops before the file dialog.
                if (fs.Features.Count > 0)
                    fs.SaveAs(cdLineFilePath, true);
                else
                {
                    MessageBox.Show(dizionario.TrMsg("Nessuna entità valida selezionata!"), dizionario.TrMsg("CIVIL Design"));
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while saving is shown by its message, and the command
                // stops.
                MessageBox.Show(ex.Message, dizionario.TrMsg("CIVIL Design"));
                return;
            }

            //preparazione finestra di dialogo per selezione file di input.
            OpenFileDialog OpenFileDlg = new OpenFileDialog();
            OpenFileDlg.Title = dizionario.TrMsg("Scegli un file...");
            OpenFileDlg.Filter = "All files (*.tif; *.tiff; *.asc; *.dem)|*.tif;*.tiff;*.asc; *.dem|GEOTIFF files (*.tif;*.tiff)|*.tif;*.tiff|ASC files (*.asc)|*.asc|DEM files (*.dem)|*.dem";
            OpenFileDlg.RestoreDirectory = true;
            // Cancelling here leaves the new cdlines.shp on disk, but no request is started.
            if (OpenFileDlg.ShowDialog() != DialogResult.OK)
                return;
            // The loader receives only this chosen raster path. cdlines.shp is left at its fixed
            // place under CdSpatial.
            path = OpenFileDlg.FileName;

            //creazione richiesta
            DotSpatialLoader dotSpatialLoader = new DotSpatialLoader(CDSpatial, path, dizionario, REQUEST_TYPE.CALCDEM);
            //lancio richiesta
            dotSpatialLoader.LoadCDimportExe();
        }

        #region Subroutines

        /// <summary>
        /// Writes filepath as the only line of DwgPath.set inside the folder path, replacing the
        /// file's contents. The file is opened before the try block, so only errors from writing or
        /// closing are caught and ignored. The method returns 1 in every case where it returns.
        /// </summary>
        static int WriteCurrentFilePath(string path, string filepath)
        {
            StreamWriter SW;
            SW = new StreamWriter(path + "\\DwgPath.set");
            try
            {
                SW.WriteLine(filepath);
                SW.Close();
            }
            catch { };
            return 1;
        }
        #endregion
    }

}
