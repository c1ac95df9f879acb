/*
 * Lets the user link an entity's data table to a saved table whose leading fields match it. Load
 * lists the entity's fields, with tag fields in yellow, then loads the tables from the
 * GenericDataTables folder under pathcd and puts the compatible ones in the combo box. If there is
 * nothing to show, Load sets isToClose and the Shown handler closes the form. If no table fits,
 * the user may create one from the entity's data. Closing with OK links the chosen table to the
 * entity, or to every entity with the same data when the check box is ticked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using System.IO;
using Quatania.ProjectManager;
using GdtShapeIO;

namespace melmero
{
	public partial class FormLinkDT : Form
	{

		IDizionarioMgd diz;
		string pathcd="";
		GenericDataTable gdt;
		List<GenericDataTable> gdt_list = new List<GenericDataTable>();
		string folderDT = "";
		/// <summary>
		/// Set during Load when the dialog has nothing to offer; FormLinkDT_Shown reads it and
		/// closes the form.
		/// </summary>
		bool isToClose;

		public FormLinkDT(IDizionarioMgd _diz,string _pathcd, GenericDataTable _gdt)
		{
			this.InitializeComponent();
			this.diz = _diz;
			this.pathcd = _pathcd;
			this.gdt = _gdt;

			this.Text = diz.TrMsg(this.Text);
			// Only top-level controls are translated here; list view column headers are not
			// controls, so they are translated separately below.
			foreach (Control c in this.Controls)
				c.Text = diz.TrMsg(c.Text);

			this.lv_table.Columns[0].Text = diz.TrMsg(this.lv_table.Columns[0].Text);
			this.lv_table.Columns[1].Text = diz.TrMsg(this.lv_table.Columns[1].Text);

		}


		void FormLinkDT_Load(object sender, EventArgs e)
		{
			// The entity is rejected only when it has neither a name nor any rows.
			if (gdt.Name == "" && gdt.Rows.Count == 0)
			{
				MessageBox.Show(diz.TrMsg("L'elemento non contiene dati da poter associare ad una tabella!"), diz.TrMsg("CIVIL Design"));
				isToClose = true;
				return;
			}

			foreach (GenericDataRow gdr in gdt.Rows)
			{
				ListViewItem item = new ListViewItem(gdr.Name);
				item.SubItems.Add(gdr.Type.Name);
				if (gdr.IsTagField)
					item.BackColor = System.Drawing.Color.Yellow;
				lv_table.Items.Add(item);
			}

			folderDT = pathcd + "\\GenericDataTables";

			if (this.LoadGenericDataTables()==0)
			{
				this.isToClose = true;
				return;
			}
		}

		int LoadGenericDataTables()
		{
			this.gdt_list.Clear();
			this.cb_tables.Items.Clear();

			try
			{
				// Going by the messages below, rc -1 means duplicate table files and 0 means the
				// load failed.
				int rc = GenericDataTable.LoadGenericDataTable(ref this.gdt_list, folderDT);

				if (rc==-1)
				{
					MessageBox.Show(this.diz.TrMsg("File delle tabelle duplicati!"), diz.TrMsg("CIVIL Design"));
					return 0;
				}
				if (rc == 0)
				{
					MessageBox.Show(this.diz.TrMsg("Problemi nel caricamento delle tabelle."), diz.TrMsg("CIVIL Design"));
					return 0;
				}

				foreach (GenericDataTable t in this.gdt_list)
				{
					// A table fits if it has at least as many rows as the entity and row i matches
					// the entity's row i by name and type; extra trailing rows are allowed. For
					// example, entity A:int, B:string fits A:int, B:string, C:double but not
					// B:string, A:int.
					if (t.Rows.Count >= this.gdt.Rows.Count)
					{
						bool ok = true;
						for (int i = 0; i < this.gdt.Rows.Count; i++)
						{
							if (this.gdt.Rows[i].Name != t.Rows[i].Name)
							{
								ok = false;
								break;
							}
							if (this.gdt.Rows[i].Type != t.Rows[i].Type)
							{
								ok = false;
								break;
							}
						}
						if (ok)
							this.cb_tables.Items.Add(t.Name);
					}
				}

				if (this.cb_tables.Items.Count == 0)
				{
					if (MessageBox.Show(diz.TrMsg("Nessuna tabella associabile ai dati dell'entità.\n\nCreare una tabella dai dati dell'entità?"),
						diz.TrMsg("CIVIL Design"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						this.CreateDataTableFromEnt();
					}
					// Returns 0 even after a table is created, so the dialog closes; any linking
					// of the new table was already done inside CreateDataTableFromEnt.
					return 0;
				}

				// Selecting an item guarantees cb_tables.Text names a loaded table when
				// FormClosing looks it up.
				this.cb_tables.SelectedIndex = 0;
				return 1;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, diz.TrMsg("CIVIL Design"));
				return 0;
			}
		}

		void CreateDataTableFromEnt()
		{
			bool ok = false;
			using FormAskValue dlg = new FormAskValue(diz);

			// Asks again until the name is not taken by a loaded table (letter case ignored, as
			// the table files' names do) or the user cancels.
			while(!ok)
			{
				if (dlg.ShowDialog() == DialogResult.Cancel)
					return;
				if (this.gdt_list.FirstOrDefault(t => string.Equals(t.Name, dlg.NomeTabella, StringComparison.OrdinalIgnoreCase)) != null)
				{
					MessageBox.Show(diz.TrMsg("Esiste già una tabella con questo nome!"), diz.TrMsg("CIVIL Design"));
					ok = false;
				}
				else
					ok = true;
			}

			string nometabella = dlg.NomeTabella;
			// The entity's table takes the new name before it is saved as name.xgdt in folderDT.
			this.gdt.Name = nometabella;

			try
			{
				if (!ObjectSerializer.WriteXML(this.gdt, folderDT + "\\" + nometabella + ".xgdt"))
					return;

				if (MessageBox.Show(diz.TrMsg("Tabella creata!\n\nVuoi associarla a tutte le entità con i dati del tipo selezionato?"), 
					diz.TrMsg("CIVIL Design"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.gdt.LinkTableToEnt(this.gdt,true,diz);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, diz.TrMsg("CIVIL Design"));
			}

		}
		void FormLinkDT_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
				String nometabella = this.cb_tables.Text;
				// The combo box is a DropDownList filled from gdt_list names, so its text matches
				// a loaded table; if two tables share a name, the first wins.
				GenericDataTable gdt_append = this.gdt_list.FirstOrDefault(t => t.Name == nometabella);
				gdt_append.EntID = gdt.EntID;
				this.gdt.LinkTableToEnt(gdt_append,this.ck_all.Checked,diz);
			}
		}
		void FormLinkDT_Shown(object sender, EventArgs e)
		{
			if (this.isToClose)
				this.Close();
		}

		private void b_help_Click(object sender, EventArgs e)
		{
			string htmlHelpFile = CDProjectManager.Utils().GetCDPath() + "help\\cdhelp.chm";
			Help.ShowHelp(this, htmlHelpFile, diz.TrMsg("Comando_Associa_tabella_dati_cdlinkdt_.htm"));
		}

	}
}
