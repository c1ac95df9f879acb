/*
 * Lets the user pick an existing generic data table or start a new one, edit its list of fields,
 * and save the table as an XML file when the dialog closes with OK. On load the form makes sure a
 * GenericDataTables folder exists under the given path, reads the tables there into gdt_list, and
 * appends a placeholder entry that the combo box shows last; choosing that entry starts a new
 * table. The list view is the working copy: each row holds a field name and a type name, and its
 * Tag (1 or 0) together with a yellow or white background marks the label field. The add/edit,
 * move-up, move-down and delete handlers change only that view, and SaveDT turns it into a
 * GenericDataTable when the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Quatania.CDTranslatorMgd;
using System.Xml.Serialization;
using Quatania.ProjectManager;
using GdtShapeIO;

namespace melmero
{
    public partial class FormGestDT : Form
    {
        #region variabili

        /// <summary>
        /// The member order must match the order in which FormGestDT_Load adds cb_tipo's items,
        /// because the handlers compare cb_tipo.SelectedIndex with these values cast to int: Testo
        /// 0, Numero intero 1, Numero decimale 2.
        /// </summary>
        public enum TIPO_CAMPO
        {
            STRIGA,
            INTERO,
            REALE
        }
       
        //diz
        IDizionarioMgd diz;

        /// <summary>
        /// Base folder passed to the constructor; FormGestDT_Load derives the table folder from it.
        /// </summary>
        private string pathcd = "";
        /// <summary>
        /// Set on load to pathcd plus "\GenericDataTables", so "C:\proj" gives
        /// "C:\proj\GenericDataTables"; SaveDT writes each table file here.
        /// </summary>
        private string folderDT = "";
        /// <summary>
        /// While true, b_add_Click appends a new row. edit_field clears it for one call so the same
        /// code updates the selected row instead, and b_add_Click sets it back to true when it
        /// finishes or when the name is empty.
        /// </summary>
        private bool add = true;

        /// <summary>
        /// Set when loading the tables fails; FormGestDT_Shown then closes the dialog.
        /// </summary>
        private bool isToClose;

        /// <summary>
        /// Holds the loaded tables followed by the placeholder entry. It is the combo box's data
        /// source, so an index in cb_tabelle is also an index here.
        /// </summary>
        private List<GdtShapeIO.GenericDataTable> gdt_list = new List<GdtShapeIO.GenericDataTable>();

        #endregion

        #region costruttore

        public FormGestDT( IDizionarioMgd _diz, string _pathcd )
        {
            // Must run first, because the texts translated below are the ones the designer sets.
            InitializeComponent();

            diz = _diz;
            pathcd = _pathcd;

            // Each designer text is passed to diz.TrMsg, and the result replaces it.
            Text = diz.TrMsg(Text);

            gb_1.Text = diz.TrMsg(gb_1.Text);
            gb_2.Text = diz.TrMsg(gb_2.Text);

            l_nome_campo.Text = diz.TrMsg(l_nome_campo.Text);
            l_nome_tabella.Text = diz.TrMsg(l_nome_tabella.Text);
            l_tabella.Text = diz.TrMsg(l_tabella.Text);
            l_tipo_campo.Text = diz.TrMsg(l_tipo_campo.Text);

            b_add.Text = diz.TrMsg(b_add.Text);
            b_annulla.Text = diz.TrMsg(b_annulla.Text);
            ck_isTagField.Text = diz.TrMsg(ck_isTagField.Text);

            lv_campi.Columns[0].Text = diz.TrMsg(lv_campi.Columns[0].Text);
            lv_campi.Columns[1].Text = diz.TrMsg(lv_campi.Columns[1].Text);
        }

        #endregion

        #region eventi

        private void FormGestDT_Load( object sender, EventArgs e )
        {
            tb_nome_tabella.Enabled = false;
            l_nome_tabella.Enabled = false;

            cb_tipo.Items.Add("Testo");
            cb_tipo.Items.Add("Numero intero");
            cb_tipo.Items.Add("Numero decimale");
            // Index 0 makes Testo the default type for a new field.
            cb_tipo.SelectedIndex = 0;

            //path delle general data tables
            folderDT = pathcd + "\\GenericDataTables";
            // The folder must exist before the tables are read from it and before SaveDT writes
            // into it.
            if (!Directory.Exists(folderDT))
                Directory.CreateDirectory(folderDT);

            //carico le DT esistenti
            if (LoadGenericDataTables() == 0)
                isToClose = true;
        }

        /// <summary>
        /// The checks run only when the dialog closes with OK, which b_ok sets; any other close
        /// discards the edits. Each failed check sets e.Cancel, so the dialog stays open with the
        /// user's work intact.
        /// </summary>
        private void FormGestDT_FormClosing( object sender, FormClosingEventArgs e )
        {
            if( DialogResult == DialogResult.OK )
            {

                #region controllo se il nome è vuoto do errore
                // Only a new table (placeholder selected) needs a typed name; an existing table
                // keeps its loaded name, which SaveDT also uses as the file name.
                if( cb_tabelle.SelectedIndex == cb_tabelle.Items.Count - 1 && tb_nome_tabella.Text == "" )
                {
                    MessageBox.Show( null, diz.TrMsg( "Inserire un nome per la tabella!" ), diz.TrMsg( "CIVIL Design" ) );
                    e.Cancel = true;
                    return;
                }

                // SaveDT depends on this check, since it reads the first row to choose a default
                // label field.
                if( lv_campi.Items.Count == 0 )
                {
                    MessageBox.Show( null, diz.TrMsg( "Inserire almeno un campo per la tabella!" ), diz.TrMsg( "CIVIL Design" ) );
                    e.Cancel = true;
                    return;
                }
                #endregion

                // SaveDT shows any write error itself; the close is then cancelled.
                if( !SaveDT() )
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// The last entry is always the placeholder that LoadGenericDataTables appends, so checking
        /// against Items.Count - 1 tells a new table from an existing one.
        /// </summary>
        private void cb_tabelle_SelectedIndexChanged( object sender, EventArgs e )
        {
            //è l'ultimo elemento della combo: sarà il nuovo elemento
            if( cb_tabelle.SelectedIndex == cb_tabelle.Items.Count - 1)
            {
                // A new table starts with an editable empty name and no fields.
                tb_nome_tabella.Enabled = true;
                l_nome_tabella.Enabled = true;

                tb_nome_tabella.Text = "";
                lv_campi.Items.Clear();
            }
            else
            {
                tb_nome_tabella.Enabled = false;
                l_nome_tabella.Enabled = false;

                // The indexes match because gdt_list is the combo box's data source.
                GdtShapeIO.GenericDataTable dt = gdt_list[cb_tabelle.SelectedIndex];
                tb_nome_tabella.Text = dt.Name;

                lv_campi.Items.Clear();
                foreach( GdtShapeIO.GenericDataRow dr in dt.Rows )
                {
                    ListViewItem nuovo = new ListViewItem( dr.Name );
                    // Type.Name gives the short name, such as String, Int32 or Double, which is
                    // the text the other handlers and SaveDT compare against.
                    nuovo.SubItems.Add( dr.Type.Name );

                    //aggiungo i colori
                    //memorizzo anche in tag il valore del campo etichetta così visto che c'è in serializzazione 
                    //non lo devo memorizzare da un'altra parte o di nuovo in metadati
                    if( dr.IsTagField )
                    {
                        nuovo.BackColor = Color.Yellow;
                        nuovo.Tag = 1;
                        nuovo.Selected = true;
                    }
                    else
                    {
                        nuovo.BackColor = Color.White;
                        nuovo.Tag = 0;
                    }


                    lv_campi.Items.Add( nuovo );
                }
            }


        }

        /// <summary>
        /// Serves both the add button and edit_field. With add true it appends a row built from the
        /// editors; with add false it overwrites the selected row with them.
        /// </summary>
        private void b_add_Click( object sender, EventArgs e )
        {

            #region controllo se il nome è vuoto do errore
            if( tb_nome_campo.Text == "" )
            {
                MessageBox.Show( null, diz.TrMsg( "Inserire un nome per il campo!" ), diz.TrMsg( "CIVIL Design" ) );
                // Resets the mode so that an empty name in edit mode does not leave the next click
                // still editing.
                add = true;
                return;
            }
            #endregion

            #region controllo se il nome è uguale a un altro controllo se è stato immesso
            // The duplicate check runs only when adding and compares names through ToUpper, so
            // "Via" and "VIA" count as the same name.
            if( add )
            {
                foreach( ListViewItem l in lv_campi.Items )
                {
                    if( l.SubItems[0].Text.ToUpper() == tb_nome_campo.Text.ToUpper() )
                    {
                        MessageBox.Show( null, diz.TrMsg( "Nome del campo già esistente!" ), diz.TrMsg( "CIVIL Design" ) );
                        return;
                    }
                }
            }
            #endregion

            #region ora aggiungo
            ListViewItem item = null;

            if( add )
            {
                item = new ListViewItem( tb_nome_campo.Text );
                // controllo se è stringa
                if( cb_tipo.SelectedIndex == (int)TIPO_CAMPO.STRIGA )
                {
                    item.SubItems.Add( typeof( string ).Name );

                }// se è intero
                else if( cb_tipo.SelectedIndex == (int)TIPO_CAMPO.INTERO )
                {
                    item.SubItems.Add( typeof( int ).Name );

                }//altrimenti è  reale
                else
                {
                    item.SubItems.Add( typeof( double ).Name );
                }

                //aggiungo i colori
                //memorizzo anche in tag il valore del campo etichetta così visto che c'è in serializzazione 
                //non lo devo memorizzare da un'altra parte o di nuovo in metadati

                if( ck_isTagField.Checked )
                {

                    // Only one row may be the label field, so every row is cleared before the new
                    // one is marked.
                    foreach( ListViewItem i in lv_campi.Items )
                    {
                        i.BackColor = Color.White;
                        i.Tag = 0;
                    }
                    item.BackColor = Color.Yellow;
                    item.Tag = 1;
                }
                else
                {
                    item.BackColor = Color.White;
                    item.Tag = 0;

                }

                lv_campi.Items.Add( item );
            }
            else
            {
                // edit_field has already checked that a row is selected, and MultiSelect is off,
                // so this is the single selected row.
                item = lv_campi.SelectedItems[0];

                item.SubItems[0].Text = tb_nome_campo.Text;
                if( cb_tipo.SelectedIndex == (int)TIPO_CAMPO.STRIGA )
                {
                    item.SubItems[1].Text = typeof( string ).Name;
                }
                else if( cb_tipo.SelectedIndex == (int)TIPO_CAMPO.INTERO )
                {
                    item.SubItems[1].Text = typeof( int ).Name;
                }
                else
                {
                    item.SubItems[1].Text = typeof( double ).Name;
                }

                //aggiungo i colori
                //memorizzo anche in tag il valore del campo etichetta così visto che c'è in serializzazione 
                //non lo devo memorizzare da un'altra parte o di nuovo in metadati

                if( ck_isTagField.Checked )
                {

                    foreach( ListViewItem i in lv_campi.Items )
                    {
                        i.BackColor = Color.White;
                        i.Tag = 0;
                    }
                    item.BackColor = Color.Yellow;
                    item.Tag = 1;
                }
                else
                {
                    item.BackColor = Color.White;
                    item.Tag = 0;

                }


            }

            // Returns to add mode after an edit, so the next button click appends a row again.
            add = true;

            #endregion
        }

        /// <summary>
        /// Puts b_add_Click into edit mode for a single call; with nothing selected it returns
        /// before changing add.
        /// </summary>
        private void edit_field()
        {
            //prendo l'elemento
            if( lv_campi.SelectedItems.Count == 0 )
                return;

            add = false;
            b_add_Click( null, null );
        }

        private void eliminaToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // MultiSelect is off, so at most one row is selected.
            if( lv_campi.SelectedItems.Count != 0 )
                lv_campi.SelectedItems[0].Remove();
        }

        /// <summary>
        /// Copies the row whose selection changed into the field editors. The event fires on
        /// deselection as well as selection, so the editors show whichever row changed last.
        /// </summary>
        private void lv_campi_ItemSelectionChanged( object sender, ListViewItemSelectionChangedEventArgs e )
        {
            ListViewItem item = e.Item;

            tb_nome_campo.Text = item.Text;
            // Any type text other than String or Int32 falls through to the decimal entry.
            if( item.SubItems[1].Text == typeof( string ).Name )
            {
                cb_tipo.SelectedIndex = (int)TIPO_CAMPO.STRIGA;
            }
            else if( item.SubItems[1].Text == typeof( int ).Name )
            {
                cb_tipo.SelectedIndex = (int)TIPO_CAMPO.INTERO;
            }
            else
            {
                cb_tipo.SelectedIndex = (int)TIPO_CAMPO.REALE;
            }

            // Tag holds a boxed int, 1 for the label row and 0 otherwise, set wherever rows are
            // created.
            if( (int) item.Tag == 1 )
                ck_isTagField.Checked = true;
            else
                ck_isTagField.Checked = false;
        }

        private void portaSuToolStripMenuItem_Click( object sender, EventArgs e )
        {
            if( lv_campi.SelectedItems.Count == 0 )
                return;

            // The selection stays at the same position, so after the swap the highlighted row
            // shows the neighbour's field rather than the one that moved up.
            ListViewItem s = lv_campi.SelectedItems[0];
            if( s.Index == 0 )
                return;

            // The rows trade their name and type texts and their label flag (Tag and colour). The
            // first row cannot move up, and the last row cannot move down (see below).
            ListViewItem sn = lv_campi.Items[s.Index - 1];
            string n = s.SubItems[0].Text, t = s.SubItems[1].Text;

            string nn = sn.SubItems[0].Text, tn = sn.SubItems[1].Text;

            s.SubItems[0].Text = nn;
            s.SubItems[1].Text = tn;

            sn.SubItems[0].Text = n;
            sn.SubItems[1].Text = t;

            object g = s.Tag; Color c = s.BackColor;
            s.Tag = sn.Tag; s.BackColor = sn.BackColor;
            sn.Tag = g; sn.BackColor = c;
        }

        /// <summary>
        /// Mirrors portaSuToolStripMenuItem_Click, swapping the selected row's contents with the
        /// row below it.
        /// </summary>
        private void portaGiùToolStripMenuItem_Click( object sender, EventArgs e )
        {
            if( lv_campi.SelectedItems.Count == 0 )
                return;

            ListViewItem s = lv_campi.SelectedItems[0];
            if( s.Index == lv_campi.Items.Count - 1 )
                return;

            ListViewItem sn = lv_campi.Items[s.Index + 1];
            string n = s.SubItems[0].Text, t = s.SubItems[1].Text;

            string nn = sn.SubItems[0].Text, tn = sn.SubItems[1].Text;

            s.SubItems[0].Text = nn;
            s.SubItems[1].Text = tn;

            sn.SubItems[0].Text = n;
            sn.SubItems[1].Text = t;

            object g = s.Tag; Color c = s.BackColor;
            s.Tag = sn.Tag; s.BackColor = sn.BackColor;
            sn.Tag = g; sn.BackColor = c;
        }
        #endregion

        #region funzioni
        /// <summary>
        /// Builds a GenericDataTable from the list view rows in display order and writes it to
        /// folderDT as the table name plus ".xgdt". Returns false when the write reports failure or
        /// throws.
        /// </summary>
        private bool SaveDT()
        {
            GenericDataTable gdt = new GenericDataTable();

            foreach( ListViewItem l in lv_campi.Items )
            {
                GenericDataRow gdr = new GenericDataRow();
                gdr.Name = l.SubItems[0].Text;

                string s = l.SubItems[1].Text;

                if( s == typeof( string ).Name )
                {
                    gdr.Type = typeof( string );
                    // Stored lengths per type are 255 for String, 10 for Int32 and 20 for Double;
                    // type text matching neither of the first two is saved as double.
                    gdr.Length = 255;
                }
                else if( s == typeof( int ).Name )
                {
                    gdr.Type = typeof( int );
                    gdr.Length = 10;
                }
                else
                {
                    gdr.Type = typeof( double );
                    gdr.Length = 20;
                }

                // The label flag is read from the row colour rather than from Tag; every handler
                // here sets the two together.
                if( l.BackColor == Color.Yellow )
                {
                    gdr.IsTagField = true;
                }
                else
                {
                    gdr.IsTagField = false;
                }
                gdt.Rows.Add( gdr );
            }

            //setto il campo primo campo come campo etichetta
            //se nessun campo è stato settato
            if( gdt.Rows.FindIndex( (GenericDataRow t) => { return t.IsTagField; } ) < 0 )
                gdt.Rows[0].IsTagField = true;

            //salvo
            try
            {
                // For example, a table named "Pozzetti" is written to folderDT + "\Pozzetti.xgdt".
                if( !ObjectSerializer.WriteXML( gdt, folderDT + "\\" + tb_nome_tabella.Text + ".xgdt" ) )
                    return false;
            }
            catch( Exception ex )
            {
                // The exception message is shown here, and the false result keeps the dialog open.
                MessageBox.Show( null, ex.Message, diz.TrMsg( "CIVIL Design" ) );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refills gdt_list and the combo box from folderDT. Returns 1 on success, or 0 after
        /// showing an error, in which case the dialog closes once shown.
        /// </summary>
        private int LoadGenericDataTables()
        {
            gdt_list.Clear();
            cb_tabelle.Items.Clear();

            // LoadGenericDataTable reports -1 for duplicate table files and 0 for a load failure;
            // any other value is treated as success.
            int err = GenericDataTable.LoadGenericDataTable( ref gdt_list, folderDT );
            if( err == -1 )
            {
                MessageBox.Show( null, diz.TrMsg( "File delle tabelle duplicati!" ), diz.TrMsg( "CIVIL Design" ) );
                return 0;
            }
            if( err == 0 )
            {
                MessageBox.Show( null, diz.TrMsg( "Problemi nel caricamento delle tabelle." ), diz.TrMsg( "CIVIL Design" ) );
                return 0;
            }

            //add comando aggiungi nuova tabella
            gdt_list.Add( new GenericDataTable( diz.TrMsg( "Nuova tabella..." ) ) );
            // The placeholder is added last and before binding, so it is the combo box's final
            // entry, which the Items.Count - 1 checks rely on.
            cb_tabelle.DataSource = gdt_list;
            cb_tabelle.DisplayMember = "Name";

            return 1;
        }
        #endregion

        private void tb_nome_tabella_Validating( object sender, CancelEventArgs e )
        {
            // The match ignores letter case, as the table files' names do, and it includes the
            // placeholder's translated name. Cancelling keeps focus in the box until the name is changed.
            GenericDataTable dt = gdt_list.FirstOrDefault( t => string.Equals( t.Name, tb_nome_tabella.Text, StringComparison.OrdinalIgnoreCase ) );
            if( dt != null )
            {
                errorProvider1.SetError( tb_nome_tabella, diz.TrMsg( ("Esiste già una tabella con questo nome.\nInserire un altro nome.") ) );
                errorProvider1.SetIconAlignment( tb_nome_tabella, ErrorIconAlignment.MiddleLeft );
                e.Cancel = true;
                return;
            }

            // Clears the error icon once the name is free.
            errorProvider1.SetError( tb_nome_tabella, "" );
        }

        private void tb_nome_campo_Validating( object sender, CancelEventArgs e )
        {

        }

        /// <summary>
        /// When loading failed in FormGestDT_Load, closing waits until the form has been shown.
        /// </summary>
        private void FormGestDT_Shown( object sender, EventArgs e )
        {
            if( isToClose )
                Close();
        }

        private void cb_tipo_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Any type change makes the label check box usable.
            ck_isTagField.Enabled = true;
        }

        private void ck_isTagField_CheckedChanged( object sender, EventArgs e )
        {
        }

        private void tb_nome_campo_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Pressing Enter moves focus to the parent group box, so the field name box loses
            // focus just as if the user had tabbed away.
            if( e.KeyChar == '\r' )
                ( sender as TextBox ).Parent.Focus();
        }

        private void b_info_field_Click( object sender, EventArgs e )
        {
            // Builds one translated message from three parts describing the field-name conventions
            // for the Word export.
            string msg = "";
            msg += diz.TrMsg( "CONVENZIONI USATE AI FINI DELL'ESPORTAZIONE IN WORD\n\n" );
            msg += diz.TrMsg( "IMG_FOLDER: campo usato come sottocartella di immagini rispetto alla posizione del DWG.\n\n" );
            msg += diz.TrMsg( "IMG: prefisso di campo per trattare il dato come immagine.\nL'immagine viene cercata all'interno del valore di IMG_FOLDER" );
            MessageBox.Show( null, msg, diz.TrMsg( "Convenzioni dei campi" ) ,MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void b_help_Click( object sender, EventArgs e )
        {
            // The help file lives in the help folder under the path returned by GetCDPath; the
            // third argument to ShowHelp names the topic page to open.
            string s = CDProjectManager.Utils().GetCDPath() + "help\\cdhelp.chm";
            Help.ShowHelp( this, s, diz.TrMsg( "Comando_Gestione_tabelle_dati_cdgestdt_.htm" ) );
        }

        private void b_edit_Click( object sender, EventArgs e )
        {
            // The Modifica button applies the editors to the selected row through edit_field.
            edit_field();
        }
    }
}
