/*
 * Lets the user pick one generic data table and export it, either to an Excel workbook or through
 * a Word template to a folder of documents. On Load the tables under the GenericDataTables folder
 * are read into gdt_list and bound to the combo box, and any load failure sets isToClose so that
 * Shown closes the form. The two check boxes work as a mutually exclusive pair that picks the
 * mode, and the mode also decides what b_file asks for. The export itself runs inside FormClosing
 * after Esporta is pressed and the path and template checks pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Quatania.CDTranslatorMgd;
using DotSpatial.Data;
using DotSpatial.Topology;

using Quatania.ProjectManager;

namespace melmero
{
    public partial class FormExportDT : Form
    {
        private IDizionarioMgd diz;
        private string pathcd = "";
        private string folderDT = "";
        /// <summary>
        /// Table chosen at export time; it is only set and used inside FormClosing.
        /// </summary>
        private GdtShapeIO.GenericDataTable gdt;
        /// <summary>
        /// Set by Load when no table can be used, read by Shown.
        /// </summary>
        private bool isToClose = false;
        private List<GdtShapeIO.GenericDataTable> gdt_list = new List<GdtShapeIO.GenericDataTable>();

        /// <summary>
        /// Taken from the first line of language.set; only "ITA" selects the Italian template help
        /// text, and any other value selects the English one.
        /// </summary>
        private string lang = "ITA";

        public FormExportDT(IDizionarioMgd _diz, string _pathcd)
        {
            InitializeComponent();

            diz = _diz;
            pathcd = _pathcd;

            // Setting ck_xls to true raises ck_xls_CheckedChanged, which forces ck_docx off; the
            // next line then disables the template controls that apply only to Word mode.
            ck_xls.Checked = true; ck_docx.Checked = false;
            b_loadDOCX.Enabled = false; l_pathDOCXmodel.Enabled = false;

            //localization
            Text = diz.TrMsg(Text);
            // Each caption, like the title above, is used as its own lookup key in the dictionary.
            label1.Text = diz.TrMsg(label1.Text);
            label2.Text = diz.TrMsg(label2.Text);
            l_pathDOCXmodel.Text = diz.TrMsg(l_pathDOCXmodel.Text);
            ck_docx.Text = diz.TrMsg(ck_docx.Text);
            ck_xls.Text = diz.TrMsg(ck_xls.Text);
            b_Cancel.Text = diz.TrMsg(b_Cancel.Text);
            b_Export.Text = diz.TrMsg(b_Export.Text);
            b_loadDOCX.Text = diz.TrMsg(b_loadDOCX.Text);

            // pathcd is joined directly to the file name, so it has to end with a path separator.
            StreamReader sr = new StreamReader(pathcd + "language.set");
            if (sr != null)
            {
                lang = sr.ReadLine();
                sr.Close();
            }
        }


        /// <summary>
        /// Each handler sets the other box to the opposite value, and the echo from that change
        /// assigns a value the box already has, so no further event fires. Example: unchecking
        /// Excel checks Word, whose handler sets Excel to false again and enables the template
        /// button and label.
        /// </summary>
        private void ck_xls_CheckedChanged(object sender, EventArgs e)
        {
            ck_docx.Checked = !ck_xls.Checked;
            b_loadDOCX.Enabled = ck_docx.Checked; l_pathDOCXmodel.Enabled = ck_docx.Checked;
        }

        private void ck_docx_CheckedChanged(object sender, EventArgs e)
        {
            ck_xls.Checked = !ck_docx.Checked;
            b_loadDOCX.Enabled = ck_docx.Checked; l_pathDOCXmodel.Enabled = ck_docx.Checked;
        }

        /// <summary>
        /// Cancelling the picker puts the translated placeholder back, and FormClosing compares
        /// against that text to tell that no template is loaded.
        /// </summary>
        private void b_loadDOCX_Click(object sender, EventArgs e)
        {
            OpenFileDialog of_template = new OpenFileDialog();
            of_template.Title = diz.TrMsg("Scegli modello Word...");
            of_template.Filter = "Word file (*.docx)|*.docx";
            of_template.RestoreDirectory = true;

            if (of_template.ShowDialog() == DialogResult.OK)
            {
                l_pathDOCXmodel.Text = of_template.FileName;
                ToolTip tt_load = new ToolTip();
                tt_load.SetToolTip(l_pathDOCXmodel, of_template.FileName); 
            }
            else
            {
                l_pathDOCXmodel.Text = diz.TrMsg("Modello non caricato...");
            }
        }

        /// <summary>
        /// tb_file holds a workbook path in Excel mode and a destination folder in Word mode, and
        /// either value goes unchanged to the export call.
        /// </summary>
        private void b_file_Click(object sender, EventArgs e)
        {
            if (ck_xls.Checked)
            {
                SaveFileDialog of_xls = new SaveFileDialog();
                of_xls.Title = diz.TrMsg("Esporta tabella Excel");
                of_xls.Filter = "Excel file (*.xlsx)|*.xlsx|(*.xls)|*.xls";
                of_xls.FilterIndex = 0;
                of_xls.RestoreDirectory = true;

                if (of_xls.ShowDialog() == DialogResult.OK)
                {
                    tb_file.Text = of_xls.FileName;
                    ToolTip tt_export = new ToolTip();
                    tt_export.SetToolTip(tb_file, of_xls.FileName);
                }
            }
            else
            {
                FolderBrowserDialog fb_docx = new FolderBrowserDialog();
                fb_docx.ShowNewFolderButton = true;
                fb_docx.Description = diz.TrMsg("Cartella di esportazione schede...");
                if (fb_docx.ShowDialog() == DialogResult.OK)
                {
                    tb_file.Text = fb_docx.SelectedPath;
                    ToolTip tt_export = new ToolTip();
                    tt_export.SetToolTip(tb_file, fb_docx.SelectedPath);
                }

            }
        }
        

        /// <summary>
        /// Runs on every close; only an OK result from Esporta triggers validation and export, and
        /// setting e.Cancel keeps the dialog open so the input can be corrected.
        /// </summary>
        private void FormExportDT_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // An empty path, or Word mode with no template loaded, keeps the dialog open after
                // Export is pressed.
                if (tb_file.Text == "")
                {
                    MessageBox.Show(this, diz.TrMsg("Scegliere un percorso valido per l'esportazione!"), diz.TrMsg("Attenzione"));
                    e.Cancel = true;
                    return;
                }
                // The test matches the exact translated placeholder, so this string must stay
                // identical to the label's designer text and the one in b_loadDOCX_Click.
                if (ck_docx.Checked && l_pathDOCXmodel.Text == diz.TrMsg("Modello non caricato..."))
                {
                    MessageBox.Show(this, diz.TrMsg("Caricare un modello Word per l'esportazione!"), diz.TrMsg("Attenzione"));
                    e.Cancel = true;
                    return;
                }
                // The combo is bound to gdt_list, so its selected index addresses the same list.
                gdt = gdt_list[cb_tabelle.SelectedIndex];
                int ret_export = 0;

                // Excel mode passes only the target file; Word mode passes the template path taken
                // from the label plus the destination folder.
                if (ck_xls.Checked)
                {
                    ret_export = gdt.ExportTablesXLS(tb_file.Text,diz);
                }
                else
                {
                    ret_export = gdt.ExportTablesDOCX(l_pathDOCXmodel.Text, tb_file.Text, diz);
                }

                // A zero result means failure; in both branches e.Cancel stays unset, so the
                // dialog still closes after the message.
                if (ret_export == 0)
                {
                    MessageBox.Show(null, diz.TrMsg("Problemi durante l'esportazione!"), diz.TrMsg("Attenzione"));
                    return;
                }
                else
                    MessageBox.Show(null, diz.TrMsg("Esportazione terminata con successo!"), diz.TrMsg("CIVIL Design"));
            }
        }


        private void FormExportDT_Load(object sender, EventArgs e)
        {
            folderDT = pathcd + "\\GenericDataTables";

            // Close is not called here: the flag makes Shown close the form once it is displayed,
            // after the loader has already shown its message.
            if (LoadGenericDataTables() == 0)
            {
                isToClose = true;
                return;
            } 
        }

        private void FormExportDT_Shown(object sender, EventArgs e)
        {
            if (isToClose)
                Close();
        }

        /// <summary>
        /// Returns 1 on success and 0 after a message for each failure code from
        /// LoadGenericDataTable: -1 for duplicate table files, -2 for no tables, 0 for a load
        /// problem; any other value counts as success. Both collections are cleared first so a
        /// repeated call does not append.
        /// </summary>
        private int LoadGenericDataTables()
        {
            gdt_list.Clear();
            cb_tabelle.Items.Clear();            

            int ret_read = GdtShapeIO.GenericDataTable.LoadGenericDataTable(ref gdt_list, folderDT);
            if (ret_read == -1)
            {
                MessageBox.Show(null, diz.TrMsg("File delle tabelle duplicati!"), diz.TrMsg("CIVIL Design"));
                
                return 0;
            }
            else if (ret_read == -2)
            {
                MessageBox.Show(null, diz.TrMsg("Nessuna tabella definita. Creare prima una tabella."), diz.TrMsg("CIVIL Design"));
                return 0;
            }
            else if (ret_read == 0)
            {
                MessageBox.Show(null, diz.TrMsg("Problemi nel caricamento delle tabelle."), diz.TrMsg("CIVIL Design"));
                return 0;
            }
            
            // The combo shows each table's Name property, and its indices stay aligned with
            // gdt_list.
            cb_tabelle.DataSource = gdt_list;
            cb_tabelle.DisplayMember = "Name";
            return 1;
        }

        private void b_info_modello_Click(object sender, EventArgs e)
        {
            string msg = "";
            // This text is chosen by lang rather than translated through the dictionary; it tells
            // users to put each field name between <# and #> in the template.
            if (lang == "ITA")
            {
                msg += "Ai fini della ricerca/sostituzione dei dati, il modello di word deve contenere il campo della tabella tra i caratteri <# e #>.\n\n";
                msg += "Esempio:\n\n bla...bla...bla <#NOME_CAMPO_1#> bla...bla...bla";
            }
            else
            {
                msg += "Since to find/replace data, word template must contain the generic table field within chars <# and #>.\n\n";
                msg += "Exsample:\n\n bla...bla...bla <#FIELD_NAME#> bla...bla...bla";
            }
            MessageBox.Show(null, msg, diz.TrMsg("Convenzione del modello"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void b_help_Click(object sender, EventArgs e)
        {
            // The help file is located under the program path returned by the project manager, and
            // the topic name is translated like any other string before being passed.
            string pathHelp = CDProjectManager.Utils().GetCDPath() + @"help\cdhelp.chm";
            Help.ShowHelp(this, pathHelp, diz.TrMsg("Comando_Esporta_tabella_dati_cdexportdt_.htm"));
        }

    }
}
