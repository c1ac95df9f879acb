/*
 * Shows a grid where the user views and edits the field values of a generic data table attached to
 * one or more CAD entities. The constructor stores the translation dictionary, project path, table
 * and single-element flag. Load reads every table definition from the project's GenericDataTables
 * folder and picks either the entity's own table or the last one used, then fills the grid.
 * Value-column edits are checked by type and written back into gdt's rows; values can also be
 * pasted from the clipboard or copied from another selected entity. OK is refused while the yellow
 * tag field is empty, and any failure during Load makes Shown close the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using GdtShapeIO;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.ProjectManager;
using System.Runtime.InteropServices;

namespace melmero
{
    public partial class FormSetDT : Form
    {
        /// <summary>
        /// Dictionary whose TrMsg translates every caption and message shown by the form.
        /// </summary>
        IDizionarioMgd diz;
        string pathcd = "";
        string folderDT = "";
        /// <summary>
        /// Table being edited, supplied by the caller; its Rows and Name are replaced by a loaded
        /// definition when the entity has no table yet or the combo selection changes.
        /// </summary>
        GenericDataTable gdt;
        /// <summary>
        /// All definitions loaded from folderDT; it is the combo's data source, so a combo index is
        /// also an index into this list.
        /// </summary>
        List<GenericDataTable> gdt_list = new List<GenericDataTable>();
        /// <summary>
        /// Set by CellBeginEdit to the value before the edit, so CellEndEdit can put it back after
        /// a failed validation.
        /// </summary>
        object cellVal = null;
        /// <summary>
        /// Written by CellValidating and read, then reset to true, by CellEndEdit.
        /// </summary>
        bool validCellVal = true;
        /// <summary>
        /// Stays true until Load has filled the grid, so SelectedIndex changes made during Load do
        /// not run cb_tabelle_SelectedIndexChanged.
        /// </summary>
        bool loading = true;
        /// <summary>
        /// Static, so it outlives this instance: it keeps the combo index from the last OK close
        /// and becomes the default table for an entity without one.
        /// </summary>
        static int lastTableIndex = 0;
        /// <summary>
        /// Set by Load when the form cannot be used; FormSetDT_Shown then closes it.
        /// </summary>
        bool isToClose = false;
        /// <summary>
        /// Main window handle of the current process, captured in Load and used by the three window
        /// helpers near the end.
        /// </summary>
        IntPtr _CADWindowHandle;
        Boolean isSingleElement = true;

        /// <summary>
        /// Win32 calls used by importaDaEntita_Click to hand input over to the main window while an
        /// entity is picked.
        /// </summary>
        [DllImport("user32")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);
        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);
        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// InitializeComponent must run before translation, because each caption is read from the
        /// designer text and replaced by diz.TrMsg of that text.
        /// </summary>
        public FormSetDT(IDizionarioMgd _diz, string _pathcd, GenericDataTable _gdt, Boolean _isSingleElement)
        {
            InitializeComponent();
            diz = _diz;
            pathcd = _pathcd;
            gdt = _gdt;
            isSingleElement = _isSingleElement;
            
            // Traduzione
            Text = diz.TrMsg(Text);
            l_tabella.Text = diz.TrMsg(l_tabella.Text);
            b_annulla.Text = diz.TrMsg(b_annulla.Text);
            b_delTable.Text = diz.TrMsg(b_delTable.Text);
            toolStripMenuItem1.Text = diz.TrMsg(toolStripMenuItem1.Text);
            importaDaClipboard.Text = diz.TrMsg(importaDaClipboard.Text);
            daUnaltraEntitàToolStripMenuItem.Text = diz.TrMsg(daUnaltraEntitàToolStripMenuItem.Text);
            ck_progressivo.Text = diz.TrMsg(ck_progressivo.Text);
            dgv.Columns[0].HeaderText = diz.TrMsg(dgv.Columns[0].HeaderText);
            dgv.Columns[1].HeaderText = diz.TrMsg(dgv.Columns[1].HeaderText);
            dgv.Columns[2].HeaderText = diz.TrMsg(dgv.Columns[2].HeaderText);
        }

        /// <summary>
        /// The checkbox is visible only when several elements are edited (see Load); in the
        /// single-element case it is hidden.
        /// </summary>
        public bool GetIsProgressivo()
        {
            return ck_progressivo.Checked;
        }

        /// <summary>
        /// Three outcomes: close on error, edit the entity's existing table with the table choice
        /// locked, or start from the remembered or first definition.
        /// </summary>
        private void FormSetDT_Load(object sender, EventArgs e)
        {
            _CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;

            // A table that has rows but no name cannot be matched to a definition, so the form
            // closes.
            if (gdt.Name == "" && gdt.Rows.Count > 0)
            {
                MessageBox.Show(diz.TrMsg("Nessuna tabella dati di CIVIL Design associata ai dati dell'elemento.\nAssociare prima una tabella."), diz.TrMsg("CIVIL Design"));
                isToClose = true;
                return;
            }

            // assegnazione tabella in corso
            folderDT = pathcd + "\\GenericDataTables";
            // LoadGenericDataTables has already shown a message when it returns 0.
            if(LoadGenericDataTables() == 0)
            {
                isToClose = true;
                return;
            }

            // The entity already carries a table: it must exist among the loaded definitions by
            // exact name.
            if (gdt.Rows.Count > 0) // oggetto che ha una tabella
            {
                int tableIndex = cb_tabelle.FindStringExact(gdt.Name);
                if (tableIndex < 0)
                {
                    MessageBox.Show(gdt.Name + diz.TrMsg(": tabella dati non trovata!\nUsare il comando \"Associa tabella dati\" per ricreare la tabella"), diz.TrMsg("CIVIL Design"));
                    isToClose = true;
                    return;
                }
                // Tag flags stored on the entity are cleared and the flag is copied by row name
                // from the current definition, so the yellow field follows the definition.
                foreach (GenericDataRow rg in gdt.Rows)
                    rg.IsTagField = false;
                GenericDataRow tmp_row = gdt_list[tableIndex].Rows.Where(t => t.IsTagField == true).FirstOrDefault();
                if(tmp_row != null)
                    gdt.Rows.Where(t => t.Name == tmp_row.Name).FirstOrDefault().IsTagField = true;
                cb_tabelle.SelectedIndex = tableIndex;
                // Disabling the combo keeps the user from switching an entity's existing table.
                cb_tabelle.Enabled = false;
                cb_tabelle.Visible = true;
                l_tabella.Visible = true;
                b_delTable.Visible = true;
                b_delTable.Text = diz.TrMsg("Elimina dati entità...");
                Text = diz.TrMsg("Modifica dati entità");
            }
            else
            { // oggetto senza tabella
                // Example: lastTableIndex 3 with only 2 definitions loaded falls back to index 0.
                if (lastTableIndex < cb_tabelle.Items.Count)
                    cb_tabelle.SelectedIndex = lastTableIndex;
                else
                    cb_tabelle.SelectedIndex = 0;
                // The entity gets the selected definition's rows and name, so edits go into those
                // rows.
                gdt.Rows = gdt_list[cb_tabelle.SelectedIndex].Rows;
                gdt.Name = cb_tabelle.Text;
                b_delTable.Visible = false;
            }

            // loading is cleared only after the grid is filled, so later combo changes reload the
            // grid.
            LoadDataGrid();
            loading = false;

            if (isSingleElement)
            {
                ck_progressivo.Visible = false;
            }
            else
            {
                ck_progressivo.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds one grid row per table row, in order, so grid row i stays paired with
        /// gdt.Rows[i]; CellValidating, CellEndEdit and both imports rely on this. A null or empty
        /// table leaves the grid untouched.
        /// </summary>
        void LoadDataGrid()
        {
            if (gdt == null)
                return;

            if (gdt.Rows.Count == 0)
                return;

            dgv.Rows.Clear();
            dgv.RowCount = gdt.Rows.Count;

            dgv.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;
            dgv.Columns[1].DefaultCellStyle.BackColor = Color.LightGray;

            int rowNum = 0;
            foreach (GenericDataRow r in gdt.Rows)
            {
                dgv[0, rowNum].Value = r.Name;
                dgv[1, rowNum].Value = r.Type.Name;
                dgv[2, rowNum].Value = r.value;

                // An int value of -9999 or a double value of -9999.0 is shown as an empty cell;
                // other values are shown as stored.
                if(r.value != null)
                {
                    if (r.Type == typeof(int))
                    {
                        if ((int)r.value == -9999)
                            dgv[2, rowNum].Value = "";
                    }
                    else if (r.Type == typeof(double))
                    {
                        if ((double)r.value == -9999d)
                            dgv[2, rowNum].Value = "";
                    }
                }

                // FormClosing finds the tag field by this yellow background, so the colour must
                // stay unique to it.
                if (r.IsTagField)
                    dgv[2, rowNum].Style.BackColor = Color.Yellow;
                rowNum++;
            }
        }

        /// <summary>
        /// Only an OK close is checked; any other close goes through without looking at the grid.
        /// </summary>
        private void FormSetDT_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                for (int i = 0; i < dgv.RowCount; ++i)
                {
                    // A yellow background marks the tag field (see LoadDataGrid). OK is refused
                    // while that cell shows no value (a stored -9999 is shown empty).
                    if (dgv[2, i].Style.BackColor == Color.Yellow && Convert.ToString(dgv[2, i].Value) == "")
                    {
                        MessageBox.Show(this, diz.TrMsg("Inserire un valore per il campo etichetta giallo!"), "CIVIL Design");
                        e.Cancel = true;
                        return;
                    }   
                }
                // The table index is remembered only when OK is accepted.
                lastTableIndex = cb_tabelle.SelectedIndex;
            }
        }

        /// <summary>
        /// Returns 1 when definitions are loaded and bound to the combo, or 0 after showing why
        /// not. The loader's results map as -1 for duplicate table files, -2 for no tables and 0
        /// for a load problem; any other result counts as success.
        /// </summary>
        int LoadGenericDataTables()
        {
            // Both lists are emptied first so a reload does not add entries twice.
            gdt_list.Clear();
            cb_tabelle.Items.Clear();
            int result = GenericDataTable.LoadGenericDataTable(ref gdt_list, folderDT);
            if (result == -1)
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("File delle tabelle duplicati!"), diz.TrMsg("CIVIL Design"));
                return 0;
            }
            else if (result == -2)
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Nessuna tabella definita. Creare prima una tabella o usare il comando \"Associa tabella dati\" per ricostruirla."), diz.TrMsg("CIVIL Design"));
                return 0;
            }
            else if (result == 0)
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Problemi nel caricamento delle tabelle."), diz.TrMsg("CIVIL Design"));
                return 0;
            }
            cb_tabelle.ComboBox.BindingContext = BindingContext; // Mono binds a ToolStrip-hosted combo only with a context
            cb_tabelle.ComboBox.DataSource = gdt_list;
            cb_tabelle.ComboBox.DisplayMember = "Name";
            return 1;
        }

        /// <summary>
        /// For one element two questions are asked: confirm deletion, then whether
        /// DeleteEntDataTable extends it to every entity with the same table (true) or only the
        /// current one (false). For a selection one confirmation suffices and true is passed.
        /// DialogResult is not set to OK before Close, so the tag-field check does not stop it.
        /// </summary>
        private void b_delTable_Click(object sender, EventArgs e)
        {

            if (isSingleElement)
            {
                DialogResult confirm = new DialogResult();

                confirm = System.Windows.Forms.MessageBox.Show(diz.TrMsg("Eliminazione tabella dati dall'oggetto corrente.\nSi vuole procedere?"),
                diz.TrMsg("CIVIL Design"), System.Windows.Forms.MessageBoxButtons.YesNo);

                if (confirm == System.Windows.Forms.DialogResult.Yes)
                {
                    if (MessageBox.Show(diz.TrMsg("Estendere l'eliminazione a tutte le entità con la stessa tabella dati?"), diz.TrMsg("CIVIL Design"),
                                MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {

                        gdt.DeleteEntDataTable(true, diz);

                    }
                    else
                    {
                        gdt.DeleteEntDataTable(false, diz);

                    }

                    this.Close();

                }

            }
            else
            {
                if (System.Windows.Forms.MessageBox.Show(diz.TrMsg("Eliminazione tabella dati dagli oggetti selezionati.\nSi vuole procedere?"),
                        diz.TrMsg("CIVIL Design"), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    gdt.DeleteEntDataTable(true, diz);
                    this.Close();
                }
                
            }
        }

        /// <summary>
        /// Name and Type cells stay unselected, so only value cells appear selected.
        /// </summary>
        private void dgv_SelectionChanged(object sender, EventArgs e)
        {
            if (dgv.CurrentCell == null)
                return;
            if (dgv.CurrentCell.ColumnIndex == 0 || dgv.CurrentCell.ColumnIndex == 1)
                dgv.CurrentCell.Selected = false; // can't select  cells in column Name and Type
        }

        /// <summary>
        /// Checks only the value column and never cancels the edit; it records the outcome in
        /// validCellVal and the cell's ErrorText, and CellEndEdit restores the old value when the
        /// check failed. Examples for an int row: 11 characters fail the length limit, "12a" fails
        /// parsing, "42" passes. Doubles allow 20 characters, other types 255.
        /// </summary>
        private void dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 2)
                return;

            string tmp = e.FormattedValue.ToString();
            // Empty text is accepted without any type check.
            if (tmp == "") // empty value, skip checks;
                return;

            Type type = gdt.Rows[e.RowIndex].Type;
            if (type == typeof(int))
            {
                int val = 0;
                if(tmp.Length > 10)
                {
                    dgv[e.ColumnIndex, e.RowIndex].ErrorText = diz.TrMsg("Inserire un numero intero di massimo 10 cifre!");
                    validCellVal = false;
                    return;
                }
                else
                if (!int.TryParse(tmp, out val))
                {
                    dgv[e.ColumnIndex, e.RowIndex].ErrorText = diz.TrMsg("Inserire un numero intero di massimo 10 cifre!");
                    validCellVal = false;
                    return;
                }
                else
                {
                    dgv[e.ColumnIndex, e.RowIndex].ErrorText = null;
                    validCellVal = true;
                }
                    
            }
            else if (type == typeof(double))
            {
                double val = 0;
                if (tmp.Length > 20)
                {
                    dgv[e.ColumnIndex, e.RowIndex].ErrorText = diz.TrMsg("Inserire un numero reale di massimo 20 cifre!");
                    validCellVal = false;
                    return;
                }
                else
                if (!double.TryParse(tmp, out val))
                {
                    dgv[e.ColumnIndex, e.RowIndex].ErrorText = diz.TrMsg("Inserire un numero reale di massimo 20 cifre!");
                    validCellVal = false;
                    return;
                }
                else
                {
                    dgv[e.ColumnIndex, e.RowIndex].ErrorText = null;
                    validCellVal = true;
                }
            }
            else
            {
                if (tmp.Length > 255)
                {
                    dgv[e.ColumnIndex, e.RowIndex].ErrorText = diz.TrMsg("Inserire una stringa di massimo 255 caratteri!");
                    validCellVal = false;
                    return;
                }
                else
                {
                    dgv[e.ColumnIndex, e.RowIndex].ErrorText = null;
                    validCellVal = true;
                }
            }

        }

        private void dgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            cellVal = dgv[e.ColumnIndex, e.RowIndex].Value;
        }

        /// <summary>
        /// The flag is reset here so the next edit starts out valid.
        /// </summary>
        private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!validCellVal)
            {
                dgv[e.ColumnIndex, e.RowIndex].Value = cellVal;
            }
            validCellVal = true;

            // update generic data table
            gdt.Rows[e.RowIndex].value = dgv[e.ColumnIndex, e.RowIndex].Value;
        }

        /// <summary>
        /// The combo is disabled when the entity has a table, so this only switches tables for
        /// entities without one, replacing their rows and name and reloading the grid.
        /// </summary>
        private void cb_tabelle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            int index = cb_tabelle.SelectedIndex;
            gdt.Rows = gdt_list[index].Rows;
            gdt.Name = gdt_list[index].Name;

            LoadDataGrid();
        }

        /// <summary>
        /// Load cannot close the form itself, so it sets isToClose and the form closes once shown.
        /// </summary>
        private void FormSetDT_Shown(object sender, EventArgs e)
        {
            if(isToClose)
                Close();
        }

        /// <summary>
        /// Splitting on both CRLF and tab turns a pasted column or row of cells into one value per
        /// cell, assigned to rows in order. Example: "1\t2.5\r\nabc" gives "1", "2.5", "abc". Extra
        /// values are ignored and fewer than the row count aborts. Int and double rows must parse,
        /// other types are not checked, and any failure aborts before anything is written. Values
        /// are stored as strings.
        /// </summary>
        private void importaDaClipboard_Click(object sender, EventArgs e)
        {
            string clipboardTxT = Clipboard.GetText();

            string[] rowSeparators = new string[]{ "\r\n", "\t" }; // on text coming from Excel "\r\n" is used as separator
            string[] valuesList = clipboardTxT.Split(rowSeparators, StringSplitOptions.None);
            
            if (valuesList.Length < gdt.Rows.Count)
            {
                MessageBox.Show(diz.TrMsg("Il numero di elementi negli appunti è minore dalla dimensione della tabella!"), diz.TrMsg("CIVIL Design"));
                return;
            }

            int err = 0;
            for (int i = 0; i < gdt.Rows.Count; ++i)
            {
                // Line breaks left inside a value are removed before parsing.
                valuesList[i] = valuesList[i].Replace("\r\n", "");
                valuesList[i] = valuesList[i].Replace("\n", "");
                if (gdt.Rows[i].Type == typeof(int))
                {
                    int n = 0;
                    if (!int.TryParse(valuesList[i], out n))
                        err++;
                }
                else if (gdt.Rows[i].Type == typeof(double))
                {
                    double n = 0;
                    if (!double.TryParse(valuesList[i], out n))
                        err++;
                        
                }
            }
            if(err > 0)
            {
                MessageBox.Show(diz.TrMsg("Tipi di dato non compatibili con la tabella corrente!"), diz.TrMsg("CIVIL Design"));
                return;
            }

            for (int i = 0; i < dgv.RowCount; ++i)
            {
                dgv[2, i].Value = valuesList[i];
                gdt.Rows[i].value = valuesList[i];
            }
        }

        /// <summary>
        /// The main window is enabled, activated and focused and this form hidden so the user can
        /// pick an entity there; afterwards the form reappears and the main window is disabled
        /// again.
        /// </summary>
        private void importaDaEntita_Click(object sender, EventArgs e)
        {
            IEntityUtilsMgd UT;
            IEntityIDMgd oggetto;
            Point3DMgd _pt;
            UT = CADFactory.GetEntityUtils();
            _pt = null;
            _EnableMainWindow(true);
            _SetActiveMainWindow();
            this.Visible = false;
            _SetFocusMainWindow();
            UT.SelEntity(diz.TrMsg("Selezionare un entità...\n"), out oggetto, out _pt);
            this.Visible = true;
            _EnableMainWindow(false);

            // The picked entity needs both extended-data sets. Its table is compatible only with
            // the same name, the same row count and the same type at every index; each mismatch
            // adds to err, and any error aborts before values are copied index by index into gdt
            // and the grid.
            if (oggetto.IsValid())
            {
                // Determino Etichetta sellata
                CADDatoArrayMgd dato = new CADDatoArrayMgd();
                CADDatoArrayMgd datotable = new CADDatoArrayMgd();
                oggetto.GetXData(ShapeIO.DATA_TABLE_Name, datotable);
                oggetto.GetXData(ShapeIO.SHP_Application_Name, dato);

                if (datotable.GetCount() > 0 && dato.GetCount() > 0)
                {
                    GenericDataTable tmp_gdt = new GenericDataTable(oggetto, diz);
                    int err = 0;
                    if (tmp_gdt != null)
                    {
                        if (tmp_gdt.Name != gdt.Name)
                            err++;
                        if (tmp_gdt.Rows.Count != gdt.Rows.Count)
                            err++;
                        else
                        {
                            for (int i = 0; i < gdt.Rows.Count; ++i)
                            {
                                if (gdt.Rows[i].Type != tmp_gdt.Rows[i].Type)
                                {
                                    err++;
                                    continue;
                                }
                            }
                        }

                        if (err > 0)
                        {
                            MessageBox.Show(diz.TrMsg("L'entità non contiene dati compatibili con la tabella corrente!"), diz.TrMsg("CIVIL Design"));
                            return;
                        }
                        // The values are copied and the grid refreshed only when no incompatibility was found.
                        for (int i = 0; i < gdt.Rows.Count; ++i)
                        {
                            gdt.Rows[i].value = tmp_gdt.Rows[i].value;
                            dgv[2, i].Value = gdt.Rows[i].value;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(diz.TrMsg("L'entità non contiene dati compatibili con la tabella corrente!"), diz.TrMsg("CIVIL Design"));
                    return;
                }
                
            }
        }
        private void _EnableMainWindow(bool enable)
        {
            EnableWindow(_CADWindowHandle, enable);
        }
        private void _SetActiveMainWindow()
        {
            SetActiveWindow(_CADWindowHandle);
        }
        private void _SetFocusMainWindow()
        {
            SetFocus(_CADWindowHandle);
        }

        private void FormSetDT_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The page name also goes through TrMsg before the help file is opened.
            string path = CDProjectManager.Utils().GetCDPath() + "help\\cdhelp.chm";
            string page = "Comando_Assegna_Modifica_dati_entit_cdsetdt_.htm";
            Help.ShowHelp(this, path, diz.TrMsg(page));
        }
    }
}
