/*
 * Shows a longitudinal profile held in profilo as two linked grids, one for vertices and one for
 * vertical curves, each with its own table of rule checks, and writes grid edits back to the
 * profile. Load reads profilo and tracciatoAssociato to fill the header boxes, the profile-type
 * combo and the number formats, so both fields must be set before the form is shown; the public
 * popolaDataGrids then fills the tables. A cell edit goes to dataTableVertici_ColumnChanged or
 * dataTableRaccordi_ColumnChanged. These push one value with setDato, run the geometric check and
 * the rule check, then refresh every row through aggiornaDataGrids or roll the tables back. All
 * these paths share the counter dataGridsInPopolamento: while it is above zero, the ColumnChanged
 * handlers and the combo handler return at once, so refills do not re-enter them. Other paths
 * rebuild the profile (set all curves, import a vertex table, change rules) or export the tables
 * to the clipboard or to a spreadsheet.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;


using Quatania.CDFoundationMix;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.ProjectManager;
using Quatania.PaletteNormativaTracciato;
using Quatania.CDEngineeringMix.Norma;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.Tracciato;

namespace Quatania.raccordiProfiloForm
{
	/// <summary>
	/// Holds the edited profile, its alignment and the four DataTables of DataSetVertici; most
	/// fields below are controls and grid columns created in InitializeComponent.
	/// </summary>
	public class profiloForm : System.Windows.Forms.Form
	{

		// Private Data Members
		//
		private System.ComponentModel.Container components;

        private System.Windows.Forms.DataGrid dataGridVertici;

        /// <summary>
        /// Holds the vertex, vertex-check, curve and curve-check tables together, with the it-IT
        /// locale.
        /// </summary>
        private System.Data.DataSet DataSetVertici;
        /// <summary>
        /// One row per vertex, with N unique; IdVert and IdVertPrec hold vertex cursor objects used
        /// to read and write the profile, and they are never shown.
        /// </summary>
        private System.Data.DataTable dataTableVertici;
        /// <summary>
        /// Check rows for the segment between two vertices; their N is the row number of the vertex
        /// that ends the segment.
        /// </summary>
        private System.Data.DataTable dataTableVerticiVerifiche;

        private System.Windows.Forms.ContextMenu ContextMenuVertici;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSeleziona;

        private System.Data.DataColumn dataColumn34;
        private System.Data.DataColumn dataColumn35;
        private System.Data.DataColumn dataColumn36;

        /// <summary>
        /// Read-only view of the curve checks, passed to VerificheForm when a Verifiche button is
        /// clicked.
        /// </summary>
        private System.Data.DataView dataViewRaccordiVerifiche;

        private System.Windows.Forms.GroupBox groupBoxCartiglio;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxTipo;
        /// <summary>
        /// Holds Select All, Copy and Set Curves; Set Curves is enabled only for road profiles.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenuRaccordi;

		private System.Data.DataColumn dataColumnTipo;
        private System.Windows.Forms.MenuItem menuItemImpostaRaccordi;
        private System.Windows.Forms.MenuItem menuItemAggiungiVertice;
        private System.Windows.Forms.MenuItem menuItemInserisciVertice;
        private System.Windows.Forms.MenuItem menuItemEliminaVertice;
        private System.Windows.Forms.MenuItem menuItemSelezionaTuttoVertici;
        private System.Windows.Forms.MenuItem menuItemSelezionaTuttoRaccordi;
        private System.Windows.Forms.MenuItem menuItemSeparaVertici;
        private System.Windows.Forms.MenuItem menuItemSeparaRaccordi;
        private System.Windows.Forms.MenuItem menuItemCopia;
        private System.Windows.Forms.MenuItem menuItemCopiaRaccordi;
		private System.Windows.Forms.Button buttonImporta;
		private System.Windows.Forms.Button buttonExcel;
		private SplitContainer sc_datagrid;
        private TextBox TextBoxLayer;
        private CheckBox checkBoxMantieniOriginale;
		private DataGrid dataGridRaccordi;



		private GroupBox groupBoxPolilinea;
		private Button buttonOk;
		private Button buttonHelp;
		private Label label2;
		private GroupBox groupBox2; 
		private Label label3;
		private Label labelDiagrammaVelocita;
		private Button buttonImpostaNormativa;
		private Label label4;
        private Label label5; 
		private Label labelProgI;
        private Label labelQuotaRif;
        private Label labelProgF;
        private Label labelQuotaMax;
		private Label labelDiagVel;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn9;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn10;
        private System.Data.DataColumn dataColumn11;
        private System.Data.DataColumn dataColumn12;
        private System.Data.DataColumn dataColumn13;
        private System.Data.DataColumn dataColumn14;
        private System.Windows.Forms.DataGridTableStyle verticiTableStyle;
        private System.Windows.Forms.DataGridTextBoxColumn verticiN;
        private System.Windows.Forms.DataGridTextBoxColumn verticiProgressiva;
        private System.Windows.Forms.DataGridTextBoxColumn verticiQuota;
        private System.Windows.Forms.DataGridTextBoxColumn verticiParziale;
        private System.Windows.Forms.DataGridTextBoxColumn verticiParzialeR;
        private System.Windows.Forms.DataGridTextBoxColumn verticiI;
        private System.Windows.Forms.DataGridTextBoxColumn verticiDislivello;
        private System.Windows.Forms.DataGridTextBoxColumn verticiLunghezza;
        private System.Windows.Forms.DataGridTextBoxColumn verticiLunghezzaR;

		/// <summary>
		/// Set true only by buttonSeleziona_Click and reset to false on Load, so after the dialog
		/// closes it tells the caller whether the Seleziona button closed it.
		/// </summary>
		private bool seleziona;
        /// <summary>
        /// AllowNew and AllowDelete are false, so vertex rows only come from popolaDataGrids;
        /// adding and removing go through the context menu and the profile.
        /// </summary>
        private System.Data.DataView dataViewVertici;
        private System.Data.DataColumn dataColumn15;

        /// <summary>
        /// Dictionary used by every TrMsg call in this form to translate texts, headers and
        /// messages.
        /// </summary>
        public IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("raccordiProfiloForm.dll");

        /// <summary>
        /// Re-entrancy counter: while above zero, both ColumnChanged handlers and the combo handler
        /// return at once, so the programmatic row rewrites of a refill do not loop back into
        /// setDato; each path that raises it sets it back to 0 rather than decrementing.
        /// </summary>
        private int dataGridsInPopolamento = 0;

        private System.Data.DataColumn dataColumn16;
        /// <summary>
        /// Read-only view of the vertex checks handed to VerificheForm.
        /// </summary>
        private System.Data.DataView dataViewVerticiVerifiche;
        private System.Data.DataColumn dataColumn17;
        /// <summary>
        /// One row per inner vertex, that is, per vertex with both a previous and a next vertex, so
        /// n vertices give n-2 curve rows; IdVert points to the vertex carrying the curve.
        /// </summary>
        private System.Data.DataTable dataTableRaccordi;
        private System.Data.DataTable dataTableRaccordiVerifiche;
        private System.Data.DataColumn dataColumn18;
        private System.Data.DataColumn dataColumn20;
        private System.Data.DataColumn dataColumn21;
        private System.Data.DataColumn dataColumn22;
        private System.Data.DataColumn dataColumn23;
        private System.Data.DataColumn dataColumn24;
        private System.Data.DataColumn dataColumn25;
        private System.Data.DataColumn dataColumn26;
        private System.Data.DataColumn dataColumn27;
        private System.Data.DataColumn dataColumn28;
        private System.Data.DataColumn dataColumn29;
        private System.Data.DataColumn dataColumn30;
		private DataColumn dataColumn31;
		private DataColumn dataColumn32;
		private DataColumn dataColumn33;
        private System.Windows.Forms.DataGridTableStyle raccordiTableStyle;
        /// <summary>
        /// Like the vertex view, allows no new or deleted rows; curve rows exist only for inner
        /// vertices.
        /// </summary>
        private System.Data.DataView dataViewRaccordi;
		private DataGridTextBoxColumn N;
		/// <summary>
		/// Combo column created in ColonneCustom, not in InitializeComponent; it stores "Circ" or
		/// "Par" in the Tipo column.
		/// </summary>
		private DataGridCustomColumns.DataGridComboBoxColumn tipoRaccordo;
		private DataGridTextBoxColumn RaggioVer;
		private DataGridTextBoxColumn DeltaI;
		private DataGridTextBoxColumn Sviluppo;
		private DataGridTextBoxColumn progI;
		private DataGridTextBoxColumn progF;
		private DataGridTextBoxColumn ParzialeR;
		/// <summary>
		/// Its width is set to 0 when the rules do not allow the overtaking check, which hides it
		/// in the grid and leaves it out of clipboard copies.
		/// </summary>
		private DataGridBoolColumn SorpDc;
		private DataGridTextBoxColumn Vel;
		private DataGridBoolColumn VelDaTrac;
		private DataGridTextBoxColumn RaggioMin;

		/// <summary>
		/// The profile being edited; menuItemImpostaRaccordi_Click and buttonImporta_Click replace
		/// it with a new object, so callers must read this field after the dialog closes rather
		/// than keep an earlier reference.
		/// </summary>
		public IProfilo profilo;
		/// <summary>
		/// May be replaced by the edited copy in buttonImpostaNormativa_Click; when it is not
		/// valid, rules come from profilo.getNorma() instead.
		/// </summary>
		public ITracciato tracciatoAssociato;
		/// <summary>
		/// Set true when the alignment's rules were replaced through the Imposta Normativa dialog.
		/// </summary>
		public bool _normativaTracciatoModificata;


		// Constructor, Destructor
		//
		public profiloForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The window icon is loaded from the product path only when the file exists; otherwise
			// the default icon stays.
			string iconPath = CDProjectManager.Utils().GetCDPath();
			iconPath += "Civil_d.ico";
			FileInfo iconFile = new FileInfo(iconPath);
			if (iconFile.Exists)
			{
				System.Drawing.Icon icon = new Icon(iconPath);
				this.Icon = icon;
				
			}


			// Must run after InitializeComponent because it adds columns to the table styles
			// created there; the curves grid gets its whole column list here.
			ColonneCustom();


			// Translates the texts set in InitializeComponent; headers set in ColonneCustom are
			// already translated.
			trForm();

		}

		/// <summary>
		/// Layer name as shown in the text box, filled from the profile or from the default
		/// settings on Load.
		/// </summary>
		public string Layer()
		{	return TextBoxLayer.Text;	}


		public bool MantieniOriginale()
		{	return checkBoxMantieniOriginale.Checked;	}


		public bool Seleziona
		{
			get{ return seleziona;}
		}


		//Creazione colonne custom per le tabelle Vertici e Raccordi
		private void ColonneCustom()
		{
			//Colonna colorata->vertici
			TextImage.DataGridSimpleTextImageColumn grdtcsVerticiEsito = new TextImage.DataGridSimpleTextImageColumn("grey.bmp", "Quatania.raccordiProfiloForm");
			// Esito cells store bitmap names such as "red.bmp"; the column starts from grey.bmp
			// and gets red, green and yellow, the same names written by popolaVerificheLivellette
			// and aggiornaRigaVertici.
			grdtcsVerticiEsito.HeaderText = diz.TrMsg("Esito");
			grdtcsVerticiEsito.MappingName = "Esito";
			grdtcsVerticiEsito.AddBitmap("red.bmp");
			grdtcsVerticiEsito.AddBitmap("green.bmp");
			grdtcsVerticiEsito.AddBitmap("yellow.bmp");
			grdtcsVerticiEsito.Width = 33;
			verticiTableStyle.GridColumnStyles.Add(grdtcsVerticiEsito);

			//Colonna con bottone->vertici
			TextButton.DataGridSimpleTextButtonColumn grdtcsVertici = new TextButton.DataGridSimpleTextButtonColumn();
			grdtcsVertici.HeaderText = diz.TrMsg("Verifiche");
			// Maps to VerticiVerifiche, whose default value is an empty string, so each row shows
			// only a button; its click goes to gridVertici_ButtonClick.
			grdtcsVertici.MappingName = "VerticiVerifiche";
			grdtcsVertici.ButtonDownName = "Quatania.raccordiProfiloForm.button-down.bmp";
			grdtcsVertici.ButtonUpName = "Quatania.raccordiProfiloForm.button-up.bmp";
			grdtcsVertici.Width = 50;
			verticiTableStyle.GridColumnStyles.Add(grdtcsVertici);
			//attivazione evento per vertici
			grdtcsVertici.CellButtonClick += new TextButton.CellButtonClickEventHandler(gridVertici_ButtonClick);
			
			// Lookup table for the curve-type combo: the stored value is "Circ" or "Par", which
			// dataTableRaccordi_ColumnChanged compares, and the shown text is the translated name.
			DataTable dtRaccordi = new DataTable();//Colonna raccordi da una comboBox
			dtRaccordi.Columns.Add(new DataColumn("Number"));
			dtRaccordi.Columns.Add(new DataColumn("Name"));
			dtRaccordi.Rows.Add(new Object[] { "Circ", diz.TrMsg("Circolare") });
			dtRaccordi.Rows.Add(new Object[] { "Par", diz.TrMsg("Parabolico") });
			tipoRaccordo = new DataGridCustomColumns.DataGridComboBoxColumn("Tipo", dtRaccordi, "Name", "Number", dataGridRaccordi);
			tipoRaccordo.HeaderText = diz.TrMsg("Tipo");
			tipoRaccordo.NullText = "3";

			//Colonna colorata->raccordi
			TextImage.DataGridSimpleTextImageColumn grdtcsRaccordi = new TextImage.DataGridSimpleTextImageColumn("grey.bmp", "Quatania.raccordiProfiloForm");
			grdtcsRaccordi.HeaderText = diz.TrMsg("Esito");
			grdtcsRaccordi.MappingName = "Esito";
			grdtcsRaccordi.AddBitmap("red.bmp");
			grdtcsRaccordi.AddBitmap("green.bmp");
			grdtcsRaccordi.AddBitmap("yellow.bmp");
			grdtcsRaccordi.Width = 33;

			//Colonna bottone->raccordi
			TextButton.DataGridSimpleTextButtonColumn grdtcsRaccordiVerifiche = new TextButton.DataGridSimpleTextButtonColumn();
			grdtcsRaccordiVerifiche.HeaderText = diz.TrMsg("Verifiche");
			grdtcsRaccordiVerifiche.MappingName = "RaccordiVerifiche";
			grdtcsRaccordiVerifiche.ButtonDownName = "Quatania.raccordiProfiloForm.button-down.bmp";
			grdtcsRaccordiVerifiche.ButtonUpName = "Quatania.raccordiProfiloForm.button-up.bmp";
			grdtcsRaccordiVerifiche.Width = 50;
			grdtcsRaccordiVerifiche.CellButtonClick += new TextButton.CellButtonClickEventHandler(gridRaccordi_ButtonClick);

		

			// Sets the full column order of the curves grid, with the type combo second; the table
			// style has no columns until this call.
			raccordiTableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[]{
                N,
                tipoRaccordo,
                RaggioVer, 
                DeltaI, 
                Sviluppo, 
                progI,            //Prog Iniziale
                progF,            //Prog Finale
                ParzialeR,
                SorpDc,
                Vel,
                VelDaTrac,
				RaggioMin,
				grdtcsRaccordi, //Colonna colorata 
				grdtcsRaccordiVerifiche //Colonna bottone
			});   
		}

        public void SetTextBox1(string txt)
	{
		
	}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the component container only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonSeleziona = new System.Windows.Forms.Button();
			this.TextBoxLayer = new System.Windows.Forms.TextBox();
			this.dataGridVertici = new System.Windows.Forms.DataGrid();
			this.ContextMenuVertici = new System.Windows.Forms.ContextMenu();
			this.menuItemSelezionaTuttoVertici = new System.Windows.Forms.MenuItem();
			this.menuItemCopia = new System.Windows.Forms.MenuItem();
			this.menuItemSeparaVertici = new System.Windows.Forms.MenuItem();
			this.menuItemAggiungiVertice = new System.Windows.Forms.MenuItem();
			this.menuItemInserisciVertice = new System.Windows.Forms.MenuItem();
			this.menuItemEliminaVertice = new System.Windows.Forms.MenuItem();
			this.dataViewVertici = new System.Data.DataView();
			this.dataTableVertici = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn10 = new System.Data.DataColumn();
			this.dataColumn11 = new System.Data.DataColumn();
			this.dataColumn12 = new System.Data.DataColumn();
			this.dataColumn13 = new System.Data.DataColumn();
			this.dataColumn15 = new System.Data.DataColumn();
			this.dataColumn16 = new System.Data.DataColumn();
			this.dataColumn17 = new System.Data.DataColumn();
			this.verticiTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.verticiN = new System.Windows.Forms.DataGridTextBoxColumn();
			this.verticiProgressiva = new System.Windows.Forms.DataGridTextBoxColumn();
			this.verticiQuota = new System.Windows.Forms.DataGridTextBoxColumn();
			this.verticiParziale = new System.Windows.Forms.DataGridTextBoxColumn();
			this.verticiParzialeR = new System.Windows.Forms.DataGridTextBoxColumn();
			this.verticiI = new System.Windows.Forms.DataGridTextBoxColumn();
			this.verticiDislivello = new System.Windows.Forms.DataGridTextBoxColumn();
			this.verticiLunghezza = new System.Windows.Forms.DataGridTextBoxColumn();
			this.verticiLunghezzaR = new System.Windows.Forms.DataGridTextBoxColumn();
			this.DataSetVertici = new System.Data.DataSet();
			this.dataTableVerticiVerifiche = new System.Data.DataTable();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataColumn9 = new System.Data.DataColumn();
			this.dataColumn14 = new System.Data.DataColumn();
			this.dataTableRaccordi = new System.Data.DataTable();
			this.dataColumn18 = new System.Data.DataColumn();
			this.dataColumnTipo = new System.Data.DataColumn();
			this.dataColumn20 = new System.Data.DataColumn();
			this.dataColumn21 = new System.Data.DataColumn();
			this.dataColumn22 = new System.Data.DataColumn();
			this.dataColumn23 = new System.Data.DataColumn();
			this.dataColumn24 = new System.Data.DataColumn();
			this.dataColumn25 = new System.Data.DataColumn();
			this.dataColumn26 = new System.Data.DataColumn();
			this.dataColumn27 = new System.Data.DataColumn();
			this.dataColumn28 = new System.Data.DataColumn();
			this.dataColumn29 = new System.Data.DataColumn();
			this.dataColumn30 = new System.Data.DataColumn();
			this.dataColumn34 = new System.Data.DataColumn();
			this.dataColumn35 = new System.Data.DataColumn();
			this.dataTableRaccordiVerifiche = new System.Data.DataTable();
			this.dataColumn31 = new System.Data.DataColumn();
			this.dataColumn32 = new System.Data.DataColumn();
			this.dataColumn33 = new System.Data.DataColumn();
			this.dataColumn36 = new System.Data.DataColumn();
			this.dataGridRaccordi = new System.Windows.Forms.DataGrid();
			this.contextMenuRaccordi = new System.Windows.Forms.ContextMenu();
			this.menuItemSelezionaTuttoRaccordi = new System.Windows.Forms.MenuItem();
			this.menuItemCopiaRaccordi = new System.Windows.Forms.MenuItem();
			this.menuItemSeparaRaccordi = new System.Windows.Forms.MenuItem();
			this.menuItemImpostaRaccordi = new System.Windows.Forms.MenuItem();
			this.dataViewRaccordi = new System.Data.DataView();
			this.raccordiTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.N = new System.Windows.Forms.DataGridTextBoxColumn();
			this.RaggioVer = new System.Windows.Forms.DataGridTextBoxColumn();
			this.DeltaI = new System.Windows.Forms.DataGridTextBoxColumn();
			this.Sviluppo = new System.Windows.Forms.DataGridTextBoxColumn();
			this.progI = new System.Windows.Forms.DataGridTextBoxColumn();
			this.progF = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ParzialeR = new System.Windows.Forms.DataGridTextBoxColumn();
			this.SorpDc = new System.Windows.Forms.DataGridBoolColumn();
			this.Vel = new System.Windows.Forms.DataGridTextBoxColumn();
			this.VelDaTrac = new System.Windows.Forms.DataGridBoolColumn();
			this.RaggioMin = new System.Windows.Forms.DataGridTextBoxColumn();
			this.checkBoxMantieniOriginale = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxPolilinea = new System.Windows.Forms.GroupBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBoxCartiglio = new System.Windows.Forms.GroupBox();
			this.labelQuotaRif = new System.Windows.Forms.Label();
			this.labelProgI = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelProgF = new System.Windows.Forms.Label();
			this.labelQuotaMax = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxTipo = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.labelDiagVel = new System.Windows.Forms.Label();
			this.labelDiagrammaVelocita = new System.Windows.Forms.Label();
			this.buttonImpostaNormativa = new System.Windows.Forms.Button();
			this.dataViewVerticiVerifiche = new System.Data.DataView();
			this.dataViewRaccordiVerifiche = new System.Data.DataView();
			this.buttonImporta = new System.Windows.Forms.Button();
			this.buttonExcel = new System.Windows.Forms.Button();
			this.sc_datagrid = new System.Windows.Forms.SplitContainer();
			((System.ComponentModel.ISupportInitialize)(this.dataGridVertici)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewVertici)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableVertici)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSetVertici)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableVerticiVerifiche)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableRaccordi)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableRaccordiVerifiche)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridRaccordi)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewRaccordi)).BeginInit();
			this.groupBoxCartiglio.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataViewVerticiVerifiche)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewRaccordiVerifiche)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sc_datagrid)).BeginInit();
			this.sc_datagrid.Panel1.SuspendLayout();
			this.sc_datagrid.Panel2.SuspendLayout();
			this.sc_datagrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonSeleziona
			// 
			this.buttonSeleziona.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSeleziona.Location = new System.Drawing.Point(184, 80);
			this.buttonSeleziona.Name = "buttonSeleziona";
			this.buttonSeleziona.Size = new System.Drawing.Size(88, 23);
			this.buttonSeleziona.TabIndex = 0;
			this.buttonSeleziona.Text = "Seleziona <";
			this.buttonSeleziona.Click += new System.EventHandler(this.buttonSeleziona_Click);
			// 
			// TextBoxLayer
			// 
			this.TextBoxLayer.Location = new System.Drawing.Point(80, 40);
			this.TextBoxLayer.Name = "TextBoxLayer";
			this.TextBoxLayer.Size = new System.Drawing.Size(192, 20);
			this.TextBoxLayer.TabIndex = 1;
			this.TextBoxLayer.Text = "textBox1";
			// 
			// dataGridVertici
			// 
			this.dataGridVertici.AllowNavigation = false;
			this.dataGridVertici.AllowSorting = false;
			this.dataGridVertici.CaptionText = "Vertici";
			this.dataGridVertici.ContextMenu = this.ContextMenuVertici;
			this.dataGridVertici.DataMember = "";
			this.dataGridVertici.DataSource = this.dataViewVertici;
			this.dataGridVertici.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridVertici.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridVertici.Location = new System.Drawing.Point(0, 0);
			this.dataGridVertici.Name = "dataGridVertici";
			this.dataGridVertici.PreferredRowHeight = 17;
			this.dataGridVertici.Size = new System.Drawing.Size(962, 205);
			this.dataGridVertici.TabIndex = 2;
			this.dataGridVertici.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.verticiTableStyle});
			this.dataGridVertici.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridVertici_MouseDown);
			// 
			// ContextMenuVertici
			// 
			this.ContextMenuVertici.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSelezionaTuttoVertici,
            this.menuItemCopia,
            this.menuItemSeparaVertici,
            this.menuItemAggiungiVertice,
            this.menuItemInserisciVertice,
            this.menuItemEliminaVertice});
			// 
			// menuItemSelezionaTuttoVertici
			// 
			this.menuItemSelezionaTuttoVertici.Index = 0;
			this.menuItemSelezionaTuttoVertici.Text = "Seleziona Tutto";
			this.menuItemSelezionaTuttoVertici.Click += new System.EventHandler(this.menuItemSelezionaTuttoVertici_Click);
			// 
			// menuItemCopia
			// 
			this.menuItemCopia.Index = 1;
			this.menuItemCopia.Text = "Copia Selezione";
			this.menuItemCopia.Click += new System.EventHandler(this.menuItemCopia_Click);
			// 
			// menuItemSeparaVertici
			// 
			this.menuItemSeparaVertici.Index = 2;
			this.menuItemSeparaVertici.Text = "-";
			// 
			// menuItemAggiungiVertice
			// 
			this.menuItemAggiungiVertice.Index = 3;
			this.menuItemAggiungiVertice.Text = "Aggiungi Vertice";
			this.menuItemAggiungiVertice.Click += new System.EventHandler(this.menuItemAggiungiVertice_Click);
			// 
			// menuItemInserisciVertice
			// 
			this.menuItemInserisciVertice.Index = 4;
			this.menuItemInserisciVertice.ShowShortcut = false;
			this.menuItemInserisciVertice.Text = "Inserisci Vertice";
			this.menuItemInserisciVertice.Click += new System.EventHandler(this.menuItemInserisciVertice_Click);
			// 
			// menuItemEliminaVertice
			// 
			this.menuItemEliminaVertice.Index = 5;
			this.menuItemEliminaVertice.Text = "Elimina Vertice";
			this.menuItemEliminaVertice.Click += new System.EventHandler(this.menuItemEliminaVertice_Click);
			// 
			// dataViewVertici
			// 
			this.dataViewVertici.AllowDelete = false;
			this.dataViewVertici.AllowNew = false;
			this.dataViewVertici.Table = this.dataTableVertici;
			// 
			// dataTableVertici
			// 
			this.dataTableVertici.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn10,
            this.dataColumn11,
            this.dataColumn12,
            this.dataColumn13,
            this.dataColumn15,
            this.dataColumn16,
            this.dataColumn17});
			this.dataTableVertici.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "N"}, false)});
			this.dataTableVertici.TableName = "Vertici";
			this.dataTableVertici.ColumnChanging += new System.Data.DataColumnChangeEventHandler(this.dataTableVertici_ColumnChanging);
			this.dataTableVertici.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.dataTableVertici_ColumnChanged);
			this.dataTableVertici.RowChanging += new System.Data.DataRowChangeEventHandler(this.dataTableVertici_RowChanging);
			// 
			// dataColumn1
			// 
			this.dataColumn1.Caption = "N";
			this.dataColumn1.ColumnName = "N";
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "Progressiva";
			this.dataColumn2.DataType = typeof(double);
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "Quota";
			this.dataColumn3.DataType = typeof(double);
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "Parziale";
			this.dataColumn4.DataType = typeof(double);
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "ParzialeR";
			this.dataColumn5.DataType = typeof(double);
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "i [x100]";
			this.dataColumn6.DataType = typeof(double);
			// 
			// dataColumn10
			// 
			this.dataColumn10.ColumnName = "Dislivello";
			this.dataColumn10.DataType = typeof(double);
			// 
			// dataColumn11
			// 
			this.dataColumn11.ColumnName = "Lunghezza";
			this.dataColumn11.DataType = typeof(double);
			// 
			// dataColumn12
			// 
			this.dataColumn12.Caption = "LunghezzaR";
			this.dataColumn12.ColumnName = "LunghezzaR";
			this.dataColumn12.DataType = typeof(double);
			// 
			// dataColumn13
			// 
			this.dataColumn13.ColumnName = "VerticiVerifiche";
			this.dataColumn13.DefaultValue = "";
			// 
			// dataColumn15
			// 
			this.dataColumn15.ColumnName = "IdVert";
			this.dataColumn15.DataType = typeof(object);
			// 
			// dataColumn16
			// 
			this.dataColumn16.ColumnName = "IdVertPrec";
			this.dataColumn16.DataType = typeof(object);
			// 
			// dataColumn17
			// 
			this.dataColumn17.ColumnName = "Esito";
			this.dataColumn17.DefaultValue = "";
			// 
			// verticiTableStyle
			// 
			this.verticiTableStyle.AllowSorting = false;
			this.verticiTableStyle.DataGrid = this.dataGridVertici;
			this.verticiTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.verticiN,
            this.verticiProgressiva,
            this.verticiQuota,
            this.verticiParziale,
            this.verticiParzialeR,
            this.verticiI,
            this.verticiDislivello,
            this.verticiLunghezza,
            this.verticiLunghezzaR});
			this.verticiTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.verticiTableStyle.MappingName = "Vertici";
			this.verticiTableStyle.PreferredRowHeight = 17;
			// 
			// verticiN
			// 
			this.verticiN.Format = "";
			this.verticiN.FormatInfo = null;
			this.verticiN.HeaderText = "N.";
			this.verticiN.MappingName = "N";
			this.verticiN.ReadOnly = true;
			this.verticiN.Width = 25;
			// 
			// verticiProgressiva
			// 
			this.verticiProgressiva.Format = "";
			this.verticiProgressiva.FormatInfo = null;
			this.verticiProgressiva.HeaderText = "Progressiva";
			this.verticiProgressiva.MappingName = "Progressiva";
			this.verticiProgressiva.Width = 75;
			// 
			// verticiQuota
			// 
			this.verticiQuota.Format = "";
			this.verticiQuota.FormatInfo = null;
			this.verticiQuota.HeaderText = "Quota";
			this.verticiQuota.MappingName = "Quota";
			this.verticiQuota.Width = 75;
			// 
			// verticiParziale
			// 
			this.verticiParziale.Format = "";
			this.verticiParziale.FormatInfo = null;
			this.verticiParziale.HeaderText = "Parziale";
			this.verticiParziale.MappingName = "Parziale";
			this.verticiParziale.ReadOnly = true;
			this.verticiParziale.Width = 90;
			// 
			// verticiParzialeR
			// 
			this.verticiParzialeR.Format = "";
			this.verticiParzialeR.FormatInfo = null;
			this.verticiParzialeR.HeaderText = "Parziale Res.";
			this.verticiParzialeR.MappingName = "ParzialeR";
			this.verticiParzialeR.ReadOnly = true;
			this.verticiParzialeR.Width = 90;
			// 
			// verticiI
			// 
			this.verticiI.Format = "";
			this.verticiI.FormatInfo = null;
			this.verticiI.HeaderText = "i";
			this.verticiI.MappingName = "i [x100]";
			this.verticiI.Width = 75;
			// 
			// verticiDislivello
			// 
			this.verticiDislivello.Format = "";
			this.verticiDislivello.FormatInfo = null;
			this.verticiDislivello.HeaderText = "Dislivello";
			this.verticiDislivello.MappingName = "Dislivello";
			this.verticiDislivello.Width = 90;
			// 
			// verticiLunghezza
			// 
			this.verticiLunghezza.Format = "";
			this.verticiLunghezza.FormatInfo = null;
			this.verticiLunghezza.HeaderText = "Lunghezza";
			this.verticiLunghezza.MappingName = "Lunghezza";
			this.verticiLunghezza.ReadOnly = true;
			this.verticiLunghezza.Width = 90;
			// 
			// verticiLunghezzaR
			// 
			this.verticiLunghezzaR.Format = "";
			this.verticiLunghezzaR.FormatInfo = null;
			this.verticiLunghezzaR.HeaderText = "Lunghezza R.";
			this.verticiLunghezzaR.MappingName = "LunghezzaR";
			this.verticiLunghezzaR.ReadOnly = true;
			this.verticiLunghezzaR.Width = 90;
			// 
			// DataSetVertici
			// 
			this.DataSetVertici.DataSetName = "DataSetVertici";
			this.DataSetVertici.Locale = new System.Globalization.CultureInfo("it-IT");
			this.DataSetVertici.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTableVertici,
            this.dataTableVerticiVerifiche,
            this.dataTableRaccordi,
            this.dataTableRaccordiVerifiche});
			this.DataSetVertici.Disposed += new System.EventHandler(this.profiloForm_Load);
			// 
			// dataTableVerticiVerifiche
			// 
			this.dataTableVerticiVerifiche.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn14});
			this.dataTableVerticiVerifiche.TableName = "VerticiVerifiche";
			// 
			// dataColumn7
			// 
			this.dataColumn7.ColumnName = "Descrizione";
			this.dataColumn7.ReadOnly = true;
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "Verifica";
			this.dataColumn8.ReadOnly = true;
			// 
			// dataColumn9
			// 
			this.dataColumn9.ColumnName = "Esito";
			this.dataColumn9.DefaultValue = "";
			// 
			// dataColumn14
			// 
			this.dataColumn14.ColumnName = "N";
			this.dataColumn14.ReadOnly = true;
			// 
			// dataTableRaccordi
			// 
			this.dataTableRaccordi.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn18,
            this.dataColumnTipo,
            this.dataColumn20,
            this.dataColumn21,
            this.dataColumn22,
            this.dataColumn23,
            this.dataColumn24,
            this.dataColumn25,
            this.dataColumn26,
            this.dataColumn27,
            this.dataColumn28,
            this.dataColumn29,
            this.dataColumn30,
            this.dataColumn34,
            this.dataColumn35});
			this.dataTableRaccordi.TableName = "Raccordi";
			this.dataTableRaccordi.ColumnChanging += new System.Data.DataColumnChangeEventHandler(this.dataTableRaccordi_ColumnChanging);
			this.dataTableRaccordi.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.dataTableRaccordi_ColumnChanged);
			// 
			// dataColumn18
			// 
			this.dataColumn18.ColumnName = "N";
			// 
			// dataColumnTipo
			// 
			this.dataColumnTipo.ColumnName = "Tipo";
			// 
			// dataColumn20
			// 
			this.dataColumn20.ColumnName = "Raggio Ver";
			this.dataColumn20.DataType = typeof(double);
			// 
			// dataColumn21
			// 
			this.dataColumn21.ColumnName = "Delta i";
			this.dataColumn21.DataType = typeof(double);
			// 
			// dataColumn22
			// 
			this.dataColumn22.ColumnName = "Sviluppo";
			this.dataColumn22.DataType = typeof(double);
			// 
			// dataColumn23
			// 
			this.dataColumn23.ColumnName = "Prog Iniziale";
			this.dataColumn23.DataType = typeof(double);
			// 
			// dataColumn24
			// 
			this.dataColumn24.ColumnName = "Prog Finale";
			this.dataColumn24.DataType = typeof(double);
			// 
			// dataColumn25
			// 
			this.dataColumn25.ColumnName = "Parziale R";
			this.dataColumn25.DataType = typeof(double);
			// 
			// dataColumn26
			// 
			this.dataColumn26.AllowDBNull = false;
			this.dataColumn26.ColumnName = "SorpDc";
			this.dataColumn26.DataType = typeof(bool);
			this.dataColumn26.DefaultValue = false;
			// 
			// dataColumn27
			// 
			this.dataColumn27.ColumnName = "Vel";
			this.dataColumn27.DataType = typeof(double);
			// 
			// dataColumn28
			// 
			this.dataColumn28.AllowDBNull = false;
			this.dataColumn28.ColumnName = "Vel da Trac";
			this.dataColumn28.DataType = typeof(bool);
			this.dataColumn28.DefaultValue = false;
			// 
			// dataColumn29
			// 
			this.dataColumn29.ColumnName = "Raggio Min";
			this.dataColumn29.DataType = typeof(double);
			// 
			// dataColumn30
			// 
			this.dataColumn30.ColumnName = "IdVert";
			this.dataColumn30.DataType = typeof(object);
			// 
			// dataColumn34
			// 
			this.dataColumn34.ColumnName = "Esito";
			this.dataColumn34.DefaultValue = "";
			// 
			// dataColumn35
			// 
			this.dataColumn35.ColumnName = "RaccordiVerifiche";
			this.dataColumn35.DefaultValue = "";
			this.dataColumn35.ReadOnly = true;
			// 
			// dataTableRaccordiVerifiche
			// 
			this.dataTableRaccordiVerifiche.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn31,
            this.dataColumn32,
            this.dataColumn33,
            this.dataColumn36});
			this.dataTableRaccordiVerifiche.TableName = "RaccordiVerifiche";
			// 
			// dataColumn31
			// 
			this.dataColumn31.ColumnName = "N";
			// 
			// dataColumn32
			// 
			this.dataColumn32.ColumnName = "Descrizione";
			// 
			// dataColumn33
			// 
			this.dataColumn33.ColumnName = "Verifica";
			// 
			// dataColumn36
			// 
			this.dataColumn36.ColumnName = "Esito";
			this.dataColumn36.DefaultValue = "";
			// 
			// dataGridRaccordi
			// 
			this.dataGridRaccordi.AllowNavigation = false;
			this.dataGridRaccordi.AllowSorting = false;
			this.dataGridRaccordi.CaptionText = "Raccordi Verticali";
			this.dataGridRaccordi.ContextMenu = this.contextMenuRaccordi;
			this.dataGridRaccordi.DataMember = "";
			this.dataGridRaccordi.DataSource = this.dataViewRaccordi;
			this.dataGridRaccordi.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridRaccordi.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridRaccordi.Location = new System.Drawing.Point(0, 0);
			this.dataGridRaccordi.Name = "dataGridRaccordi";
			this.dataGridRaccordi.Size = new System.Drawing.Size(962, 203);
			this.dataGridRaccordi.TabIndex = 3;
			this.dataGridRaccordi.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.raccordiTableStyle});
			// 
			// contextMenuRaccordi
			// 
			this.contextMenuRaccordi.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSelezionaTuttoRaccordi,
            this.menuItemCopiaRaccordi,
            this.menuItemSeparaRaccordi,
            this.menuItemImpostaRaccordi});
			// 
			// menuItemSelezionaTuttoRaccordi
			// 
			this.menuItemSelezionaTuttoRaccordi.Index = 0;
			this.menuItemSelezionaTuttoRaccordi.Text = "Seleziona Tutto";
			this.menuItemSelezionaTuttoRaccordi.Click += new System.EventHandler(this.menuItemSelezionaTuttoRaccordi_Click);
			// 
			// menuItemCopiaRaccordi
			// 
			this.menuItemCopiaRaccordi.Index = 1;
			this.menuItemCopiaRaccordi.Text = "Copia Selezione";
			this.menuItemCopiaRaccordi.Click += new System.EventHandler(this.menuItemCopiaRaccordi_Click);
			// 
			// menuItemSeparaRaccordi
			// 
			this.menuItemSeparaRaccordi.Index = 2;
			this.menuItemSeparaRaccordi.Text = "-";
			// 
			// menuItemImpostaRaccordi
			// 
			this.menuItemImpostaRaccordi.Index = 3;
			this.menuItemImpostaRaccordi.Text = "Imposta Raccordi";
			this.menuItemImpostaRaccordi.Click += new System.EventHandler(this.menuItemImpostaRaccordi_Click);
			// 
			// dataViewRaccordi
			// 
			this.dataViewRaccordi.AllowDelete = false;
			this.dataViewRaccordi.AllowNew = false;
			this.dataViewRaccordi.Table = this.dataTableRaccordi;
			// 
			// raccordiTableStyle
			// 
			this.raccordiTableStyle.AllowSorting = false;
			this.raccordiTableStyle.DataGrid = this.dataGridRaccordi;
			this.raccordiTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.raccordiTableStyle.MappingName = "Raccordi";
			// 
			// N
			// 
			this.N.Format = "";
			this.N.FormatInfo = null;
			this.N.HeaderText = "N.";
			this.N.MappingName = "N";
			this.N.ReadOnly = true;
			this.N.Width = 25;
			// 
			// RaggioVer
			// 
			this.RaggioVer.Format = "";
			this.RaggioVer.FormatInfo = null;
			this.RaggioVer.HeaderText = "Raggio Vert.";
			this.RaggioVer.MappingName = "Raggio Ver";
			this.RaggioVer.Width = 75;
			// 
			// DeltaI
			// 
			this.DeltaI.Format = "";
			this.DeltaI.FormatInfo = null;
			this.DeltaI.HeaderText = "Delta i";
			this.DeltaI.MappingName = "Delta i";
			this.DeltaI.ReadOnly = true;
			this.DeltaI.Width = 75;
			// 
			// Sviluppo
			// 
			this.Sviluppo.Format = "";
			this.Sviluppo.FormatInfo = null;
			this.Sviluppo.HeaderText = "Sviluppo";
			this.Sviluppo.MappingName = "Sviluppo";
			this.Sviluppo.ReadOnly = true;
			this.Sviluppo.Width = 75;
			// 
			// progI
			// 
			this.progI.Format = "";
			this.progI.FormatInfo = null;
			this.progI.HeaderText = "Prog. Iniziale";
			this.progI.MappingName = "Prog Iniziale";
			this.progI.Width = 75;
			// 
			// progF
			// 
			this.progF.Format = "";
			this.progF.FormatInfo = null;
			this.progF.HeaderText = "Prog. Finale";
			this.progF.MappingName = "Prog Finale";
			this.progF.Width = 75;
			// 
			// ParzialeR
			// 
			this.ParzialeR.Format = "";
			this.ParzialeR.FormatInfo = null;
			this.ParzialeR.HeaderText = "Parziale Rac.";
			this.ParzialeR.MappingName = "Parziale R";
			this.ParzialeR.Width = 75;
			// 
			// SorpDc
			// 
			this.SorpDc.AllowNull = false;
			this.SorpDc.HeaderText = "Sorp/Dc";
			this.SorpDc.MappingName = "SorpDc";
			this.SorpDc.Width = 50;
			// 
			// Vel
			// 
			this.Vel.Format = "";
			this.Vel.FormatInfo = null;
			this.Vel.HeaderText = "Vp (km/h)";
			this.Vel.MappingName = "Vel";
			this.Vel.Width = 75;
			// 
			// VelDaTrac
			// 
			this.VelDaTrac.AllowNull = false;
			this.VelDaTrac.HeaderText = "Diag. Vel.";
			this.VelDaTrac.MappingName = "Vel da Trac";
			this.VelDaTrac.Width = 50;
			// 
			// RaggioMin
			// 
			this.RaggioMin.Format = "";
			this.RaggioMin.FormatInfo = null;
			this.RaggioMin.HeaderText = "Raggio Min.";
			this.RaggioMin.MappingName = "Raggio Min";
			this.RaggioMin.ReadOnly = true;
			this.RaggioMin.Width = 75;
			// 
			// checkBoxMantieniOriginale
			// 
			this.checkBoxMantieniOriginale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxMantieniOriginale.Location = new System.Drawing.Point(24, 80);
			this.checkBoxMantieniOriginale.Name = "checkBoxMantieniOriginale";
			this.checkBoxMantieniOriginale.Size = new System.Drawing.Size(120, 24);
			this.checkBoxMantieniOriginale.TabIndex = 4;
			this.checkBoxMantieniOriginale.Text = "Mantieni Originale";
			this.checkBoxMantieniOriginale.CheckedChanged += new System.EventHandler(this.checkBoxMantieniOriginale_CheckedChanged);
			// 
			// label1
			// 
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(24, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 20);
			this.label1.TabIndex = 5;
			this.label1.Text = "Layer:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBoxPolilinea
			// 
			this.groupBoxPolilinea.Location = new System.Drawing.Point(8, 8);
			this.groupBoxPolilinea.Name = "groupBoxPolilinea";
			this.groupBoxPolilinea.Size = new System.Drawing.Size(280, 120);
			this.groupBoxPolilinea.TabIndex = 6;
			this.groupBoxPolilinea.TabStop = false;
			this.groupBoxPolilinea.Text = "Polilinea";
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOk.Location = new System.Drawing.Point(708, 564);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(130, 22);
			this.buttonOk.TabIndex = 7;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonHelp.Location = new System.Drawing.Point(844, 564);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(130, 22);
			this.buttonHelp.TabIndex = 8;
			this.buttonHelp.Text = "?";
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			this.buttonHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseUp);
			// 
			// label2
			// 
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(122, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Prog. iniziale:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBoxCartiglio
			// 
			this.groupBoxCartiglio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxCartiglio.Controls.Add(this.labelQuotaRif);
			this.groupBoxCartiglio.Controls.Add(this.labelProgI);
			this.groupBoxCartiglio.Controls.Add(this.label5);
			this.groupBoxCartiglio.Controls.Add(this.label4);
			this.groupBoxCartiglio.Controls.Add(this.label3);
			this.groupBoxCartiglio.Controls.Add(this.label2);
			this.groupBoxCartiglio.Controls.Add(this.labelProgF);
			this.groupBoxCartiglio.Controls.Add(this.labelQuotaMax);
			this.groupBoxCartiglio.Location = new System.Drawing.Point(296, 8);
			this.groupBoxCartiglio.Name = "groupBoxCartiglio";
			this.groupBoxCartiglio.Size = new System.Drawing.Size(372, 120);
			this.groupBoxCartiglio.TabIndex = 10;
			this.groupBoxCartiglio.TabStop = false;
			this.groupBoxCartiglio.Text = "Limiti Cartiglio";
			// 
			// labelQuotaRif
			// 
			this.labelQuotaRif.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelQuotaRif.Location = new System.Drawing.Point(149, 72);
			this.labelQuotaRif.Name = "labelQuotaRif";
			this.labelQuotaRif.Size = new System.Drawing.Size(128, 16);
			this.labelQuotaRif.TabIndex = 14;
			this.labelQuotaRif.Text = "labelQuotaRif";
			// 
			// labelProgI
			// 
			this.labelProgI.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelProgI.Location = new System.Drawing.Point(149, 24);
			this.labelProgI.Name = "labelProgI";
			this.labelProgI.Size = new System.Drawing.Size(128, 16);
			this.labelProgI.TabIndex = 13;
			this.labelProgI.Text = "labelProgI";
			// 
			// label5
			// 
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(8, 96);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(122, 16);
			this.label5.TabIndex = 12;
			this.label5.Text = "Quota max.:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(8, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(122, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Prog. finale:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(122, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Quota rif.:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelProgF
			// 
			this.labelProgF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelProgF.Location = new System.Drawing.Point(149, 48);
			this.labelProgF.Name = "labelProgF";
			this.labelProgF.Size = new System.Drawing.Size(128, 16);
			this.labelProgF.TabIndex = 15;
			this.labelProgF.Text = "labelProgF";
			// 
			// labelQuotaMax
			// 
			this.labelQuotaMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelQuotaMax.Location = new System.Drawing.Point(149, 96);
			this.labelQuotaMax.Name = "labelQuotaMax";
			this.labelQuotaMax.Size = new System.Drawing.Size(128, 16);
			this.labelQuotaMax.TabIndex = 16;
			this.labelQuotaMax.Text = "labelQuotaMax";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.comboBoxTipo);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.labelDiagVel);
			this.groupBox2.Controls.Add(this.labelDiagrammaVelocita);
			this.groupBox2.Location = new System.Drawing.Point(675, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(295, 80);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Verifica";
			// 
			// comboBoxTipo
			// 
			this.comboBoxTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTipo.ItemHeight = 13;
			this.comboBoxTipo.Items.AddRange(new object[] {
            "Stradale",
            "Ferroviario"});
			this.comboBoxTipo.Location = new System.Drawing.Point(128, 48);
			this.comboBoxTipo.Name = "comboBoxTipo";
			this.comboBoxTipo.Size = new System.Drawing.Size(136, 21);
			this.comboBoxTipo.TabIndex = 3;
			this.comboBoxTipo.SelectedIndexChanged += new System.EventHandler(this.comboBoxTipo_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(8, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Tipo Profilo:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// labelDiagVel
			// 
			this.labelDiagVel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDiagVel.Location = new System.Drawing.Point(128, 24);
			this.labelDiagVel.Name = "labelDiagVel";
			this.labelDiagVel.Size = new System.Drawing.Size(136, 16);
			this.labelDiagVel.TabIndex = 1;
			this.labelDiagVel.Text = "labelDiagVel";
			// 
			// labelDiagrammaVelocita
			// 
			this.labelDiagrammaVelocita.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDiagrammaVelocita.Location = new System.Drawing.Point(8, 24);
			this.labelDiagrammaVelocita.Name = "labelDiagrammaVelocita";
			this.labelDiagrammaVelocita.Size = new System.Drawing.Size(112, 16);
			this.labelDiagrammaVelocita.TabIndex = 0;
			this.labelDiagrammaVelocita.Text = "Diagramma Velocità";
			// 
			// buttonImpostaNormativa
			// 
			this.buttonImpostaNormativa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonImpostaNormativa.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonImpostaNormativa.Location = new System.Drawing.Point(844, 104);
			this.buttonImpostaNormativa.Name = "buttonImpostaNormativa";
			this.buttonImpostaNormativa.Size = new System.Drawing.Size(126, 23);
			this.buttonImpostaNormativa.TabIndex = 12;
			this.buttonImpostaNormativa.Text = "Imposta Normativa";
			this.buttonImpostaNormativa.Click += new System.EventHandler(this.buttonImpostaNormativa_Click);
			this.buttonImpostaNormativa.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonImpostaNormativa_MouseUp);
			// 
			// dataViewVerticiVerifiche
			// 
			this.dataViewVerticiVerifiche.AllowDelete = false;
			this.dataViewVerticiVerifiche.AllowEdit = false;
			this.dataViewVerticiVerifiche.AllowNew = false;
			this.dataViewVerticiVerifiche.Table = this.dataTableVerticiVerifiche;
			// 
			// dataViewRaccordiVerifiche
			// 
			this.dataViewRaccordiVerifiche.AllowDelete = false;
			this.dataViewRaccordiVerifiche.AllowEdit = false;
			this.dataViewRaccordiVerifiche.AllowNew = false;
			this.dataViewRaccordiVerifiche.Table = this.dataTableRaccordiVerifiche;
			// 
			// buttonImporta
			// 
			this.buttonImporta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonImporta.Location = new System.Drawing.Point(570, 564);
			this.buttonImporta.Name = "buttonImporta";
			this.buttonImporta.Size = new System.Drawing.Size(130, 22);
			this.buttonImporta.TabIndex = 13;
			this.buttonImporta.Text = "Importa/esporta profilo";
			this.buttonImporta.UseVisualStyleBackColor = true;
			this.buttonImporta.Click += new System.EventHandler(this.buttonImporta_Click);
			// 
			// buttonExcel
			// 
			this.buttonExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonExcel.Location = new System.Drawing.Point(8, 564);
			this.buttonExcel.Name = "buttonExcel";
			this.buttonExcel.Size = new System.Drawing.Size(136, 22);
			this.buttonExcel.TabIndex = 14;
			this.buttonExcel.Text = "Esporta tabelle in Excel";
			this.buttonExcel.UseVisualStyleBackColor = true;
			this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click);
			// 
			// sc_datagrid
			// 
			this.sc_datagrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sc_datagrid.Location = new System.Drawing.Point(8, 134);
			this.sc_datagrid.Name = "sc_datagrid";
			this.sc_datagrid.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// sc_datagrid.Panel1
			// 
			this.sc_datagrid.Panel1.Controls.Add(this.dataGridVertici);
			// 
			// sc_datagrid.Panel2
			// 
			this.sc_datagrid.Panel2.Controls.Add(this.dataGridRaccordi);
			this.sc_datagrid.Size = new System.Drawing.Size(962, 412);
			this.sc_datagrid.SplitterDistance = 205;
			this.sc_datagrid.TabIndex = 15;
			// 
			// profiloForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(980, 598);
			this.Controls.Add(this.sc_datagrid);
			this.Controls.Add(this.buttonExcel);
			this.Controls.Add(this.buttonImporta);
			this.Controls.Add(this.buttonImpostaNormativa);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxMantieniOriginale);
			this.Controls.Add(this.TextBoxLayer);
			this.Controls.Add(this.buttonSeleziona);
			this.Controls.Add(this.groupBoxPolilinea);
			this.Controls.Add(this.groupBoxCartiglio);
			this.Controls.Add(this.groupBox2);
			this.Name = "profiloForm";
			this.Text = "Raccordi Profilo Longitudinale";
			this.Load += new System.EventHandler(this.profiloForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridVertici)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewVertici)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableVertici)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataSetVertici)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableVerticiVerifiche)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableRaccordi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableRaccordiVerifiche)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridRaccordi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewRaccordi)).EndInit();
			this.groupBoxCartiglio.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataViewVerticiVerifiche)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataViewRaccordiVerifiche)).EndInit();
			this.sc_datagrid.Panel1.ResumeLayout(false);
			this.sc_datagrid.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sc_datagrid)).EndInit();
			this.sc_datagrid.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Closes without setting DialogResult, so a modal caller gets Cancel and must check
		/// Seleziona to tell this close apart from a plain cancel.
		/// </summary>
		private void buttonSeleziona_Click(object sender, System.EventArgs e)
		{
			seleziona = true;
			Close();
		}


		private void profiloForm_Load(object sender, System.EventArgs e)
		{
			//disabilito eventi vertici e raccordi
			dataGridsInPopolamento++;

			// The counter was raised just above so that setting comboBoxTipo.SelectedItem below
			// does not run the type-change prompt; it goes back to 0 at the end of Load.
			seleziona = false;

			//riempie la textBox Layer
			if (profilo.getLayer() != "")
			{
				// The profile's own layer wins; an empty layer falls back to the LAYER value of
				// section PROGETTO in the settings under the product path.
				TextBoxLayer.Text = profilo.getLayer();
			}
			else
			{
				string iniPath = CDProjectManager.Utils().GetCDPath();
				TextBoxLayer.Text = CDFoundationMix.CDUtilsMgd.getDefaultSettings("LAYER", "PROGETTO", iniPath);
			}


			//riempimento GroupBox Cartiglio e GroupBox Verifica
			//Cartiglio 
			checkBoxMantieniOriginale.Checked = false;
			// Title-block limits are shown with six decimals; with no valid title block the labels
			// are blanked and the group box says so.
			if (profilo.getCartiglio().isValido())
			{
				groupBoxCartiglio.Text = diz.TrMsg("Limiti Cartiglio ") + profilo.getCartiglio().getNome();
				labelProgI.Text = profilo.getCartiglio().getProgressivaIniziale().ToString("F6");
				labelQuotaRif.Text = profilo.getCartiglio().getQuotaRiferimento().ToString("F6");
				labelProgF.Text = profilo.getCartiglio().getProgressivaFinale().ToString("F6");
				labelQuotaMax.Text = profilo.getCartiglio().getQuotaMax().ToString("F6");
			}
			else
			{
				groupBoxCartiglio.Text = diz.TrMsg("Nessun Cartiglio");
				labelProgI.Text = "";
				labelQuotaRif.Text = "";
				labelProgF.Text = "";
				labelQuotaMax.Text = "";
			}

			//Verifica
			if (tracciatoAssociato.isValido())
			{
				// With a valid alignment the profile type follows the alignment:
				// getTipoTracciato() 0 gives railway, anything else road, and the combo is locked
				// so the user cannot diverge from it.
				DatoMgd tipoProfiloPrec = new DatoMgd();
				tipoProfiloPrec.tipo = (int)COSTANTI.TIPO_PROFILO;
				profilo.getDato(null, tipoProfiloPrec);
				DatoMgd tipoTracciato = new DatoMgd();
				tipoTracciato.tipo = (int)COSTANTI.TIPO_PROFILO;

				// hasDiagrammaVelocita returns an int; only 1 counts as present.
				if (tracciatoAssociato.hasDiagrammaVelocita() == 1)
				{
					labelDiagVel.Text = diz.TrMsg("Presente");
				}
				else
				{
					labelDiagVel.Text = diz.TrMsg("Assente");
				}
				if (tracciatoAssociato.getTipoTracciato() == 0)
				{
					comboBoxTipo.SelectedItem = diz.TrMsg("Ferroviario");
					tipoTracciato.intero = (int)COSTANTI.PROFILO_FERROVIARIO;
				}
				else
				{
					comboBoxTipo.SelectedItem = diz.TrMsg("Stradale");
					tipoTracciato.intero = (int)COSTANTI.PROFILO_STRADALE;
				}



				// Changes the profile type and resets its rules only when the alignment's type
				// differs from the profile's current one.
				cambiaTipoProfilo(tipoTracciato, tipoProfiloPrec);


				comboBoxTipo.Enabled = false;

			}
			else
			{
				// Without an alignment the type comes from the profile itself and stays editable;
				// Set Curves is offered only for road profiles.
				comboBoxTipo.Enabled = true;


				labelDiagVel.Text = diz.TrMsg("Assente");
				DatoMgd tipoProfilo = new DatoMgd();
				tipoProfilo.tipo = (int)COSTANTI.TIPO_PROFILO;
				profilo.getDato(null, tipoProfilo);
				if (tipoProfilo.intero == (int)COSTANTI.PROFILO_FERROVIARIO)
				{
					comboBoxTipo.SelectedItem = diz.TrMsg("Ferroviario");
					menuItemImpostaRaccordi.Enabled = false;
				}
				else
				{
					comboBoxTipo.SelectedItem = diz.TrMsg("Stradale");
					menuItemImpostaRaccordi.Enabled = true;
				}

			}

			//gestisco la visibilità della colonna raccordi
			//permettiSorpasso mi dice se posso inserire i raccordi nella polilinea
			DatoMgd permettiSorpasso = new DatoMgd();
			// Width 50 shows the overtaking column, width 0 hides it; the same rule runs again in
			// cambiaTipoProfilo after a type change.
			permettiSorpasso.tipo = (int)COSTANTI.PERMETTI_VERIFICA_SORPASSO;
			profilo.getDato(null, permettiSorpasso);
			if (permettiSorpasso.booleano)
				raccordiTableStyle.GridColumnStyles["SorpDc"].Width = 50;//larghezza tabella da normativa
			else
				raccordiTableStyle.GridColumnStyles["SorpDc"].Width = 0;


			// Without a speed diagram the "speed from diagram" checkbox cannot be ticked.
			if (labelDiagVel.Text == diz.TrMsg("Assente"))
				raccordiTableStyle.GridColumnStyles["Vel da Trac"].ReadOnly = true;



			IGeneralUtilsMgd guMgd = CADFactoryMgd.CADFactory.GetGeneralUtils();
			IDatabaseMgd dbMgd = null;
			guMgd.GetCurDb(out dbMgd);
			// Decimal places come from the drawing's linear precision; a negative result falls
			// back to 6, so with 3 decimals every numeric column uses "F3" and shows 12.345.
			int dec = 0;
			dbMgd.GetLuprec(ref dec);
			if (dec < 0) dec = 6;//valore di default



			string precF6 = "F" + dec.ToString(); //formato in funzione dei decimali del disegno
			verticiProgressiva.Format = precF6;
			verticiQuota.Format = precF6;
			verticiParziale.Format = precF6;
			verticiParzialeR.Format = precF6;
			verticiI.Format = precF6;
			verticiDislivello.Format = precF6;
			verticiLunghezza.Format = precF6;
			verticiLunghezzaR.Format = precF6;

			RaggioVer.Format = precF6;
			DeltaI.Format = precF6;
			Sviluppo.Format = precF6;
			progI.Format = precF6;
			progF.Format = precF6;
			ParzialeR.Format = precF6;
			Vel.Format = precF6;
			RaggioMin.Format = precF6;

			//Abilito eventi Vertici e Raccordi
			dataGridsInPopolamento = 0;
		}

		private void dataGridVertici_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void checkBoxMantieniOriginale_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void buttonImpostaNormativa_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			profilo.getNorma();
		}

		private void buttonHelp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}



		// Popolazione dei datagrids
		//
		public int popolaDataGrids()
		{
			// Rebuilds all four tables from scratch by walking the profile's vertices once; used
			// after any change to the vertex list.
			DataRow Row;
			IVerticeMgd vert, vertP, vertPrec;

			//Pulizia tabelle
			// Unbound while refilled: Mono's DataGrid, with no add row, throws on an emptied table's first new row and then ignores CurrentRowIndex.
			dataGridVertici.DataSource = dataGridRaccordi.DataSource = null;
			// Clearing all four tables drops every cursor held in IdVert and IdVertPrec, so rows
			// from before cannot be reused after this point.
			dataTableVertici.Clear();
			dataTableVerticiVerifiche.Clear();
			dataTableRaccordi.Clear();
			dataTableRaccordiVerifiche.Clear();

            // Index 1 is railway: slopes are shown per mille, otherwise per cent, matching the
            // factor used in aggiornaRigaVertici and aggiornaRigaRaccordi.
            if (comboBoxTipo.SelectedIndex == 1)
			{
				DeltaI.HeaderText = diz.TrMsg("Delta i (‰)");
				verticiI.HeaderText = diz.TrMsg("i (‰)");
			}
			else
			{
				DeltaI.HeaderText = diz.TrMsg("Delta i (%)");
				verticiI.HeaderText = diz.TrMsg("i (%)");
			}

			//Verifica il profilo
			String iniPath = CDProjectManager.Utils().GetCDPath();
			// Checks must run before the loop because the rows read their results through
			// getVerificheLivSucc and getVerificheRaccordo.
			profilo.verificaNormativa(iniPath, this.tracciatoAssociato);


			//Un unico ciclo riempie la table dei vertici e quella dei raccordi, con le relative verifiche

			int countVertici = 0;
			// esitoTotale lags one vertex: each row receives the total of the segment checks
			// computed for the previous vertex, so row n shows the segment from n-1 to n; the
			// first row has no previous vertex and keeps an empty Esito.
			int esitoTotale = -1,
				esitoRaccordo = -1;
            // vertPrec stays null on the first pass, becomes the first vertex after it, then
            // advances in step with vert.
            vertPrec = null;
			vert = profilo.getPrimoVertice();
			while (vert.IsValido())
			{
                // vertP is a copy moved one ahead only to learn whether vert is the last vertex;
                // curve rows are made only when both neighbours exist.
                vertP = vert.getCopia();
                vertP.Next();
                Row = dataTableVertici.NewRow();
				Row["N"] = countVertici;

				// The first vertex gets DBNull, which aggiornaRigaVertici uses to write zeros for
				// partial, slope, rise and lengths.
				if (vertPrec != null)
					Row["IdVertPrec"] = vertPrec.getCopia();
				else
					Row["IdVertPrec"] = DBNull.Value;


				// A copy is stored rather than vert itself because vert is moved by Next() at the
				// end of each pass.
				Row["IdVert"] = vert.getCopia();

				aggiornaRigaVertici(Row, esitoTotale);

				// Returns the total of the checks for the segment after this vertex; they are
				// stored with N = countVertici + 1.
				esitoTotale = popolaVerificheLivellette(vert, countVertici);

				dataTableVertici.Rows.Add(Row);

				// Example: with four vertices numbered 0 to 3, curve rows are made for vertices 1
				// and 2 only, with N 1 and 2.
				if (vertPrec != null && vertP.IsValido()) //aggiorna datatable dei raccordi, da un vertice all'altro
				{
					Row = dataTableRaccordi.NewRow();
					Row["N"] = countVertici;
					Row["IdVert"] = vert.getCopia();

					double raggioMinimo;
					// raggioMinimo is the highest limit radius among this curve's checks, or 0
					// when none gives one.
					esitoRaccordo = popolaVerificheRaccordi(vert, countVertici, out raggioMinimo);


					aggiornaRigaRaccordi(Row, esitoRaccordo, raggioMinimo);

					dataTableRaccordi.Rows.Add(Row);
				}


				//aggiorna puntatori per il prossimo vertice
				if (vertPrec != null)
					vertPrec.Next();
				else
					vertPrec = profilo.getPrimoVertice();
				countVertici++;
				vert.Next();

			}
			// AcceptChanges leaves every row Unchanged, which both ColumnChanged handlers require
			// before they act on an edit.
			dataTableVertici.AcceptChanges();
			dataTableRaccordi.AcceptChanges();
			// Both grids are bound again only after the tables are complete.
			dataGridVertici.DataSource = dataViewVertici; dataGridRaccordi.DataSource = dataViewRaccordi;
			//abilito eventi vertici e raccordi
			dataGridsInPopolamento = 0;


			// Always returns 1.
			return 1;
		}







		//Due sotto-funzioni per compilare le tabelle
		private int popolaVerificheLivellette(IVerticeMgd vert, int i)
		{
			// Writes one check row per result of the segment after vert and returns their combined
			// outcome.
			int esitoTotale = -1;
			System.Collections.ArrayList arrVerifiche = new System.Collections.ArrayList();
			vert.getVerificheLivSucc(arrVerifiche);

			for (int j = 0; j < arrVerifiche.Count; j++)
			{
				VerificaMgd _verifica = (VerificaMgd)arrVerifiche[j];
				DataRow Row = dataTableVerticiVerifiche.NewRow();

				// N = i + 1 ties these checks to the row of the vertex that ends the segment,
				// which is the row whose Verifiche button opens them.
				Row["N"] = i + 1;
				Row["Descrizione"] = _verifica.descVerifica;
				Row["Verifica"] = _verifica.stringaRisultato;

				// Codes other than -1 to 3 leave Esito at its empty default.
				if (_verifica.risVerifica == 1)//1=Ok
					Row["Esito"] = "green.bmp";
				else if (_verifica.risVerifica == 0)//0=No
					Row["Esito"] = "red.bmp";
				else if (_verifica.risVerifica == -1)//-1=Non disponibile
					Row["Esito"] = "grey.bmp";
				else if (_verifica.risVerifica == 2)//2=Limite inferiore
					Row["Esito"] = "yellow.bmp";
				else if (_verifica.risVerifica == 3)//3=Limite superiore
					Row["Esito"] = "yellow.bmp";


				// Combined outcome: -1 until a check gives a result, 0 as soon as any check fails
				// and from then on, 1 while every result is OK, and 2 once any limit warning
				// appears; for results 1, 3, 1 the total goes 1, 2 and stays 2.
				if (esitoTotale != 0)
				{
					if (_verifica.risVerifica != -1)
					{
						if (_verifica.risVerifica == 0)
							esitoTotale = 0;
						else if (esitoTotale == -1 || esitoTotale == 1)
							if (_verifica.risVerifica == 1)
								esitoTotale = 1;
							else
								esitoTotale = 2;
					}
				}

				dataTableVerticiVerifiche.Rows.Add(Row);
			}

			// Accepting keeps the check table free of pending changes; only the totals flow back
			// to the caller.
			dataTableVerticiVerifiche.AcceptChanges();
			return esitoTotale;
		}



		/// <summary>
		/// Same pattern as the segment checks but for the curve at vert; also returns through
		/// valoreMinimo the highest limit value among checks with tipoValore 1.
		/// </summary>
		private int popolaVerificheRaccordi(IVerticeMgd vert, int i, out double valoreMinimo)
		{
			int esitoTotale = -1;

			System.Collections.ArrayList arrVerifiche = new System.Collections.ArrayList();
			vert.getVerificheRaccordo(arrVerifiche);
			// Starts at 0, so a curve whose checks give no limit radius shows 0 in Raggio Min.
			valoreMinimo = 0;
			for (int j = 0; j < arrVerifiche.Count; j++)
			{
				VerificaMgd _verifica = (VerificaMgd)arrVerifiche[j];
				DataRow Row = dataTableRaccordiVerifiche.NewRow();

				// N = i matches the curve row's N, which is the vertex index; aggiornaDataGrids
				// passes row index + 1 for the same reason.
				Row["N"] = i;
				Row["Descrizione"] = _verifica.descVerifica;
				Row["Verifica"] = _verifica.stringaRisultato;

				if (_verifica.risVerifica == 1)//1=Ok
					Row["Esito"] = "green.bmp";
				else if (_verifica.risVerifica == 0)//0=No
					Row["Esito"] = "red.bmp";
				else if (_verifica.risVerifica == -1)//-1=Non disponibile
					Row["Esito"] = "grey.bmp";
				else if (_verifica.risVerifica == 2)//2=Limite inferiore
					Row["Esito"] = "yellow.bmp";
				else if (_verifica.risVerifica == 3)//3=Limite superiore
					Row["Esito"] = "yellow.bmp";


				// Same combined-outcome rule as in popolaVerificheLivellette.
				if (esitoTotale != 0)
				{
					if (_verifica.risVerifica != -1)
					{
						if (_verifica.risVerifica == 0)
							esitoTotale = 0;
						else if (esitoTotale == -1 || esitoTotale == 1)
							if (_verifica.risVerifica == 1)
								esitoTotale = 1;
							else
								esitoTotale = 2;
					}
				}

				
					//il valore limite più alto
					if (_verifica.tipoValore == 1)
					{
						// The header is reset to its translated text whenever a limit-radius check
						// is found.
						RaggioMin.HeaderText = diz.TrMsg("Raggio Min.");
						// Keeps the largest limit: checks with limits 2500 and 4000 give 4000.
						if (_verifica.valLimite > valoreMinimo)
						{
							valoreMinimo = _verifica.valLimite;
						}
					}
				
				dataTableRaccordiVerifiche.Rows.Add(Row);
			}

			dataTableRaccordiVerifiche.AcceptChanges();

			return esitoTotale;
		}









		// Aggiornamento dei datagrids
		public int aggiornaDataGrids()
		{
			// Recomputes the values of existing rows in place from the profile, without adding or
			// removing rows, and rebuilds both check tables; used after edits that keep the vertex
			// list.
			int numVert;
			DataRow Row;
			int esitoTotale;
			double raggioMinimo;
			// The check tables are cleared and refilled, while the vertex and curve rows keep
			// their cursors.
			dataTableVerticiVerifiche.Clear();

			if (comboBoxTipo.SelectedIndex == 1)
			{
				DeltaI.HeaderText = diz.TrMsg("Delta i (‰)");
				verticiI.HeaderText = diz.TrMsg("i (‰)");
			}
			else
			{
				DeltaI.HeaderText = diz.TrMsg("Delta i (%)");
				verticiI.HeaderText = diz.TrMsg("i (%)");
			}

			// Same lagging total as in popolaDataGrids; vertex row indexes equal their N here
			// because rows are added in order.
			numVert = dataTableVertici.Rows.Count;
			esitoTotale = -1;
			for (int i = 0; i < numVert; i++)
			{
				Row = dataTableVertici.Rows[i];
				aggiornaRigaVertici(Row, esitoTotale);

				esitoTotale = popolaVerificheLivellette((IVerticeMgd)Row["IdVert"], i);
			}


			dataTableRaccordiVerifiche.Clear();
			// Curve row index k holds the curve of vertex k + 1, so the checks are numbered i + 1
			// to match the row's N.
			numVert = dataTableRaccordi.Rows.Count;
			esitoTotale = -1;
			raggioMinimo = 0;
			for (int i = 0; i < numVert; i++)
			{
				Row = dataTableRaccordi.Rows[i];

				// The edits leave rows Modified; callers follow with AcceptChanges on both tables.
				esitoTotale = popolaVerificheRaccordi((IVerticeMgd)Row["IdVert"], i + 1, out raggioMinimo);

				aggiornaRigaRaccordi(Row, esitoTotale, raggioMinimo);
			}

			return 1;
		}


		/// <summary>
		/// Fills the computed columns of one vertex row from the profile; returns 0 when the vertex
		/// or its previous vertex cannot be read, leaving the row partly updated, and 1 otherwise.
		/// </summary>
		public int aggiornaRigaVertici(DataRow Row, int esitoTotale)
		{
			DatoMgd vertiCorr = new DatoMgd();
			vertiCorr.tipo = (int)COSTANTI.VERTICE; // progressiva e quota vertice corrente
			// getDato returns 0 when the data cannot be read.
			if (profilo.getDato((IVerticeMgd)Row["IdVert"], vertiCorr) == 0)
				return 0;

			Row["Progressiva"] = vertiCorr.punto.x;
			Row["Quota"] = vertiCorr.punto.y;
			if (Row["IdVertPrec"] != DBNull.Value)
			{
				DatoMgd vertPrec = new DatoMgd();
				vertPrec.tipo = (int)COSTANTI.VERTICE; // progressiva e quota vertice precedente
				if (profilo.getDato((IVerticeMgd)Row["IdVertPrec"], vertPrec) == 0)
					return 0;

				//Parte relativa ai parziali.
				DatoMgd raccPrecFinale = new DatoMgd();
				// When the previous vertex has no curve, the curve end falls back to the vertex
				// itself, so Parziale R equals Parziale.
				raccPrecFinale.tipo = (int)COSTANTI.PUNTO_FINE_RAC; //fine del raccordo precedente 
				if (profilo.getDato((IVerticeMgd)Row["IdVertPrec"], raccPrecFinale) == 0)
					raccPrecFinale.punto = vertPrec.punto;

				DatoMgd raccCorrInizio = new DatoMgd();
				raccCorrInizio.tipo = (int)COSTANTI.PUNTO_INIZIO_RAC;
				if (profilo.getDato((IVerticeMgd)Row["IdVert"], raccCorrInizio) == 0)
					raccCorrInizio.punto = vertiCorr.punto;

				// Example: previous vertex (100, 10) and current (200, 12) give Parziale 100, i 2
				// in per cent or 20 in per mille, Dislivello 2 and Lunghezza 100.02.
				Row["Parziale"] = vertiCorr.punto.x - vertPrec.punto.x;
				// Length of the straight part left between the end of the previous curve and the
				// start of this one.
				Row["ParzialeR"] = raccCorrInizio.punto.x - raccPrecFinale.punto.x;

				if (comboBoxTipo.SelectedIndex == 1)
					Row["i [x100]"] = (vertiCorr.punto.y - vertPrec.punto.y) / (vertiCorr.punto.x - vertPrec.punto.x) * 1000;
				else
					Row["i [x100]"] = (vertiCorr.punto.y - vertPrec.punto.y) / (vertiCorr.punto.x - vertPrec.punto.x) * 100;


				Row["Dislivello"] = vertiCorr.punto.y - vertPrec.punto.y;
				Row["Lunghezza"] = Math.Sqrt(Math.Pow(vertiCorr.punto.x - vertPrec.punto.x, 2) + Math.Pow(vertiCorr.punto.y - vertPrec.punto.y, 2));
				Row["LunghezzaR"] = Math.Sqrt(Math.Pow(raccCorrInizio.punto.x - raccPrecFinale.punto.x, 2) + Math.Pow(raccCorrInizio.punto.y - raccPrecFinale.punto.y, 2));

				// Maps the combined outcome of the segment before this vertex to its bitmap name;
				// values outside -1 to 3 leave Esito as it was.
				if (esitoTotale == -1)
					Row["Esito"] = "grey.bmp";
				else if (esitoTotale == 0)
					Row["Esito"] = "red.bmp";
				else if (esitoTotale == 1)
					Row["Esito"] = "green.bmp";
				else if (esitoTotale == 2)
					Row["Esito"] = "yellow.bmp";
				else if (esitoTotale == 3)
					Row["Esito"] = "yellow.bmp";


			}
			else
			{
				Row["Parziale"] = 0;
				Row["ParzialeR"] = 0;
				Row["i [x100]"] = 0;
				Row["Dislivello"] = 0;
				Row["Lunghezza"] = 0;
				Row["LunghezzaR"] = 0;
			}


			return 1;
		}

		/// <summary>
		/// Fills one curve row from the curve at the row's vertex, or, when there is none, with
		/// zeros plus preview values taken from the rules; always returns 1.
		/// </summary>
		public int aggiornaRigaRaccordi(DataRow Row, int esitoTotale, double valoreMinimo)
		{
			IVerticeMgd vert = (IVerticeMgd)Row["IdVert"];

				DatoMgd raccordoCorr;
				DatoMgd raccordoCorrInizio;
				DatoMgd raccordoCorrFine;
				DatoMgd raccordoDelta;
				DatoMgd raccordoLunghezza;
				DatoMgd sorpDc;
				DatoMgd dato;
				DatoMgd velUtente;
                raccordoCorr = new DatoMgd();
				raccordoCorrInizio = new DatoMgd();
				raccordoCorrFine = new DatoMgd();
				raccordoDelta = new DatoMgd();
				raccordoLunghezza = new DatoMgd();
				sorpDc = new DatoMgd();
				dato = new DatoMgd();
				velUtente = new DatoMgd();


				if (vert.IsValido() && vert.hasRaccordo((int)COSTANTI.RACCORDO))
				{
					// Circular curves expose their radius as RAGGIO and parabolic ones as
					// RAGGIO_OSCULATORE, so the type chosen here also picks which radius is read.
					if (vert.hasRaccordo((int)COSTANTI.RACCORDO_CIRCOLARE))
					{
						Row["Tipo"] = "Circ";
						raccordoCorr.tipo = (int)COSTANTI.RAGGIO;
					}
					else if (vert.hasRaccordo((int)COSTANTI.RACCORDO_PARABOLICO))
					{
						Row["Tipo"] = "Par";
						raccordoCorr.tipo = (int)COSTANTI.RAGGIO_OSCULATORE;
					}

					profilo.getDato(vert, raccordoCorr);

					// prendo il raggio del raccordo
					Row["Raggio Ver"] = raccordoCorr.reale;

					//prendo delta i per il caso in cui sia strada o ferrovia
					raccordoDelta.tipo = (int)COSTANTI.DIFFERENZA_PENDENZA;
					profilo.getDato(vert, raccordoDelta);

					// Delta i is stored by the profile as a ratio and shown per mille for railway,
					// per cent otherwise.
					if (comboBoxTipo.SelectedIndex == 1)
						Row["Delta i"] = raccordoDelta.reale * 1000;
					else
						Row["Delta i"] = raccordoDelta.reale * 100;


					//Prendo sviluppo del raccordo
					raccordoLunghezza.tipo = (int)COSTANTI.SVILUPPO;
					profilo.getDato(vert, raccordoLunghezza);
					Row["Sviluppo"] = raccordoLunghezza.reale;

					//Prendo inizio del raccordo
					raccordoCorrInizio.tipo = (int)COSTANTI.PUNTO_INIZIO_RAC;
					profilo.getDato(vert, raccordoCorrInizio);

					//Prendo fine del raccordo
					raccordoCorrFine.tipo = (int)COSTANTI.PUNTO_FINE_RAC;
					profilo.getDato(vert, raccordoCorrFine);

					Row["Prog Iniziale"] = raccordoCorrInizio.punto.x;
					Row["Prog Finale"] = raccordoCorrFine.punto.x;

					// Parziale R is the horizontal extent of the curve, end progressive minus
					// start progressive.
					Row["Parziale R"] = (raccordoCorrFine.punto.x - raccordoCorrInizio.punto.x);


					//Prendo il tipo di curvatura
					sorpDc.tipo = (int)COSTANTI.VERIFICA_SORPASSO;
					profilo.getDato(vert, sorpDc);
					// Only values 0 and 1 change SorpDc; any other value leaves the previous cell
					// content.
					if (sorpDc.intero == 0)
					{
						Row["SorpDc"] = false;
					}
					else if (sorpDc.intero == 1)
					{
						Row["SorpDc"] = true;
					}

					//prendo la velocita del raccordo
					dato.tipo = (int)COSTANTI.VELOCITA_PROGETTO;
					profilo.getDato(vert, dato);
					Row["Vel"] = dato.reale;

					//prendo la velocita da diagramma (solo se il diag vel esiste)
					velUtente.tipo = (int)COSTANTI.VELOCITA_PROGETTO_UTENTE;
					profilo.getDato(vert, velUtente);

					// The box is ticked only when a valid alignment has a speed diagram and the
					// user-speed flag is 0; dataTableRaccordi_ColumnChanged writes 0 when the box
					// is ticked.
					Row["Vel da Trac"] = false;
					if (this.tracciatoAssociato.isValido() && this.tracciatoAssociato.hasDiagrammaVelocita() == 1 && velUtente.intero == 0)
						Row["Vel da Trac"] = true;

					// The highest limit radius found among this curve's checks.
					Row["Raggio Min"] = valoreMinimo;

				
					if (esitoTotale == -1)
						Row["Esito"] = "grey.bmp";
					else if (esitoTotale == 0)
						Row["Esito"] = "red.bmp";
					else if (esitoTotale == 1)
						Row["Esito"] = "green.bmp";
					else if (esitoTotale == 2)
						Row["Esito"] = "yellow.bmp";
					else if (esitoTotale == 3)
						Row["Esito"] = "yellow.bmp";
				}
				else if (vert.IsValido()) //se non c'è il raccordo, inserisco nella tabella dei raccordi un nuovo record inizializzato a zero
				{
					// A vertex without a curve still gets a row so that the user can type a radius
					// and have a curve created; the row starts at zero with a grey outcome.
					Row["Tipo"] = "Circ";
					Row["Raggio Ver"] = 0;
					Row["Delta i"] = 0;
					Row["Sviluppo"] = 0;
					Row["Prog Iniziale"] = 0;
					Row["Prog Finale"] = 0;
					Row["Parziale R"] = 0;
					Row["SorpDc"] = false;
					Row["Vel"] = 0;
					Row["Vel da Trac"] = false;
					Row["Raggio Min"] = 0;

					Row["Esito"] = "grey.bmp";

					// This form is never shown here; it only carries the defaults that
					// inizializzaImpostaRaccordiForm reads from the alignment or the profile
					// rules.
					impostaRaccordiForm imp = new impostaRaccordiForm();

					// When neither a valid alignment nor valid profile rules exist, the row keeps
					// its zeros.
					if (inizializzaImpostaRaccordiForm(ref imp))
					{
						if (imp.tipoRaccordo == (int)COSTANTI.RACCORDO_CIRCOLARE)
							Row["Tipo"] = "Circ";
						else if (imp.tipoRaccordo == (int)COSTANTI.RACCORDO_PARABOLICO)
							Row["Tipo"] = "Par";

						raccordoDelta.tipo = (int)COSTANTI.DIFFERENZA_PENDENZA;
						profilo.getDato(vert, raccordoDelta); // prendo delta i

						if (comboBoxTipo.SelectedIndex == 1)
							Row["Delta i"] = raccordoDelta.reale * 1000;
						else
							Row["Delta i"] = raccordoDelta.reale * 100;

						//prendo la posizione del vertice corrente
						dato.tipo = (int)COSTANTI.VERTICE;
						profilo.getDato(vert, dato);

						// With no curve, start and end progressive both sit at the vertex itself.
						Row["Prog Iniziale"] = dato.punto.x;
						Row["Prog Finale"] = dato.punto.x;

						Row["SorpDc"] = false;

						if (imp.vpDiag == true) //Velocità da diagramma
						{
							if (this.tracciatoAssociato.isValido())
							{
								double velTemp = 0;
								// calcolaVelDaProg returns 0 when it finds no speed at that
								// progressive, and Vel then stays 0.
								if (this.tracciatoAssociato.calcolaVelDaProg(ref velTemp, dato.punto.x) != 0)
									Row["Vel"] = velTemp;
							}
						}
						else //Velocità costante
						{
							Row["Vel"] = imp.vpCost;
						}
						Row["Vel da Trac"] = imp.vpDiag;



						//calcoliamo il raggio MIN utilizzando il metodo calcolaDato e reperendo la norma
						ArrayList datiIn = new ArrayList();
						ArrayList datiOut = new ArrayList();

						//PARAMETRO 1
						DatoMgd velpar_in_2 = new DatoMgd(); //velocità specifica
						// Each input carries the tipo value given to calcolaDato; the profile
						// values are read first under their own data type and then re-tagged.
						velpar_in_2.tipo = 1000;
						velpar_in_2.reale = (double)Row["Vel"];
						datiIn.Add(velpar_in_2);

						//PARAMETRO 2
						DatoMgd sorpasso_par_2 = new DatoMgd(); //verifica di sorpasso
						sorpasso_par_2.tipo = (int)COSTANTI.IS_CONCAVO;
						profilo.getDato(vert, sorpasso_par_2);
						sorpasso_par_2.tipo = 100;
						if (sorpasso_par_2.booleano == true)
							sorpasso_par_2.intero = 1;
						else sorpasso_par_2.intero = 0;
						datiIn.Add(sorpasso_par_2);

						//PARAMETRO 3
						DatoMgd tipoVer = new DatoMgd(); //tipo verifica
						tipoVer.tipo = 100;
						tipoVer.intero = 0;
						datiIn.Add(tipoVer);

						//PARAMETRO 4
						IVerticeMgd vertPrec = vert.getCopia();
						vertPrec.Prec();
						DatoMgd pendPrev_2 = new DatoMgd();
						pendPrev_2.tipo = (int)COSTANTI.PENDENZA;
						profilo.getDato(vertPrec, pendPrev_2);// pendenza vertice precedente
						pendPrev_2.tipo = 1000;
						datiIn.Add(pendPrev_2);

						//PARAMETRO 5
						DatoMgd pendCorr_2 = new DatoMgd(); //pendenza vertice corrente
						pendCorr_2.tipo = (int)COSTANTI.PENDENZA;
						profilo.getDato(vert, pendCorr_2);
						pendCorr_2.tipo = 1000;
						datiIn.Add(pendCorr_2);

						INormaMgd _normaPolilinea;

						// The rules come from the alignment at the vertex progressive when one is
						// linked, else from the profile.
						if (tracciatoAssociato.isValido())
						{
							_normaPolilinea = tracciatoAssociato.getNormativa(dato.punto.x);
						}
						else _normaPolilinea = profilo.getNorma();


						if (_normaPolilinea.isValido())
						{
							_normaPolilinea.calcolaDato((int)CALCOLADATO.F_CalcolaRaggioMinimoProfilo, datiIn, datiOut);
							// Only the first output is used; with no output Raggio Min stays 0.
							if (datiOut.Count > 0)
							{
								Row["Raggio Min"] = ((DatoMgd)datiOut[0]).reale;
							}
						}
					}

				}

			return 1;
		}







		private void dataTableVertici_RowChanging(object sender, System.Data.DataRowChangeEventArgs e)
		{

		}


		private void dataTableVertici_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
		{
		}


		/// <summary>
		/// Writes an edit of Progressiva, Quota, i or Dislivello back to the vertex, then
		/// revalidates and refreshes, or restores the old position and rolls back both tables.
		/// </summary>
		private void dataTableVertici_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (dataGridsInPopolamento > 0) return;
			// Edits on rows whose state is not Unchanged are ignored; every refill ends with
			// AcceptChanges so rows are Unchanged again.
			if (e.Row.RowState != DataRowState.Unchanged) return;
			// Se è stato modificato devo verificare
			//disabilito eventi vertici e raccordi
			dataGridsInPopolamento++;
			// vertCopy keeps the old vertex position for the rollback; vert carries the new one.
			DatoMgd vert = new DatoMgd();
			DatoMgd vertCopy = new DatoMgd();
			if (e.Column.ColumnName == "Progressiva")
			{
				vertCopy.tipo = (int)COSTANTI.VERTICE;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertCopy);

				vert.tipo = (int)COSTANTI.VERTICE;
				// ProposedValue is the new cell value, while the other coordinate is taken from
				// the row.
				vert.punto.x = (double)e.ProposedValue;
				vert.punto.y = (double)e.Row["Quota"];
			}
			else if (e.Column.ColumnName == "Quota")
			{
				vertCopy.tipo = (int)COSTANTI.VERTICE;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertCopy);

				vert.tipo = (int)COSTANTI.VERTICE;
				vert.punto.x = (double)e.Row["Progressiva"];
				vert.punto.y = (double)e.ProposedValue;
			}
			else if (e.Column.ColumnName == "i [x100]")
			{
				vertCopy.tipo = (int)COSTANTI.VERTICE;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertCopy);


				// The new elevation is rebuilt from the previous vertex, which is read through a
				// copy moved back one step.
				IVerticeMgd vertP = ((IVerticeMgd)e.Row["IdVert"]).getCopia();
				vertP.Prec();
				if (vertP.IsValido())
				{
					DatoMgd vertPrec = new DatoMgd();
					vertPrec.tipo = (int)COSTANTI.VERTICE;
					profilo.getDato(vertP, vertPrec);


					vert.tipo = (int)COSTANTI.VERTICE;
					vert.punto.x = (double)e.Row["Progressiva"];
					// Example: previous vertex (100, 10), progressive 200 and slope 2 in per cent
					// give elevation 10 + 2 * 100 / 100 = 12.
					if (comboBoxTipo.SelectedIndex == 1)
						vert.punto.y = vertPrec.punto.y + ((double)e.ProposedValue * (vert.punto.x - vertPrec.punto.x)) / 1000;
					else
						vert.punto.y = vertPrec.punto.y + ((double)e.ProposedValue * (vert.punto.x - vertPrec.punto.x)) / 100;
				}
			}
			else if (e.Column.ColumnName == "Dislivello")
			{
				vertCopy.tipo = (int)COSTANTI.VERTICE;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertCopy);


				IVerticeMgd vertP = ((IVerticeMgd)e.Row["IdVert"]).getCopia();
				vertP.Prec();
				if (vertP.IsValido())
				{
					DatoMgd vertPrec = new DatoMgd();
					vertPrec.tipo = (int)COSTANTI.VERTICE;
					profilo.getDato(vertP, vertPrec);

					vert.tipo = (int)COSTANTI.VERTICE;
					vert.punto.x = (double)e.Row["Progressiva"];
					// The rise is added to the previous vertex elevation: a rise of 1.5 after
					// elevation 10 gives 11.5.
					vert.punto.y = vertPrec.punto.y + (double)e.ProposedValue;
				}
			}

			// For any other column, or for i or Dislivello on the first vertex, vert reaches
			// setDato as constructed, with no tipo set here.
			int esitoSetDato = 0;

			esitoSetDato = profilo.setDato((IVerticeMgd)e.Row["IdVert"], vert);



			if (esitoSetDato == 1)
			{
				// verifica is the geometric check; only if it passes are the rules rechecked and
				// every row recomputed.
				if (profilo.verifica())
				{
					//Effettuo la validazione con la nuova geometria
					string iniPath = CDProjectManager.Utils().GetCDPath();
					profilo.verificaNormativa(iniPath, this.tracciatoAssociato);

					aggiornaDataGrids();
					dataTableVertici.AcceptChanges();
					dataTableRaccordi.AcceptChanges();
				}
				else
				{
					//Ritorno alla geometria precedente
					profilo.setDato((IVerticeMgd)e.Row["IdVert"], vertCopy);

					// RejectChanges restores the values the grids showed before the edit, because
					// the last refill accepted them.
					dataTableVertici.RejectChanges();
					dataTableRaccordi.RejectChanges();
				}
			}
			else if (esitoSetDato == 0)
			{
				// non dovrebbe succedere, ma nel caso annulliamo le modifiche
				dataTableVertici.RejectChanges();
				dataTableRaccordi.RejectChanges();
			}
			//abilito eventi vertici e raccordi
			dataGridsInPopolamento = 0;
		}

		private void dataTableRaccordi_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
		{
		}

		/// <summary>
		/// Writes a curve-cell edit back to the profile, first creating a curve if the vertex has
		/// none, then revalidates and refreshes, or undoes the change.
		/// </summary>
		private void dataTableRaccordi_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{

			if (dataGridsInPopolamento > 0) return;
			if (e.Row.RowState != DataRowState.Unchanged) return;
			// Se è stato modificato devo verificare
			//disabilito eventi vertici e raccordi
			dataGridsInPopolamento++;

			IVerticeMgd vert = (IVerticeMgd)e.Row["IdVert"];
			if (!vert.IsValido())
			{
				// Every early return sets the counter back to 0, otherwise all later edits would
				// be ignored.
				dataGridsInPopolamento = 0;
				return;
			}

			// Se è assente un raccordo nel vertice lo inseriamo automaticamente
			int esitoInserRacc = 0;
			if (!vert.hasRaccordo((int)COSTANTI.RACCORDO))
			{
				// Only geometric columns may create a curve; editing Tipo, SorpDc, Vel or Vel da
				// Trac on a vertex without a curve leaves esitoInserRacc at 0 and is rolled back.
				if (e.Column.ColumnName == "Raggio Ver" || e.Column.ColumnName == "Prog Iniziale" || e.Column.ColumnName == "Prog Finale" || e.Column.ColumnName == "Parziale R")
				{
					// The curve is first inserted with a radius of 0.001; the value actually typed
					// is then written by the setDato further down.
					double raggioRacc = 0.001;
					string tipoRaccor = e.Row["Tipo"].ToString();
					// verifichiamo la tipologia di raccordo
					if (tipoRaccor == "Circ")
						esitoInserRacc = inserisciRaccordo(vert, (int)COSTANTI.RACCORDO_CIRCOLARE_STRADALE, raggioRacc);
					else if (tipoRaccor == "Par")
						esitoInserRacc = inserisciRaccordo(vert, (int)COSTANTI.RACCORDO_PARABOLICO_STRADALE, raggioRacc);

				}

				// A failed or rejected insertion undoes the edit in both tables.
				if (esitoInserRacc != 1)
				{
					dataGridsInPopolamento = 0;
					dataTableVertici.RejectChanges();
					dataTableRaccordi.RejectChanges();
					return;
				}
			}

			// Effettua il salvataggio
			DatoMgd vertiCorr = new DatoMgd();
			DatoMgd vertiCorrCopy = new DatoMgd();
			// "Circ" and "Par" map to the road circular and road parabolic curve types.
			if (e.Column.ColumnName == "Tipo")
			{
				vertiCorrCopy.tipo = (int)COSTANTI.TIPO_RACCORDO;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

				vertiCorr.tipo = (int)COSTANTI.TIPO_RACCORDO;
				if (e.ProposedValue.ToString() == "Circ")
					vertiCorr.intero = (int)COSTANTI.RACCORDO_CIRCOLARE_STRADALE;
				else if (e.ProposedValue.ToString() == "Par")
					vertiCorr.intero = (int)COSTANTI.RACCORDO_PARABOLICO_STRADALE;
			}
			else if (e.Column.ColumnName == "Raggio Ver")
			{
				//Se il raggio di raccordo è minore o uguale a 0 va eliminato il raccordo
				if ((double)e.ProposedValue <= 0)
				{
					// A radius of zero or less removes the curve; eliminaRaccordo refreshes the
					// grids itself, so no setDato follows.
					eliminaRaccordo(vert);
					dataGridsInPopolamento = 0;
					return;
				}

				DatoMgd tipoRaccordoCorr = new DatoMgd();
				tipoRaccordoCorr.tipo = (int)COSTANTI.TIPO_RACCORDO;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], tipoRaccordoCorr);

				//Prendo il tipo di raccordo
				if (tipoRaccordoCorr.intero == (int)COSTANTI.RACCORDO_CIRCOLARE_STRADALE)
				{
					// The radius is written under the data type of the current curve type; if the
					// type is neither road circular nor road parabolic, no tipo is set here.
					vertiCorrCopy.tipo = (int)COSTANTI.RAGGIO;
					vertiCorr.tipo = (int)COSTANTI.RAGGIO;
				}
				if (tipoRaccordoCorr.intero == (int)COSTANTI.RACCORDO_PARABOLICO_STRADALE)
				{
					vertiCorrCopy.tipo = (int)COSTANTI.RAGGIO_OSCULATORE;
					vertiCorr.tipo = (int)COSTANTI.RAGGIO_OSCULATORE;
				}
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

				vertiCorr.reale = (double)e.ProposedValue;
			}
			else if (e.Column.ColumnName == "Prog Iniziale")
			{
				// The start point is written as a point the curve passes through, placed on the
				// incoming grade.
				vertiCorrCopy.tipo = (int)COSTANTI.PUNTO_PASSAGGIO;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

				IVerticeMgd vertiCopy = ((IVerticeMgd)e.Row["IdVert"]).getCopia();
				DatoMgd coordVertCorr = new DatoMgd((int)COSTANTI.VERTICE);
				profilo.getDato(vertiCopy, coordVertCorr);
				vertiCopy.Prec();
				DatoMgd pendVertPrec = new DatoMgd((int)COSTANTI.PENDENZA);
				profilo.getDato(vertiCopy, pendVertPrec);

				double parz = (double)e.ProposedValue;
				vertiCorr.tipo = (int)COSTANTI.PUNTO_PASSAGGIO; // prog inizio
				vertiCorr.punto.x = parz;
				// Incoming grade: with vertex (200, 12), a slope value of 0.02 and start 180, the
				// point gets elevation 12 - 0.02 * 20 = 11.6.
				vertiCorr.punto.y = coordVertCorr.punto.y - pendVertPrec.reale * (coordVertCorr.punto.x - parz);
			}
			else if (e.Column.ColumnName == "Prog Finale")
			{

				vertiCorrCopy.tipo = (int)COSTANTI.PUNTO_PASSAGGIO;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

				DatoMgd coordVertCorr = new DatoMgd((int)COSTANTI.VERTICE);
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], coordVertCorr);

				DatoMgd pendVertCorr = new DatoMgd((int)COSTANTI.PENDENZA);
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], pendVertCorr);

				double parz = (double)e.ProposedValue;
				vertiCorr.tipo = (int)COSTANTI.PUNTO_PASSAGGIO;
				vertiCorr.punto.x = parz;
				// Outgoing grade: with vertex (200, 12), a slope value of 0.01 and end 230, the
				// point gets elevation 12 + 0.01 * 30 = 12.3.
				vertiCorr.punto.y = coordVertCorr.punto.y + pendVertCorr.reale * (parz - coordVertCorr.punto.x);
			}
			else if (e.Column.ColumnName == "Parziale R")
			{

				vertiCorrCopy.tipo = (int)COSTANTI.DELTA_X_RACCORDO;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

				vertiCorr.tipo = (int)COSTANTI.DELTA_X_RACCORDO;
				// Sets the horizontal extent of the curve directly.
				vertiCorr.reale = (double)e.ProposedValue;
			}
			else if (e.Column.ColumnName == "SorpDc")
			{
				vertiCorrCopy.tipo = (int)COSTANTI.VERIFICA_SORPASSO;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

				vertiCorr.tipo = (int)COSTANTI.VERIFICA_SORPASSO;
				// The grid stores a bool and the profile an int, 1 for true and 0 for false.
				if ((bool)e.ProposedValue == true)
					vertiCorr.intero = 1;
				else
					vertiCorr.intero = 0;
			}
			else if (e.Column.ColumnName == "Vel")
			{
				vertiCorrCopy.tipo = (int)COSTANTI.VELOCITA_PROGETTO;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

				vertiCorr.tipo = (int)COSTANTI.VELOCITA_PROGETTO;
				vertiCorr.reale = (double)e.ProposedValue;

				//Se cambio Vel allora Vel da Trac va impostata a false
				DatoMgd velUtente = new DatoMgd();
				// A typed speed sets the user-speed flag to 1 right away, so the next refill shows
				// "Vel da Trac" unticked.
				velUtente.tipo = (int)COSTANTI.VELOCITA_PROGETTO_UTENTE;
				velUtente.intero = 1;
				profilo.setDato((IVerticeMgd)e.Row["IdVert"], velUtente);
			}
			else if (e.Column.ColumnName == "Vel da Trac")
			{
				vertiCorrCopy.tipo = (int)COSTANTI.VELOCITA_PROGETTO_UTENTE;
				profilo.getDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

				vertiCorr.tipo = (int)COSTANTI.VELOCITA_PROGETTO_UTENTE;
				// Inverted mapping: ticked means the speed comes from the diagram and is stored as
				// 0.
				if ((bool)e.ProposedValue == true)
					vertiCorr.intero = 0;
				else
					vertiCorr.intero = 1;
				
			}


			int esitoSetDato = 0;



			esitoSetDato = profilo.setDato((IVerticeMgd)e.Row["IdVert"], vertiCorr);


			if (esitoSetDato == 1)
			{
				if (profilo.verifica())
				{
					//Effettuo la validazione con la nuova geometria 
					string iniPath = CDProjectManager.Utils().GetCDPath();
					profilo.verificaNormativa(iniPath, this.tracciatoAssociato);

					aggiornaDataGrids();

					dataTableVertici.AcceptChanges();
					dataTableRaccordi.AcceptChanges();
				}
				else
				{
					//Annullo la creazione 
					if (esitoInserRacc == 1)
						eliminaRaccordo(vert);
					else
						profilo.setDato((IVerticeMgd)e.Row["IdVert"], vertiCorrCopy);

					dataTableVertici.RejectChanges();
					dataTableRaccordi.RejectChanges();
				}
			}
			else if (esitoSetDato == 0)
			{
				// non dovrebbe succedere, ma nel caso annulliamo le modifiche
				dataTableVertici.RejectChanges();
				dataTableRaccordi.RejectChanges();
			}
			//abilito eventi vertici e raccordi
			dataGridsInPopolamento = 0;
		}






		//Apertura tabella delle verifiche dal bottone della cella
		private void gridVertici_ButtonClick(object sender, TextButton.CellButtonClickEventArgs e)
		{
			// Row 0 is skipped because no segment ends at the first vertex; row n opens the checks
			// stored with N = n.
			if (e.Row > 0)
			{
				VerificheForm form = new VerificheForm(dataViewVerticiVerifiche, e.Row);
				form.ShowDialog();
			}

		}

		private void gridRaccordi_ButtonClick(object sender, TextButton.CellButtonClickEventArgs e)
		{
			// Curve row k belongs to vertex k + 1, which is the N written with its checks.
			VerificheForm form = new VerificheForm(dataViewRaccordiVerifiche, e.Row + 1);
			form.ShowDialog();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
		}








		// Cambiamento del tipo di profilo
		// 3103-> Tipo_Profilo_Stradale
		// 3105-> Tipo_profilo_ferroviario
		//
		private void comboBoxTipo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Setting SelectedItem or SelectedIndex in code reaches this handler too; the counter
			// makes it return during Load.
			if (dataGridsInPopolamento > 0) return;
            DatoMgd tipoProfiloPrec = new DatoMgd();
			tipoProfiloPrec.tipo = (int)COSTANTI.TIPO_PROFILO;
			profilo.getDato(null, tipoProfiloPrec);

			DatoMgd tipoProfilo = new DatoMgd();
			tipoProfilo.tipo = (int)COSTANTI.TIPO_PROFILO;
            if (comboBoxTipo.SelectedIndex == 0)
            { 
				// Index 0 is road and index 1 railway; Set Curves is enabled only for road.
				tipoProfilo.intero = (int)COSTANTI.PROFILO_STRADALE;
                menuItemImpostaRaccordi.Enabled = true;

            }
            else if (comboBoxTipo.SelectedIndex == 1)
            { 
				tipoProfilo.intero = (int)COSTANTI.PROFILO_FERROVIARIO;
                menuItemImpostaRaccordi.Enabled = false;
            }


			// A real type change resets the rules, so it needs confirmation.
			if (tipoProfilo.intero != tipoProfiloPrec.intero)
			{
				string messaggio = diz.TrMsg("I dati della normativa corrente verranno perduti. Continuare?");
				string titolo = diz.TrMsg("Attenzione");
				if (MessageBox.Show(messaggio, titolo, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					//azzero il profilo e lo setto con il nuovo tipo e la relativa normativa
					cambiaTipoProfilo(tipoProfilo, tipoProfiloPrec);
					return;
				}

				// Declining puts the index back; that raises this event again, but with equal
				// types it does nothing and only restores the menu state.
				if (tipoProfiloPrec.intero == (int)COSTANTI.PROFILO_STRADALE)
				{
					comboBoxTipo.SelectedIndex = 0;
					return;
				}
				if (tipoProfiloPrec.intero == (int)COSTANTI.PROFILO_FERROVIARIO)
					comboBoxTipo.SelectedIndex = 1;
			}
		}





		//Sottofunzione di comboBoxTipo_SelectedIndexChanged
		private int cambiaTipoProfilo(DatoMgd tipoProfilo, DatoMgd tipoProfiloPrec)
		{
			// Changes the type only when it differs, then installs the default rules of the new
			// type and rebuilds all rows; the overtaking column and the menu are updated in every
			// case.
			if (tipoProfilo.intero != tipoProfiloPrec.intero)
			{
                profilo.setDato(null, tipoProfilo);
				profilo.verifica();

				//A questo punto il profilo sarà del tipo scelto e della normativa di default.
				//Imposto la normativa corretta
				INormaFactoryMgd normativaFactory = INormaFactoryMgd.getFactory(0);

				if (tipoProfilo.intero == (int)COSTANTI.PROFILO_STRADALE)
				{
					INormaMgd normativaStradale = (INormaMgd)normativaFactory.getNorma((int)TIPONORMA.NORMA_STR);
					if (normativaStradale.isValido())
						profilo.setNorma(normativaStradale);
				}
				else if (tipoProfilo.intero == (int)COSTANTI.PROFILO_FERROVIARIO)
				{
					INormaMgd normativaFerroviaria = (INormaMgd)normativaFactory.getNorma((int)TIPONORMA.NORMA_FERROVIARIA);
					if (normativaFerroviaria.isValido())
						profilo.setNorma(normativaFerroviaria);
				}

				String iniPath = CDProjectManager.Utils().GetCDPath();
				profilo.verificaNormativa(iniPath, tracciatoAssociato);
				// The counter keeps aggiornaDataGrids's row writes from reaching the ColumnChanged
				// handlers; it is set back to 0 afterwards.
				dataGridsInPopolamento++;
				aggiornaDataGrids();
				dataTableVertici.AcceptChanges();
				dataTableRaccordi.AcceptChanges();
				dataGridsInPopolamento = 0;
			}


			//gestisco la visibilità della colonna raccordi
			//permettiSorpasso mi dice se posso inserire i raccordi nella polilinea
			DatoMgd permettiSorpasso = new DatoMgd();
			permettiSorpasso.tipo = (int)COSTANTI.PERMETTI_VERIFICA_SORPASSO;
			profilo.getDato(null, permettiSorpasso);
			if (permettiSorpasso.booleano)
				raccordiTableStyle.GridColumnStyles["SorpDc"].Width = 50;//larghezza tabella da normativa
			else
				raccordiTableStyle.GridColumnStyles["SorpDc"].Width = 0;


			//Gestisco menù
			if (tipoProfilo.intero == (int)COSTANTI.PROFILO_STRADALE)
			{
				menuItemImpostaRaccordi.Enabled = true;
			}
			else if (tipoProfilo.intero == (int)COSTANTI.PROFILO_FERROVIARIO)
			{
				menuItemImpostaRaccordi.Enabled = false;
			}
			return 1;
		}


		//Aggiunge, inserisce o elimina il vertice

		private void menuItemAggiungiVertice_Click(object sender, System.EventArgs e)
		{
			// Appends a vertex 100 beyond the last one at the same elevation, or at the origin
			// when there are no vertices; a last vertex (500, 20) gives (600, 20).
			Point3DMgd punto = new Point3DMgd();
            punto.x = punto.y = punto.z = 0;
			if (dataTableVertici.Rows.Count > 0)
			{
				punto.x = (double)dataTableVertici.Rows[dataTableVertici.Rows.Count - 1]["Progressiva"] + 100;
				punto.y = (double)dataTableVertici.Rows[dataTableVertici.Rows.Count - 1]["Quota"];
			}


			// inserisciVertice returns 1 on success; only then are the grids rebuilt, since the
			// vertex list changed.
			if (profilo.inserisciVertice(null, punto) == 1)
			{
				popolaDataGrids();
			}
		}


		/// <summary>
		/// Inserts a vertex before the current row, at the midpoint with the previous row, or 100
		/// before it at the same elevation when the first row is current.
		/// </summary>
		private void menuItemInserisciVertice_Click(object sender, System.EventArgs e)
		{
			if (dataTableVertici.Rows.Count == 0)
				return;

			IVerticeMgd iVert = (IVerticeMgd)dataTableVertici.Rows[dataGridVertici.CurrentRowIndex]["IdVert"];

			Point3DMgd punto = new Point3DMgd();
            punto.z = 0;
			if (dataGridVertici.CurrentRowIndex > 0)
			{
				// Example: rows (100, 10) and (200, 12) with the second current give (150, 11).
				punto.x = ((double)dataTableVertici.Rows[dataGridVertici.CurrentRowIndex - 1]["Progressiva"] + (double)dataTableVertici.Rows[dataGridVertici.CurrentRowIndex]["Progressiva"]) / 2;
				punto.y = ((double)dataTableVertici.Rows[dataGridVertici.CurrentRowIndex - 1]["Quota"] + (double)dataTableVertici.Rows[dataGridVertici.CurrentRowIndex]["Quota"]) / 2;
			}
			else
			{
				punto.x = (double)dataTableVertici.Rows[dataGridVertici.CurrentRowIndex]["Progressiva"] - 100;
				punto.y = (double)dataTableVertici.Rows[dataGridVertici.CurrentRowIndex]["Quota"];
			}


			// The current row's vertex is passed as the position reference.
			if (profilo.inserisciVertice(iVert, punto) == 1)
			{
				popolaDataGrids();
			}
		}


		private void menuItemEliminaVertice_Click(object sender, System.EventArgs e)
		{
			if (dataTableVertici.Rows.Count == 0)
			{
				return;
			}
			// Removes the vertex of the current grid row; the grids are rebuilt only when the
			// profile reports success.
			IVerticeMgd iVert = (IVerticeMgd)dataTableVertici.Rows[dataGridVertici.CurrentRowIndex]["IdVert"];

			if (profilo.eliminaVertice(iVert) == 1)
			{
				popolaDataGrids();
			}
		}





		//Sotto funzione di menuItemImpostaRaccordi_Click per inizializzare il pannello impostaRaccordi
		private bool inizializzaImpostaRaccordiForm(ref impostaRaccordiForm impRacForm)
		{
			if (tracciatoAssociato.isValido() == true)
			{
				// vpDiag is set true only when the alignment has a speed diagram; without one the
				// form's own default stays.
				if (this.tracciatoAssociato.hasDiagrammaVelocita() == 1)
					impRacForm.vpDiag = true;
				DatoMgd dato = new DatoMgd();
				dato.tipo = 22302;
				this.tracciatoAssociato.getDato(dato);

				DatoMgd dato1 = new DatoMgd();
				dato1.tipo = 22301;
				this.tracciatoAssociato.getDato(dato1);

				// The value read under code 22301 becomes the constant speed and the upper bound
				// of the shown range; the one under 22302 becomes the lower bound, so values 40
				// and 100 read "40 <= Vp <= 100".
				impRacForm.vpCost = dato1.reale;

				{
					impRacForm.intervalloVelocita = dato.reale.ToString();
					impRacForm.intervalloVelocita += " <= Vp <= " + dato1.reale.ToString();
				}


				DatoMgd datoRaccordo = new DatoMgd();
				datoRaccordo.tipo = 22185;
				this.tracciatoAssociato.getDato(datoRaccordo);
				// The curve type read under code 22185 is preselected in the form.
				impRacForm.tipoRaccordo = datoRaccordo.intero;


				DatoMgd datoConvex = new DatoMgd();
				datoConvex.tipo = (int)COSTANTI_IS_A.IS_POSSIBILE_SORPASSO;
				tracciatoAssociato.getDato(datoConvex);
				// Overtaking and lane-change choices start ticked only when the alignment reports
				// 1 for them.
				if (datoConvex.intero == 1)
				{
					impRacForm.sorpasso = true;

				}
				else impRacForm.sorpasso = false;



				DatoMgd datoCambCorsia = new DatoMgd();
				datoCambCorsia.tipo = (int)COSTANTI_IS_A.ST_STRADA_2_O_PIU_CORSIE_SENSO_MARCIA;
				tracciatoAssociato.getDato(datoCambCorsia);
				if (datoCambCorsia.intero == 1)
				{
					impRacForm.cambiamentoCorsia = true;
				}
				else impRacForm.cambiamentoCorsia = false;


				return true;
			}
			else if (profilo.getNorma().isValido())
			{
				INormaMgd normativa = profilo.getNorma();

				DatoMgd velSpeMax = new DatoMgd();
				normativa.getDato(22302, velSpeMax);
				DatoMgd velSpeCost = new DatoMgd();
				normativa.getDato(22301, velSpeCost);
				// Without an alignment the speed cannot come from a diagram, so a constant speed
				// is preset.
				impRacForm.vpDiag = false;
				impRacForm.vpCost = velSpeCost.reale;

				{
					impRacForm.intervalloVelocita = velSpeMax.reale.ToString();
					impRacForm.intervalloVelocita += " <= Vp <= " + velSpeCost.reale.ToString();
				}

				DatoMgd datoRaccordo = new DatoMgd();
				normativa.getDato(22185, datoRaccordo);
				impRacForm.tipoRaccordo = datoRaccordo.intero;

				// Here the same two choices come from isA on the profile rules, again ticked only
				// on 1.
				if (normativa.isA((int)COSTANTI_IS_A.IS_POSSIBILE_SORPASSO) == 1)
				{
					impRacForm.sorpasso = true;
				}
				else impRacForm.sorpasso = false;

				if (normativa.isA((int)COSTANTI_IS_A.ST_STRADA_2_O_PIU_CORSIE_SENSO_MARCIA) == 1)
				{
					impRacForm.cambiamentoCorsia = true;
				}
				else impRacForm.cambiamentoCorsia = false;


				return true;

			}

			return false;
		}





		//Impostazione di tutti i raccordi con le stesse caratteristiche
		private void menuItemImpostaRaccordi_Click(object sender, System.EventArgs e)
		{

			// Applies one curve type, speed rule and overtaking choice to every curve, working on
			// a copy so a failed geometric check leaves the profile untouched.
			impostaRaccordiForm impRacForm = new impostaRaccordiForm();

			// If no defaults can be read, the form opens with its own values.
			inizializzaImpostaRaccordiForm(ref impRacForm);

			//mostro il form e gestisco il caso in cui si prema ok
			impRacForm.ShowDialog();

			if (impRacForm.DialogResult == DialogResult.OK)
			{
				IProfilo profiloCopy;

				profiloCopy = profilo.getCopia();

				profiloCopy.cambiaTipoTuttiRaccordi(impRacForm.tipoRaccordo);

				// The copy is freed on failure and the original profile is kept.
				if (profiloCopy.verifica() == false)
				{
					profiloCopy.liberaPtr();
					System.Windows.Forms.MessageBox.Show(diz.TrMsg("Verifica geometrica del profilo fallita!"));
					return;
				}

				DatoMgd velUtente = new DatoMgd();
				velUtente.tipo = (int)COSTANTI.VELOCITA_PROGETTO_UTENTE;
				if (impRacForm.vpDiag == true)
					velUtente.intero = 0;
				else velUtente.intero = 1;

				DatoMgd velocita = new DatoMgd();
				velocita.tipo = (int)COSTANTI.VELOCITA_PROGETTO;
				velocita.reale = impRacForm.vpCost;

				// sorpDc is shared across the loop, so a vertex whose rules match neither case
				// below is written with the last value set, or with the starting value before any
				// is set.
				DatoMgd sorpDc = new DatoMgd();
				sorpDc.tipo = (int)COSTANTI.VERIFICA_SORPASSO;
				DatoMgd posizione = new DatoMgd();
				posizione.tipo = (int)COSTANTI.VERTICE;

				IVerticeMgd vert = profiloCopy.getPrimoVertice();
				while (vert.IsValido())
				{
					if (vert.hasRaccordo((int)COSTANTI.RACCORDO))
					{
						profiloCopy.setDato(vert, velUtente);
						// A constant speed is written only when the speed does not come from the
						// diagram.
						if (impRacForm.vpDiag == false)
							profiloCopy.setDato(vert, velocita);

						profiloCopy.getDato(vert, posizione);

						INormaMgd _normaPolilinea;
						if (this.tracciatoAssociato.isValido())
						{
							_normaPolilinea = this.tracciatoAssociato.getNormativa(posizione.punto.x);
						}
						else
							_normaPolilinea = profilo.getNorma();

												

						if (_normaPolilinea.isValido())
						{
							int autostradale = _normaPolilinea.isA((int)COSTANTI_IS_A.ST_STRADA_2_O_PIU_CORSIE_SENSO_MARCIA);
							int convex = _normaPolilinea.isA((int)COSTANTI_IS_A.IS_POSSIBILE_SORPASSO);
							// Multi-lane roads take the lane-change choice; otherwise, where
							// overtaking is possible, the overtaking choice is used.
							if (autostradale == 1)
							{
								if (impRacForm.cambiamentoCorsia == true)
									sorpDc.intero = 1;

								else sorpDc.intero = 0;
							}
							else if (convex == 1)
							{
								if (impRacForm.sorpasso == true)
									sorpDc.intero = 1;
								else sorpDc.intero = 0;
							}
							profiloCopy.setDato(vert, sorpDc);
						}
					}
					vert.Next();
				}
				// The old profile is freed and replaced by a fresh copy of the edited one, then
				// the working copy is freed as well.
				profilo.liberaPtr();
				profilo = profiloCopy.getCopia();
				profiloCopy.liberaPtr();

				String iniPath = CDProjectManager.Utils().GetCDPath();
				profilo.verificaNormativa(iniPath, tracciatoAssociato);
				// A full refill is needed because the curve types and values of every row may have
				// changed.
				this.popolaDataGrids();
			}


		}











		// Selezionare tutto in tabella
		private void menuItemSelezionaTuttoVertici_Click(object sender, System.EventArgs e)
		{
			// Selects every row one by one, since the grid's context menu has no single select-all
			// call.
			for (int i = 0; i < dataTableVertici.Rows.Count; i++)
				dataGridVertici.Select(i);
		}

		private void menuItemSelezionaTuttoRaccordi_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < dataTableRaccordi.Rows.Count; i++)
				dataGridRaccordi.Select(i);
		}







		//
		// Sottofunzioni per i raccordi
		// (a uso interno)
		//
		private void eliminaRaccordo(IVerticeMgd iVert)
		{
			if (iVert.hasRaccordo((int)COSTANTI.RACCORDO))
			{
				profilo.eliminaRaccordo(iVert);
				aggiornaDataGrids();
				dataTableVertici.AcceptChanges();
				dataTableRaccordi.AcceptChanges();

			}
		}

		/// <summary>
		/// Inserts a curve and, if the geometry still checks out, gives it default overtaking,
		/// speed and speed-source values from the current rules; returns the profile's insert
		/// result.
		/// </summary>
		private int inserisciRaccordo(IVerticeMgd iVert, int tipo, double raggio)
		{
			int esito = profilo.inserisciRaccordo(iVert, tipo, raggio);
			if (esito == 1)
			{
				// A curve that breaks the geometry is removed at once and both tables are rolled
				// back.
				if (profilo.verifica() == false)
				{
					profilo.eliminaRaccordo(iVert);
					dataTableVertici.RejectChanges();
					dataTableRaccordi.RejectChanges();
				}
				else
				{
					impostaRaccordiForm impRacForm = new impostaRaccordiForm();
					inizializzaImpostaRaccordiForm(ref impRacForm);

					// One DatoMgd is reused for three writes, switching tipo before each:
					// overtaking 0, constant speed, then the speed-source flag.
					DatoMgd dato = new DatoMgd();
					dato.tipo = (int)COSTANTI.VERIFICA_SORPASSO;
					dato.intero = 0;
					profilo.setDato(iVert, dato);

					dato.tipo = (int)COSTANTI.VELOCITA_PROGETTO;
					dato.reale = impRacForm.vpCost;
					profilo.setDato(iVert, dato);

					dato.tipo = (int)COSTANTI.VELOCITA_PROGETTO_UTENTE;
					if (impRacForm.vpDiag == true)
						dato.intero = 0;
					else dato.intero = 1;
					profilo.setDato(iVert, dato);

					String iniPath = CDProjectManager.Utils().GetCDPath();
					profilo.verificaNormativa(iniPath, tracciatoAssociato);


					aggiornaDataGrids();
					dataTableVertici.AcceptChanges();
					dataTableRaccordi.AcceptChanges();
				}
			}
			return esito;
		}







		private void buttonImpostaNormativa_Click(object sender, System.EventArgs e)
		{													
			// With an alignment, its rules are edited on a copy in a panel dialog; OK frees the
			// original and adopts the copy, Cancel frees the copy.
			if (tracciatoAssociato.isValido())
			{
				ITracciato tracciatoCopy = tracciatoAssociato.getCopia();
				PanelNormativa panelNormativa = new PanelNormativa(tracciatoCopy.getTipoTracciato());

				NormativaTracciatoForm ntf = new NormativaTracciatoForm();
				ntf.panel1.Controls.Add(panelNormativa);
				// The panel's permission values are passed as they are.
				panelNormativa.ReadOnlyDato = 516;
				panelNormativa.AddPiattaformaAllowed = 1;
				panelNormativa.RemovePiattaformaAllowed = 2;
				panelNormativa.ChangeNormaAllowed = 6;

				panelNormativa.aggiorna(tracciatoCopy);
				ntf.Text = panelNormativa.Name;
				DialogResult dr = ntf.ShowDialog();

				if (dr == DialogResult.OK)
				{
                    tracciatoAssociato.liberaPtr();
                    tracciatoAssociato = tracciatoCopy;
                    String iniPath = CDProjectManager.Utils().GetCDPath();
                    // The profile checks are rerun against the new alignment rules before the rows
                    // are recomputed.
                    this.profilo.verificaNormativa(iniPath, tracciatoAssociato);

                    this.dataGridsInPopolamento++;
                    aggiornaDataGrids();
                    dataTableVertici.AcceptChanges();
                    dataTableRaccordi.AcceptChanges();
                    // Tells the caller that the alignment's rules were changed.
                    _normativaTracciatoModificata = true;
                    dataGridsInPopolamento = 0;
				}
				else if (dr == DialogResult.Cancel)
				{
					tracciatoCopy.liberaPtr();
				}
			}
			else
			{
				// Without an alignment the profile's own rules are edited; if they are not valid,
				// the defaults of the type chosen in the combo are used as a starting point.
				INormaMgd _norma = this.profilo.getNorma();
				if (!_norma.isValido())
				{
					INormaFactoryMgd normativaFactory = INormaFactoryMgd.getFactory(0);

					if (comboBoxTipo.SelectedIndex == 0)
					{
						_norma = (INormaMgd)normativaFactory.getNorma((int)TIPONORMA.NORMA_STR);
					}
					else if (comboBoxTipo.SelectedIndex == 1)
					{
						_norma = (INormaMgd)normativaFactory.getNorma((int)TIPONORMA.NORMA_FERROVIARIA);
					}
				}
				
					DialogResult dr = Quatania.Normative.ImpostaNormative.ImpostaNormativaFactory(ref _norma);
					// The new rules are applied only on OK and only when the returned object is
					// non-null and valid.
					if (dr == DialogResult.OK && _norma != null && _norma.isValido())
					{
                        profilo.setNorma(_norma);
                        String iniPath = CDProjectManager.Utils().GetCDPath();
                        profilo.verificaNormativa(iniPath, tracciatoAssociato);
                        this.dataGridsInPopolamento++;
                        aggiornaDataGrids();

                        dataTableVertici.AcceptChanges();
                        dataTableRaccordi.AcceptChanges();
                        this.dataGridsInPopolamento = 0;
					}
				}System.GC.Collect();
		}



		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			

			// Opens the product help file at the topic for this command.
			String path = Quatania.ProjectManager.CDProjectManager.Utils().GetCDPath();

			path += @"Help\CDHelp.chm";
			System.Windows.Forms.Help.ShowHelp(this, path, @"Comando_Profilo_di_Progetto_profs_.htm");
		}













		//Copia della tabella negli appunti
		private string TableToString(DataGrid dg, DataTable dt)
		{
			string testot = "";

			string sep = string.Empty;

			if (dt.Rows.Count > 0)
			{
				int y = 0;
				foreach (DataRow myRow in dt.Rows)
				{
					if (dg.IsSelected(y))
					{
						sep = string.Empty;
						foreach (DataColumn myDataColumn in dt.Columns)
						{

							// A column is copied only if the first table style maps it with a
							// width above zero, so hidden SorpDc and the IdVert cursors never
							// appear; columns follow the table order, not the grid order.
							if (dg.TableStyles[0].GridColumnStyles.Contains(myDataColumn.ColumnName) && dg.TableStyles[0].GridColumnStyles[myDataColumn.ColumnName].Width > 0 && myDataColumn.DataType != typeof(Guid) && myDataColumn.DataType != typeof(byte[]))
							{
								// Null cells give an empty field, so the tabs stay aligned.
								if ((!Convert.IsDBNull(myRow[myDataColumn.ColumnName])))
									testot = testot + sep + myRow[myDataColumn.ColumnName].ToString();
								else testot += sep;
								sep = "\t";
							}

						}
						testot += "\r\n";
					}
					++y;
				}
			}
			else
				testot += "\r\n---> Table was empty!";
			// An empty table gives a marker line instead of data.
			return testot;
		}
		//Copia della tabella negli appunti
		private void menuItemCopia_Click(object sender, System.EventArgs e)
		{
			// Passing true keeps the text on the clipboard after the application exits.
			Clipboard.SetDataObject(TableToString(dataGridVertici, dataTableVertici), true);
		}
		private void menuItemCopiaRaccordi_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject(TableToString(dataGridRaccordi, dataTableRaccordi), true);
		}








		//
		//Traduzione di tutta l'interfaccia
		//
		private void trForm()
		{
			// Each visible text is replaced by its translation; TextBoxLayer is translated here
			// but overwritten on Load.
			this.Text = diz.TrMsg(this.Text);
			buttonHelp.Text = diz.TrMsg(buttonHelp.Text);
			buttonImpostaNormativa.Text = diz.TrMsg(buttonImpostaNormativa.Text);
			buttonOk.Text = diz.TrMsg(buttonOk.Text);
			buttonSeleziona.Text = diz.TrMsg(buttonSeleziona.Text);
			checkBoxMantieniOriginale.Text = diz.TrMsg(checkBoxMantieniOriginale.Text);
			dataGridRaccordi.CaptionText = diz.TrMsg(dataGridRaccordi.CaptionText);
			dataGridVertici.CaptionText = diz.TrMsg(dataGridVertici.CaptionText);
			DeltaI.HeaderText = diz.TrMsg(DeltaI.HeaderText);
			groupBox2.Text = diz.TrMsg(groupBox2.Text);
			groupBoxCartiglio.Text = diz.TrMsg(groupBoxCartiglio.Text);
			groupBoxPolilinea.Text = diz.TrMsg(groupBoxPolilinea.Text);
			label1.Text = diz.TrMsg(label1.Text);
			label2.Text = diz.TrMsg(label2.Text);
			label3.Text = diz.TrMsg(label3.Text);
			label4.Text = diz.TrMsg(label4.Text);
			label5.Text = diz.TrMsg(label5.Text);
			label6.Text = diz.TrMsg(label6.Text);
			labelDiagrammaVelocita.Text = diz.TrMsg(labelDiagrammaVelocita.Text);
			labelDiagVel.Text = diz.TrMsg(labelDiagVel.Text);
			labelProgF.Text = diz.TrMsg(labelProgF.Text);
			labelProgI.Text = diz.TrMsg(labelProgI.Text);
			labelQuotaMax.Text = diz.TrMsg(labelQuotaMax.Text);
			labelQuotaRif.Text = diz.TrMsg(labelQuotaRif.Text);
			menuItemAggiungiVertice.Text = diz.TrMsg(menuItemAggiungiVertice.Text);
			menuItemCopia.Text = diz.TrMsg(menuItemCopia.Text);
			menuItemCopiaRaccordi.Text = diz.TrMsg(menuItemCopiaRaccordi.Text);
			menuItemEliminaVertice.Text = diz.TrMsg(menuItemEliminaVertice.Text);
			menuItemImpostaRaccordi.Text = diz.TrMsg(menuItemImpostaRaccordi.Text);
			menuItemInserisciVertice.Text = diz.TrMsg(menuItemInserisciVertice.Text);
			menuItemSelezionaTuttoRaccordi.Text = diz.TrMsg(menuItemSelezionaTuttoRaccordi.Text);
			menuItemSelezionaTuttoVertici.Text = diz.TrMsg(menuItemSelezionaTuttoVertici.Text);
			menuItemSeparaRaccordi.Text = diz.TrMsg(menuItemSeparaRaccordi.Text);
			menuItemSeparaVertici.Text = diz.TrMsg(menuItemSeparaVertici.Text);
			N.HeaderText = diz.TrMsg(N.HeaderText);
			ParzialeR.HeaderText = diz.TrMsg(ParzialeR.HeaderText);
			progF.HeaderText = diz.TrMsg(progF.HeaderText);
			progI.HeaderText = diz.TrMsg(progI.HeaderText);
			RaggioMin.HeaderText = diz.TrMsg(RaggioMin.HeaderText);
			RaggioVer.HeaderText = diz.TrMsg(RaggioVer.HeaderText);
			SorpDc.HeaderText = diz.TrMsg(SorpDc.HeaderText);
			Sviluppo.HeaderText = diz.TrMsg(Sviluppo.HeaderText);
			TextBoxLayer.Text = diz.TrMsg(TextBoxLayer.Text);
			Vel.HeaderText = diz.TrMsg(Vel.HeaderText);
			VelDaTrac.HeaderText = diz.TrMsg(VelDaTrac.HeaderText);
			verticiDislivello.HeaderText = diz.TrMsg(verticiDislivello.HeaderText);
			verticiI.HeaderText = diz.TrMsg(verticiI.HeaderText);
			verticiLunghezza.HeaderText = diz.TrMsg(verticiLunghezza.HeaderText);
			verticiLunghezzaR.HeaderText = diz.TrMsg(verticiLunghezzaR.HeaderText);
			verticiN.HeaderText = diz.TrMsg(verticiN.HeaderText);
			verticiParziale.HeaderText = diz.TrMsg(verticiParziale.HeaderText);
			verticiParzialeR.HeaderText = diz.TrMsg(verticiParzialeR.HeaderText);
			verticiProgressiva.HeaderText = diz.TrMsg(verticiProgressiva.HeaderText);
			verticiQuota.HeaderText = diz.TrMsg(verticiQuota.HeaderText);
			buttonImporta.Text = diz.TrMsg(buttonImporta.Text);

		}







		//
		//Pulsanti import e export
		//

		private void buttonImporta_Click(object sender, System.EventArgs e)
        {
			// Opens a vertex table editor prefilled with progressive, elevation, curve type and
			// radius of every vertex, then rebuilds the profile from the edited table on OK.
			ProfiloTableForm ptForm = new ProfiloTableForm();

			IVerticeMgd iVert = profilo.getPrimoVertice();

            //inserimento dati nella finestra ProfiloTableForm
		    while (iVert.IsValido())
			{
				VerticeRecord vr = ptForm.ProfTable.addNew(null) as VerticeRecord;

				DatoMgd dato = new DatoMgd();
				dato.tipo = (int)COSTANTI.VERTICE;
				profilo.getDato(iVert, dato);
				vr.Prog = dato.punto.x;	
				vr.Quota = dato.punto.y;
				


				// Vertices without a curve leave TipoRacc and Raggio at the record's defaults.
				if (iVert.IsValido() && iVert.hasRaccordo((int)COSTANTI.RACCORDO))
				{
					DatoMgd raggio = new DatoMgd();
					if (iVert.hasRaccordo((int)COSTANTI.RACCORDO_CIRCOLARE))
					{
						vr.TipoRacc = (int)COSTANTI.RACCORDO_CIRCOLARE_STRADALE;
						raggio.tipo = (int)COSTANTI.RAGGIO;
					}
					else if (iVert.hasRaccordo((int)COSTANTI.RACCORDO_PARABOLICO))
					{
						vr.TipoRacc = (int)COSTANTI.RACCORDO_PARABOLICO_STRADALE;
						raggio.tipo = (int)COSTANTI.RAGGIO_OSCULATORE;
					}
					profilo.getDato(iVert, raggio);

					vr.Raggio = raggio.reale;
				}
				iVert.Next();
			}



			if (ptForm.ShowDialog() == DialogResult.OK)
			{
				IProfilo profiloTemp = null;
				IEntityIDMgd polId = profilo.getEntityID();

				// With no linked entity a new road profile is created; otherwise a copy of the
				// current profile is emptied of vertices, keeping its other settings.
				if (polId == null || polId.IsNull())
				{
					//vuol dire che non c'è un polilinea associata
					//in questo caso assegno al profilo i dati provenienti dall'import
					profiloTemp = (IProfilo)IProfiloFactoryMgd.getFactory((int)COSTANTI.PROFILO).getProfilo((int)COSTANTI.PROFILO_STRADALE);
				}
				else
				{
					//il profilo esiste già: cancello tutti i vertici della copia
					profiloTemp = profilo.getCopia();
					profiloTemp.eliminaVertice(null);
				}


				//estrazione dei dati da ProfiloTableForm
				foreach (VerticeRecord rec in ptForm.ProfTable.Vertici)
				{
					Point3DMgd punto = new Point3DMgd();
					punto.x = rec.Prog;
                    punto.y = rec.Quota;
					punto.z = 0;
					// Every vertex is added before any curve, since a curve needs both neighbours
					// to exist.
					profiloTemp.inserisciVertice(null, punto);

				}


				//solo dopo aver creato i vertici posso inserire i raccordi, ciclando sui vertici
				iVert = profiloTemp.getPrimoVertice();
				// iVert walks the new vertices in step with the records, so each record's curve
				// lands on its own vertex; only a radius above zero creates a curve.
				foreach (VerticeRecord rec in ptForm.ProfTable.Vertici)
				{
					//posso mettere un raccordo in un vertice sse il raggio è >0
					if (rec.Raggio > 0)
					{
						profiloTemp.inserisciRaccordo(iVert, rec.TipoRacc, rec.Raggio);
					}
					iVert.Next();
				}

                // The new profile replaces the old one only if the geometry checks out; otherwise
                // it is freed and a message is shown.
                if (profiloTemp.verifica())
				{
					//se la verifica va a buon fine attribuisco il profilo temp al profilo attuale
					//ed avvio la ripopolazione delle tabelle
					if (profilo.isValido())
					{
						profilo.liberaPtr();
					}
					profilo = profiloTemp;
					INormaMgd _norma = profilo.getNorma();
					// A profile left without valid rules gets the default road rules.
					if (_norma == null || !_norma.isValido())
					{
						INormaMgd _normativaStradale = (INormaMgd)INormaFactoryMgd.getFactory(0).getNorma((int)TIPONORMA.NORMA_STR);
						profilo.setNorma(_normativaStradale);
					}

					popolaDataGrids();
				}
				else
				{
					profiloTemp.liberaPtr();
					MessageBox.Show(diz.TrMsg("Impossibile creare il profilo"),
						"Civil Design",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
				}
			}
		}




		//Esportazione delle tabelle in Excel
		private void buttonExcel_Click(object sender, System.EventArgs e)
		{
			// Needs at least two vertices and exactly two fewer curve rows, the shape
			// popolaDataGrids produces; otherwise nothing is exported.
			if (dataTableVertici.Rows.Count < 2 || dataTableVertici.Rows.Count != dataTableRaccordi.Rows.Count + 2)
			{
				return;
			}
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			List<string> listaVerificheVert = new List<string>();
			List<string> listaVerificheRacc = new List<string>();

			//Percorso temporaneo
			string path = System.IO.Path.GetTempPath() + "\\CdRaccordiProfilo.xlsx";

			// Writes one sheet: row 1 holds headers, then one row per vertex, with the curve data
			// of inner vertices and all check results on the same rows.
			SpreadsheetLight.SLDocument sheet = new SpreadsheetLight.SLDocument();
			//Nome del foglio
			string wsName = profilo.getCartiglio().getNome();
			sheet.RenameWorksheet(SpreadsheetLight.SLDocument.DefaultFirstSheetName, wsName);

			//Stile colonne effettive
			SpreadsheetLight.SLStyle cellStyle = sheet.CreateStyle();
			cellStyle.Border.TopBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			cellStyle.Border.RightBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			cellStyle.Border.BottomBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			cellStyle.Border.LeftBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			cellStyle.Fill.SetPatternType(DocumentFormat.OpenXml.Spreadsheet.PatternValues.Solid);
			cellStyle.Fill.SetPatternForegroundColor(Color.Transparent);
			// Three decimals for real values; cellStyle_Zero shows integers.
			cellStyle.FormatCode = "0.000";

			//Stile colonne intere
			SpreadsheetLight.SLStyle cellStyle_Zero = cellStyle.Clone();
			cellStyle_Zero.FormatCode = "0";

			//Stili di intestazione
			SpreadsheetLight.SLStyle cellStyle_vert = cellStyle.Clone();
			cellStyle_vert.Fill.SetPatternForegroundColor(Color.Yellow);
			cellStyle_vert.Font.Bold = true;
			SpreadsheetLight.SLStyle cellStyle_raccord = cellStyle.Clone();
			cellStyle_raccord.Fill.SetPatternForegroundColor(Color.Orange);
			cellStyle_raccord.Font.Bold = true;

			//Intestazione colonne dei vertici
			int numColVertici = 10;
			sheet.SetCellValue(1, 1, diz.TrMsg("N. Vert."));
			sheet.SetCellValue(1, 2, diz.TrMsg("Prog."));
			sheet.SetCellValue(1, 3, diz.TrMsg("Quota"));
			sheet.SetCellValue(1, 4, diz.TrMsg("Parz."));
			sheet.SetCellValue(1, 5, diz.TrMsg("Parz. R"));
			sheet.SetCellValue(1, 6, diz.TrMsg("i [%]"));
			sheet.SetCellValue(1, 7, diz.TrMsg("Dislivello"));
			sheet.SetCellValue(1, 8, diz.TrMsg("Lung."));
			sheet.SetCellValue(1, 9, diz.TrMsg("Lung. R"));
			sheet.SetCellValue(1, 10, diz.TrMsg("Verifica"));

			//Colonne delle verifiche dei vertici
			for (int i = 0; i < dataTableVerticiVerifiche.Rows.Count; i++)
			{
				string descrizione = dataTableVerticiVerifiche.Rows[i]["Descrizione"].ToString();
				if (!listaVerificheVert.Contains(descrizione))
				{
					listaVerificheVert.Add(descrizione);
					sheet.SetCellValue(1, numColVertici + listaVerificheVert.Count, descrizione);
				}
			}
			int numVerificheVert = listaVerificheVert.Count;

			//Intestazione colonne dei raccordi
			int numColRaccordi = 13;
			// Example: 2 segment checks and 3 curve checks give colBase 12, curve data in columns
			// 13 to 25, curve checks in 26 to 28 and lastCol 28.
			int colBase = numColVertici + numVerificheVert;
			sheet.SetCellValue(1, colBase + 1, diz.TrMsg("N. Racc."));
			sheet.SetCellValue(1, colBase + 2, diz.TrMsg("Tipo"));
			sheet.SetCellValue(1, colBase + 3, diz.TrMsg("Raggio V."));
			sheet.SetCellValue(1, colBase + 4, diz.TrMsg("Δi"));
			sheet.SetCellValue(1, colBase + 5, diz.TrMsg("Svil."));
			sheet.SetCellValue(1, colBase + 6, diz.TrMsg("Prog. I"));
			sheet.SetCellValue(1, colBase + 7, diz.TrMsg("Prog. F"));
			sheet.SetCellValue(1, colBase + 8, diz.TrMsg("Parz. R"));
			sheet.SetCellValue(1, colBase + 9, diz.TrMsg("SorpDc"));
			sheet.SetCellValue(1, colBase + 10, diz.TrMsg("Vel."));
			sheet.SetCellValue(1, colBase + 11, diz.TrMsg("Vel. da Trac."));
			sheet.SetCellValue(1, colBase + 12, diz.TrMsg("Raggio Min."));
			sheet.SetCellValue(1, colBase + 13, diz.TrMsg("Verifica"));

			//Colonne delle verifiche dei raccordi
			int numRaccordoCol = 0;
			for (int i = 0; i < dataTableRaccordiVerifiche.Rows.Count; i++)
			{
				string descrizione = dataTableRaccordiVerifiche.Rows[i]["Descrizione"].ToString();
				if (!listaVerificheRacc.Contains(descrizione))
				{
					listaVerificheRacc.Add(descrizione);
					sheet.SetCellValue(1, colBase + numColRaccordi + numRaccordoCol + 1, descrizione);
					numRaccordoCol++;
				}
			}
			int numVerificheRacc = listaVerificheRacc.Count;
			int lastCol = colBase + numColRaccordi + numVerificheRacc;

			//Colori di intestazione
			for (int k = 1; k <= lastCol; k++)
			{
				// Data headers are yellow and check headers orange.
				if (k <= numColVertici || (k > colBase && k <= lastCol - numVerificheRacc))
					sheet.SetCellStyle(1, k, cellStyle_vert);
				else
					sheet.SetCellStyle(1, k, cellStyle_raccord);
			}

			//Legge i vertici
			int rows = dataTableVertici.Rows.Count;
			// vNext walks the profile in step with the vertex rows to read each vertex's check
			// lists directly.
			IVerticeMgd vNext = profilo.getPrimoVertice();

			for (int i = 0; i < rows; i++)
			{
				// Sheet row 1 holds the headers, so vertex i goes to row i + 2.
				int currRow = i + 2;
				DataRow row = dataTableVertici.Rows[i];

				sheet.SetCellValueNumeric(currRow, 1, row["N"].ToString());
				sheet.SetCellStyle(currRow, 1, cellStyle_Zero);
				sheet.SetCellValueNumeric(currRow, 2, row["Progressiva"].ToString());
				sheet.SetCellStyle(currRow, 2, cellStyle);
				sheet.SetCellValueNumeric(currRow, 3, row["Quota"].ToString());
				sheet.SetCellStyle(currRow, 3, cellStyle);
				sheet.SetCellValueNumeric(currRow, 4, row["Parziale"].ToString());
				sheet.SetCellStyle(currRow, 4, cellStyle);
				sheet.SetCellValueNumeric(currRow, 5, row["ParzialeR"].ToString());
				sheet.SetCellStyle(currRow, 5, cellStyle);
				sheet.SetCellValueNumeric(currRow, 6, row["i [x100]"].ToString());
				sheet.SetCellStyle(currRow, 6, cellStyle);
				sheet.SetCellValueNumeric(currRow, 7, row["Dislivello"].ToString());
				sheet.SetCellStyle(currRow, 7, cellStyle);
				sheet.SetCellValueNumeric(currRow, 8, row["Lunghezza"].ToString());
				sheet.SetCellStyle(currRow, 8, cellStyle);
				sheet.SetCellValueNumeric(currRow, 9, row["LunghezzaR"].ToString());
				sheet.SetCellStyle(currRow, 9, cellStyle);

				string eventualeVerifica = row["Esito"].ToString();
				SetVerificaExcel(sheet, currRow, 10, cellStyle, eventualeVerifica, "");
				if (vNext == null)
				{
					MessageBox.Show(null, diz.TrMsg("Problemi durante la lettura dei vertici!"), "CIVIL Design");
					Cursor.Current = Cursors.Default;
					return;
				}

				//verifiche della livelletta successiva, riportate sulla riga del vertice seguente
				ArrayList listaVerificheLocali = new ArrayList();
				// As in the grid, the checks of the segment after vertex i go on the next vertex's
				// row; the first row gets empty grey cells in those columns.
				if (vNext.getVerificheLivSucc(listaVerificheLocali) > 0)
				{
					for (int k = 0; k < listaVerificheLocali.Count; k++)
					{
						VerificaMgd verifica = (VerificaMgd)listaVerificheLocali[k];
						int indice = listaVerificheVert.IndexOf(verifica.descVerifica);
						if (indice >= 0)
						{
							if (i == 0)
							{
								SetVerificaExcel(sheet, currRow, numColVertici + indice + 1, cellStyle, "", "");
							}
							SetVerificaExcel(sheet, currRow + 1, numColVertici + indice + 1, cellStyle, verifica.risVerifica.ToString(), verifica.stringaRisultato);
						}
					}
				}

				//dati del raccordo
				for (int j = 0; j < numColRaccordi; j++)
				{
					int col = colBase + j + 1;
					// The first and last vertex have no curve and get "-" in every curve column;
					// inner vertex i takes curve row i - 1.
					if (i == 0 || i == rows - 1)
					{
						// Index 12 is the curve Verifica column, which gets a grey cell instead of
						// the plain style.
						if (j != 12)
							sheet.SetCellStyle(currRow, col, cellStyle);
						else
							SetVerificaExcel(sheet, currRow, col, cellStyle, "", "");
						sheet.SetCellValue(currRow, col, "-");
					}
					else
					{
						DataRow raccRow = dataTableRaccordi.Rows[i - 1];
						sheet.SetCellStyle(currRow, col, cellStyle);
						switch (j)
						{
							case 0:
								sheet.SetCellValueNumeric(currRow, col, raccRow["N"].ToString());
								sheet.SetCellStyle(currRow, col, cellStyle_Zero);
								break;
							case 1:
								sheet.SetCellValue(currRow, col, raccRow["Tipo"].ToString());
								break;
							case 2:
								sheet.SetCellValueNumeric(currRow, col, raccRow["Raggio Ver"].ToString());
								break;
							case 3:
								sheet.SetCellValueNumeric(currRow, col, raccRow["Delta i"].ToString());
								break;
							case 4:
								sheet.SetCellValueNumeric(currRow, col, raccRow["Sviluppo"].ToString());
								break;
							case 5:
								sheet.SetCellValueNumeric(currRow, col, raccRow["Prog Iniziale"].ToString());
								break;
							case 6:
								sheet.SetCellValueNumeric(currRow, col, raccRow["Prog Finale"].ToString());
								break;
							case 7:
								sheet.SetCellValueNumeric(currRow, col, raccRow["Parziale R"].ToString());
								break;
							case 8:
								sheet.SetCellValue(currRow, col, raccRow["SorpDc"].ToString());
								break;
							case 9:
								sheet.SetCellValueNumeric(currRow, col, raccRow["Vel"].ToString());
								break;
							case 10:
								sheet.SetCellValue(currRow, col, raccRow["Vel da Trac"].ToString());
								break;
							case 11:
								sheet.SetCellValueNumeric(currRow, col, raccRow["Raggio Min"].ToString());
								break;
							case 12:
								SetVerificaExcel(sheet, currRow, col, cellStyle, raccRow["Esito"].ToString(), "");
								break;
						}
					}
				}

				// The curve check columns are first filled with grey "-" cells, then overwritten
				// with the results this vertex has.
				for (int j = colBase + numColRaccordi + 1; j <= lastCol; j++)
				{
					SetVerificaExcel(sheet, currRow, j, cellStyle, "", "");
				}

				//verifiche del raccordo
				listaVerificheLocali = new ArrayList();
				if (vNext.getVerificheRaccordo(listaVerificheLocali) > 0)
				{
					for (int j = 0; j < listaVerificheLocali.Count; j++)
					{
						VerificaMgd verifica = (VerificaMgd)listaVerificheLocali[j];
						int indice = listaVerificheRacc.IndexOf(verifica.descVerifica);
						if (indice >= 0)
						{
							SetVerificaExcel(sheet, currRow, colBase + numColRaccordi + indice + 1, cellStyle, verifica.risVerifica.ToString(), verifica.stringaRisultato);
						}
					}
				}

				vNext.Next();
			}

			// Aggiustare la larghezza delle colonne
			sheet.AutoFitColumn(0, lastCol);

			// A failed save, for example when the file is open elsewhere, shows the error and
			// stops.
			try
			{
				sheet.SaveAs(path);
			}
			catch (Exception exp)
			{
				MessageBox.Show(null, exp.Message, "CIVIL Design");
				Cursor.Current = Cursors.Default;
				return;
			}


			try
			{
				// Apri il file
				System.Diagnostics.Process.Start(path);
			}
			catch (Exception ex)
			{
				MessageBox.Show(null, ex.Message, "CIVIL Design");
				MessageBox.Show(null, diz.TrMsg("File salvato in: ") + path, "CIVIL Design");
			}

			Cursor.Current = Cursors.Default;
		}


        /// <summary>
        /// Colours one check cell and writes its status; esito may be a bitmap name from the tables
        /// or a result code as text.
        /// </summary>
        private void SetVerificaExcel(SpreadsheetLight.SLDocument doc, int row, int col, SpreadsheetLight.SLStyle style, string esito, string alternativeTxt = "")
		{
			Color cellColor = Color.LightGray;
			string status = "-";

			// Names starting with red or code 0 give red "NO", green or 1 give green "OK", yellow,
			// 2 or 3 give yellow "LI_SC", and anything else, including "" and "-1", gives light
			// grey "-".
			if (esito.StartsWith("red") || esito == 0.ToString())
			{
				cellColor = Color.Red;
				status = "NO";

			}
			else if (esito.StartsWith("green") || esito == 1.ToString())
			{
				cellColor = Color.FromArgb(255, 0, 255, 0);
				status = "OK";

			}
			else if (esito.StartsWith("yellow") || esito == 2.ToString() || esito == 3.ToString())
			{
				cellColor = Color.Yellow;
				status = "LI_SC";
			}

			// A non-empty alternative text replaces the status word but keeps the colour.
			if (alternativeTxt != "")
			{
				status = alternativeTxt;
			}

			// The style is cloned so the colour does not change the shared style used by other
			// cells.
			SpreadsheetLight.SLStyle newStyle = style.Clone();
			newStyle.Fill.SetPatternForegroundColor(cellColor);

			doc.SetCellStyle(row, col, newStyle);
			doc.SetCellValue(row, col, status);
		}







	}//fine classe



}//fine namespace
