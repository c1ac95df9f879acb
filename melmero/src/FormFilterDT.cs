/*
 * Filters the CAD entities that carry generic data by one field of a chosen data table, then moves
 * the matching entities to a layer, recolours them or erases them. Load reads the tables from the
 * project folder and fills the table, field, operator and layer lists. Picking a table refills the
 * fields, and picking a field refills the operators. A filter run stores the matching entity IDs
 * in filteredIDS and shows their count in l_resFiltro. The action button reads both of those, so a
 * filter must run before any action. Each action re-enables the host's main window for its CAD
 * calls, disables it again, then refreshes the display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.CDTranslatorMgd;
using GdtShapeIO;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;

namespace melmero
{
    public partial class FormFilterDT : Form
    {
        /// <summary>
        /// Win32 import used with the host process's main window handle to switch that window on
        /// and off around the CAD edits.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnableWindow")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// Translator for every caption and message shown by the form.
        /// </summary>
        private IDizionarioMgd diz;
        /// <summary>
        /// Set by Load when no tables can be used; the Shown handler then closes the form.
        /// </summary>
        private bool isToClose;
        private string pathcd = "";
        /// <summary>
        /// Folder the data tables are read from, built in the constructor as pathcd plus
        /// "\GenericDataTables".
        /// </summary>
        private string folderDT = "";
        /// <summary>
        /// Tables bound to cb_tabelle, so a combo index is also an index into this list.
        /// </summary>
        private List<GenericDataTable> gdt_list = new List<GenericDataTable>();
        private List<string> layers = new List<string>();
        private Color curColor = Color.White;
        /// <summary>
        /// IDs matched by the last filter run, which every action works on.
        /// </summary>
        private List<IEntityIDMgd> filteredIDS = new List<IEntityIDMgd>();
        /// <summary>
        /// Field row whose name and type drive the operator list; set from the first field of a
        /// table or from the field picked in lv_campi.
        /// </summary>
        private GenericDataRow curDataRow = null;
        /// <summary>
        /// Main window of the current process, taken in Load.
        /// </summary>
        private IntPtr _CADWindowHandle;

        /// <summary>
        /// The values match the order LoadOperators adds items to cb_operatore, so a combo index
        /// can be compared with these members.
        /// </summary>
        private enum OPERATORS
        {
            UGUALE=0,
            MAGGIORE=1,
            MINORE=2,
            COMPRESO=3
        }
        /// <summary>
        /// Only the fixed captions are translated here; the value labels get their text from
        /// cb_operatore_SelectedIndexChanged, and l_resFiltro is set at run time.
        /// </summary>
        public FormFilterDT(string _pathcd, IDizionarioMgd _diz)
        {
            InitializeComponent();
            this.pathcd = _pathcd;
            this.diz = _diz;
            this.folderDT = this.pathcd + "\\GenericDataTables";

            this.Text = this.diz.TrMsg(this.Text);
            this.l_nome.Text = this.diz.TrMsg(this.l_nome.Text);
            this.l_operatore.Text = this.diz.TrMsg(this.l_operatore.Text);
            this.l_scegliColore.Text = this.diz.TrMsg(this.l_scegliColore.Text);
            this.l_tabella.Text = this.diz.TrMsg(this.l_tabella.Text);
            this.gb_azione.Text = this.diz.TrMsg(this.gb_azione.Text);
            this.gb_filtro.Text = this.diz.TrMsg(this.gb_filtro.Text);
            this.rb_color.Text = this.diz.TrMsg(this.rb_color.Text);
            this.rb_delete.Text = this.diz.TrMsg(this.rb_delete.Text);
            this.rb_layer.Text = this.diz.TrMsg(this.rb_layer.Text);
            this.b_ApplicaAzione.Text = this.diz.TrMsg(this.b_ApplicaAzione.Text);
            this.b_applicaFiltro.Text = this.diz.TrMsg(this.b_applicaFiltro.Text);
            this.b_OK.Text = this.diz.TrMsg(this.b_OK.Text);
            this.lv_campi.Columns[0].Text = this.diz.TrMsg(this.lv_campi.Columns[0].Text);
            this.lv_campi.Columns[1].Text = this.diz.TrMsg(this.lv_campi.Columns[1].Text);
        }

        private void FormFilterDT_Load(object sender, EventArgs e)
        {
            // The handle is read from the current process, so it names the host application's
            // window and not this form.
            this._CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
            // An empty result label is the sign b_ApplicaAzione_Click uses for "no filter run
            // yet".
            this.l_resFiltro.Text = "";
            this.rb_color.Checked = false;
            this.rb_delete.Checked = false;
            // rb_layer is checked last, so its CheckedChanged leaves the layer combo enabled and
            // the colour button disabled.
            this.rb_layer.Checked = true;
            this.b_color.BackColor = this.curColor;
            this.b_color.Enabled = false;
            this.l_scegliColore.Enabled = false;

            // Closing is only flagged here and carried out in FormFilterDT_Shown.
            if (!Directory.Exists(this.folderDT))
            {
                this.isToClose = true;
                return;
            }
            if (this.LoadGenericDataTables() == 0)
            {
                this.isToClose = true;
                return;
            }
            // Everything below needs at least one table, which the early returns above guarantee.
            this.cb_tabelle.SelectedIndex = 0;
            this.LoadLVItems();
            this.LoadOperators();
            this.LoadLayers();
            this.cb_layers.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cb_layers.AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        private void FormFilterDT_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// A new table means new fields and operators; the old result text is cleared, so an action
        /// cannot be applied without a fresh filter run.
        /// </summary>
        private void cb_tabelle_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadLVItems();
            this.LoadOperators();
            this.l_resFiltro.Text = "";
        }

        /// <summary>
        /// Index -1, which happens when the operator combo is empty, matches no case and leaves the
        /// value fields as they are.
        /// </summary>
        private void cb_operatore_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.cb_operatore.SelectedIndex)
            {
                case (int)OPERATORS.UGUALE:
                case (int)OPERATORS.MAGGIORE:
                case (int)OPERATORS.MINORE:
                    this.l_valore2.Visible = false;
                    this.tb_valore2.Visible = false;
                    this.l_valore1.Text = diz.TrMsg("Valore");
                    break;
                case (int)OPERATORS.COMPRESO:
                    this.l_valore1.Text = diz.TrMsg("Valore min.");
                    this.l_valore2.Text = diz.TrMsg("Valore max.");
                    this.tb_valore2.Visible = true;
                    this.l_valore2.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// For "between" both bounds are required; every other operator needs only the first value.
        /// </summary>
        private void b_applicaFiltro_Click(object sender, EventArgs e)
        {
            l_resFiltro.Text = "";

            if (this.cb_operatore.SelectedIndex != (int)OPERATORS.COMPRESO)
            {
                if (this.tb_valore1.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Inserire il valore di comparazione!"), diz.TrMsg("CIVIL Design"));
                    return;
                }
            }
            else
            {
                if (this.tb_valore1.Text == "" || this.tb_valore2.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Inserire i valore di comparazione!"), diz.TrMsg("CIVIL Design"));
                    return;
                }
            }

            // The field name comes from tb_nome, which holds the name of the field last selected
            // in the list.
            GetEntityIDArray(this.tb_nome.Text, this.tb_valore1.Text, this.tb_valore2.Text);
            this.l_resFiltro.Text = diz.TrMsg("Numero entità filtrate  = ") + this.filteredIDS.Count.ToString();

        }

        private void b_color_Click(object sender, EventArgs e)
        {
            ColorDialog clrDlg = new ColorDialog();
            clrDlg.SolidColorOnly = true;
            clrDlg.AllowFullOpen = true;
            clrDlg.Color = this.curColor; //set color in ColorDialog
            if (clrDlg.ShowDialog(this) == DialogResult.OK)
            {
                this.b_color.BackColor = clrDlg.Color;
                this.curColor = clrDlg.Color;
            }
        }

        /// <summary>
        /// Wired to all three radio buttons and fired on both unchecking and checking, so it reads
        /// the current states rather than the sender.
        /// </summary>
        private void rb_action_changing(object sender, EventArgs e)
        {
            if (this.rb_color.Checked)
            {
                this.cb_layers.Enabled = false;
                this.b_color.Enabled = true;
                this.l_scegliColore.Enabled = true;
            }
            else if (this.rb_delete.Checked)
            {
                this.cb_layers.Enabled = false;
                this.b_color.Enabled = false;
                this.l_scegliColore.Enabled = false;
            }
            else if (this.rb_layer.Checked)
            {
                this.cb_layers.Enabled = true;
                this.b_color.Enabled = false;
                this.l_scegliColore.Enabled = false;
            }
        }

        /// <summary>
        /// Returns 1 on success and 0 after showing an error: -1 from the loader means duplicate
        /// table files, -2 means no table is defined, and 0 means a load failure. Any other value
        /// counts as success.
        /// </summary>
        private int LoadGenericDataTables()
        {
            this.gdt_list.Clear();
            this.cb_tabelle.Items.Clear();
            int loadResult = GenericDataTable.LoadGenericDataTable(ref this.gdt_list, this.folderDT);
            if (loadResult == -1)
            {
                System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("File delle tabelle duplicati!"), diz.TrMsg("CIVIL Design"));
                return 0;
            }
            if (loadResult == -2)
            {
                System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Nessuna tabella definita. Creare prima una tabella."), diz.TrMsg("CIVIL Design"));
                return 0;
            }
            if (loadResult == 0)
            {
                System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Problemi nel caricamento delle tabelle."), diz.TrMsg("CIVIL Design"));
                return 0;
            }

            // Binding the list makes each combo item a GenericDataTable shown by its Name
            // property.
            this.cb_tabelle.DataSource = this.gdt_list;
            this.cb_tabelle.DisplayMember = "Name";

            return 1;
        }

        private void FormFilterDT_Shown(object sender, EventArgs e)
        {
            if (this.isToClose)
                this.Close();
        }

        /// <summary>
        /// The event also fires when an item is deselected, and e.Item is still copied then.
        /// </summary>
        private void lv_campi_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.tb_nome.Text = e.Item.Text;
            this.curDataRow = (GenericDataRow)e.Item.Tag;
            // The operator list depends on the field's type, so it is rebuilt for every field
            // change.
            this.LoadOperators();
        }

        /// <summary>
        /// Acts on filteredIDS as left by the last filter run (a delete empties it). The two checks
        /// refuse to act before any run and on an empty result.
        /// </summary>
        private void b_ApplicaAzione_Click(object sender, EventArgs e)
        {
            if (this.l_resFiltro.Text == null || this.l_resFiltro.Text == "")
            {
                System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Applicare un filtro!"), diz.TrMsg("CIVIL Design"));
                return;
            }
            if (this.filteredIDS.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Nessuna entità filtrata!"), diz.TrMsg("CIVIL Design"));
                return;
            }

            if (this.rb_layer.Checked)
                this.ApplicaLayer();
            else if (this.rb_color.Checked)
                this.ApplicaColore();
            else if (this.rb_delete.Checked)
                this.ApplicaCancella();
        }

        /// <summary>
        /// Each list item shows the field name and its type name, and carries the GenericDataRow in
        /// Tag for the selection handler. The first row is also taken as the current field right
        /// away.
        /// </summary>
        private void LoadLVItems()
        {
            int selIndex = this.cb_tabelle.SelectedIndex;
            this.lv_campi.Items.Clear();
            int i = 0;

            foreach(var row in this.gdt_list[selIndex].Rows)
            {                                
                ListViewItem lvi = new ListViewItem(row.Name);
                if (i == 0)
                {
                    this.tb_nome.Text = row.Name;
                    this.curDataRow = row;
                }
                lvi.SubItems.Add(row.Type.Name);
                lvi.Tag = row;

                this.lv_campi.Items.Add(lvi);
                i++;
            }
            // Selecting the first item raises ItemSelectionChanged, which rebuilds the operator
            // list for that field.
            if (this.lv_campi.Items.Count > 0)
                this.lv_campi.Items[0].Selected = true;
            this.lv_campi.Select();
        }

        /// <summary>
        /// Text fields get only "equal to"; any other type also gets greater, less and between.
        /// Setting index 0 raises cb_operatore_SelectedIndexChanged, which sets the value labels.
        /// With no current row the combo stays empty.
        /// </summary>
        private void LoadOperators()
        {
            this.cb_operatore.Items.Clear();
            if (this.curDataRow!=null)
            {
                this.cb_operatore.Items.Add(diz.TrMsg("Uguale a"));
                if (this.curDataRow.Type != typeof(String)) //numero
                {
                    this.cb_operatore.Items.Add(diz.TrMsg("Maggiore di"));
                    this.cb_operatore.Items.Add(diz.TrMsg("Minore di"));
                    this.cb_operatore.Items.Add(diz.TrMsg("Compreso fra"));
                }
                this.cb_operatore.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Layer names go into the layers list, which is the combo's DataSource and the list
        /// ApplicaLayer checks typed names against.
        /// </summary>
        private void LoadLayers()
        {
            this.cb_layers.Items.Clear();
            this.layers.Clear();
            ITableUtilsMgd tu = CADFactory.GetTableUtils();
            CADDatoArrayMgd retArr = new CADDatoArrayMgd();
            tu.FindTableRecordsByNamePrefix(retArr, (int)Quatania.CADInterfaceMgd.IIdMgd.EType.EE_IT_Layer, "", null);
            foreach (CADDatoArrayMgd.CADDato d in retArr)
            {
                this.layers.Add(d.GetStringa());
            }
            this.cb_layers.DataSource = this.layers;
        }

        /// <summary>
        /// Both values arrive as the text box strings and are cast back to string before parsing.
        /// </summary>
        private void GetEntityIDArray(string field, object val1, object val2)
        {
            this.filteredIDS.Clear();
            GenericDataTable gdt = this.gdt_list[this.cb_tabelle.SelectedIndex];
            CADDatoArrayMgd filterlst = new CADDatoArrayMgd();
            // The selection is limited to entities whose data table name matches
            // ShapeIO.DATA_TABLE_Name.
            filterlst.Add((int)Quatania.CADInterfaceMgd.IIdMgd.EType.EE_DT_Name, ShapeIO.DATA_TABLE_Name);
            CADDatoArrayMgd ids = new CADDatoArrayMgd();
            CADFactory.GetEntityUtils().SSGetEntity(ids, "_X", null, null, filterlst, (int)TIPO_SSGET.WITH_ALL_PROPERTY);

            foreach (CADDatoArrayMgd.CADDato eid in ids)
            {
                IEntityIDMgd id = eid.GetEntityID();

                    // Each entity's own data is read into a new table, and the row with the same
                    // field name is looked up; entities without that field are skipped.
                    GenericDataRow gdr = new GenericDataTable(id, diz).Rows.FirstOrDefault(t => t.Name == field);
                    if (gdr != null)
                    {
                        switch (this.cb_operatore.SelectedIndex)
                        {
                            // Text is compared with exact, case-sensitive string equality. Numbers
                            // are parsed with the current culture, so "2,5" and "2.5" may parse
                            // differently; if the value does not parse, no entity matches.
                            case (int)OPERATORS.UGUALE:
                                {
                                    int tmpInt = 0;
                                    double tmpdbl = 0;
                                    if (gdr.Type == typeof(String))
                                    {
                                        if ((string)gdr.value != (string)val1) continue;
                                        else this.filteredIDS.Add(id);
                                    }
                                    else if (gdr.Type == typeof(Int32) && Int32.TryParse((string)val1, out tmpInt))
                                    {
                                        if ((int)gdr.value != tmpInt) continue;
                                        else this.filteredIDS.Add(id);
                                    }
                                    else if (gdr.Type == typeof(double) && double.TryParse((string)val1, out tmpdbl))
                                    {
                                        if ((double)gdr.value != tmpdbl) continue;
                                        else this.filteredIDS.Add(id);
                                    }
                                    break;
                                }
                            // Only Int32 and double fields can match here; a text field adds
                            // nothing. Example: greater than 10 with field values 9, 10 and 11
                            // keeps only 11.
                            case (int)OPERATORS.MAGGIORE:
                            case (int)OPERATORS.MINORE:
                                {
                                    int tmpInt = 0;
                                    double tmpdbl = 0;
                                    if (gdr.Type == typeof(Int32) && Int32.TryParse((string)val1, out tmpInt))
                                    {
                                        if (this.cb_operatore.SelectedIndex == (int)OPERATORS.MAGGIORE)
                                        {
                                            if ((int)gdr.value > tmpInt) this.filteredIDS.Add(id);
                                        }
                                        else if (this.cb_operatore.SelectedIndex == (int)OPERATORS.MINORE)
                                        {
                                            if ((int)gdr.value < tmpInt) this.filteredIDS.Add(id);
                                        }
                                    }
                                    if (gdr.Type == typeof(double) && double.TryParse((string)val1, out tmpdbl))
                                    {
                                        if (this.cb_operatore.SelectedIndex == (int)OPERATORS.MAGGIORE)
                                        {
                                            if ((double)gdr.value > tmpdbl) this.filteredIDS.Add(id);
                                        }
                                        else if (this.cb_operatore.SelectedIndex == (int)OPERATORS.MINORE)
                                        {
                                            if ((double)gdr.value < tmpdbl) this.filteredIDS.Add(id);
                                        }
                                    }
                                    break;
                                }
                            // Both bounds are exclusive. Example: min 2 and max 5 on values 2, 3,
                            // 5 keeps only 3. A min above the max matches nothing.
                            case (int)OPERATORS.COMPRESO:
                                {
                                    int val_int1 = 0, val_int2 = 0;
                                    double val_dbl1 = 0, val_dbl2 = 0;
                                    if (gdr.Type == typeof(int) && int.TryParse((string)val1, out val_int1) && int.TryParse((string)val2, out val_int2))
                                    {
                                        int value = (int)gdr.value;
                                        if (value > val_int1 && value < val_int2)
                                            this.filteredIDS.Add(id);
                                    }
                                    if (gdr.Type == typeof(double) && double.TryParse((string)val1, out val_dbl1) && double.TryParse((string)val2, out val_dbl2))
                                    {
                                        double value = (double)gdr.value;
                                        if (value > val_dbl1 && value < val_dbl2)
                                            this.filteredIDS.Add(id);
                                    }
                                    break;
                                }
                        }
                        
                    }
            }
        }

        /// <summary>
        /// cb_layers is editable, so the name may be typed in. A name not in the loaded list is
        /// created as a new layer before the entities are moved.
        /// </summary>
        private void ApplicaLayer()
        {
            _SetActiveMainWindow();
            _EnableMainWindow(true);
            _SetFocusMainWindow();

            string layer = this.cb_layers.Text;

            if (this.layers.Where(t => t == layer).Count() == 0)
            {
                ILayerIDMgd lid;
                CADDatoArrayMgd retarr= new CADDatoArrayMgd();
                CADFactory.GetTableUtils().AddLayer(out lid, layer, retarr, null);
            }
            foreach (IEntityIDMgd id in this.filteredIDS)
            {
                CADDatoArrayMgd lr = new CADDatoArrayMgd();
                // The layer is set by writing the layer name property onto each entity.
                lr.Add((int)Quatania.CADInterfaceMgd.IIdMgd.EType.EE_ENT_Layer, layer);
                id.SetDato(lr);
            }

            // The host window is disabled again after the edits; the display is refreshed last.
            this._EnableMainWindow(false);
            // update dispay
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        /// <summary>
        /// Writes the R, G and B components of curColor to each filtered entity. curColor starts as
        /// white and changes only through the colour dialog.
        /// </summary>
        private void ApplicaColore()
        {
            _SetActiveMainWindow();
            _EnableMainWindow(true);
            _SetFocusMainWindow();
            foreach (IEntityIDMgd id in this.filteredIDS)
            {
                CADDatoArrayMgd retArr= new CADDatoArrayMgd();
                retArr.Add((int)Quatania.CADInterfaceMgd.IIdMgd.EType.EE_ENT_Colore_R, (int)this.curColor.R);
                retArr.Add((int)Quatania.CADInterfaceMgd.IIdMgd.EType.EE_ENT_Colore_G, (int)this.curColor.G);
                retArr.Add((int)Quatania.CADInterfaceMgd.IIdMgd.EType.EE_ENT_Colore_B, (int)this.curColor.B);

                id.SetDato(retArr);
            }
            this._EnableMainWindow(false);
            // update dispay
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        private void ApplicaCancella()
        {

            _SetActiveMainWindow();
            _EnableMainWindow(true);
            _SetFocusMainWindow();

            foreach (IEntityIDMgd id in this.filteredIDS)
            {
                CADFactory.GetEntityUtils().EraseEntity(id);
            }
            // The erased entities are no longer there to act on.
            this.filteredIDS.Clear();

            this._EnableMainWindow(false);
            // update dispay
            CADFactory.GetGeneralUtils().UpdateDisplay();
        }

        /// <summary>
        /// Passes the flag to EnableWindow for the stored host handle.
        /// </summary>
        private void _EnableMainWindow(bool enable)
        {
            EnableWindow(this._CADWindowHandle, enable);
        }

        private void _SetActiveMainWindow()
        {
            SetActiveWindow(this._CADWindowHandle);

        }

        private void _SetFocusMainWindow()
        {
            SetFocus(this._CADWindowHandle);
        }

        /// <summary>
        /// Opens the compiled help file under the project manager's CD path, at the topic name
        /// passed through the translator.
        /// </summary>
        private void FormFilterDT_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string HelpFile = CDProjectManager.Utils().GetCDPath() + "help\\cdhelp.chm";
            System.Windows.Forms.Help.ShowHelp(this, HelpFile, this.diz.TrMsg("Comando_Filtra_entit_da_tabella_dati_cdfilterdt_.htm"));
        }
    }
}
