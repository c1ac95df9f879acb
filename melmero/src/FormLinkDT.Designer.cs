namespace melmero
{
	partial class FormLinkDT
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.gb_1 = new System.Windows.Forms.GroupBox();
			this.lv_table = new System.Windows.Forms.ListView();
			this.Nome = new System.Windows.Forms.ColumnHeader();
			this.Tipo = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.cb_tables = new System.Windows.Forms.ComboBox();
			this.b_OK = new System.Windows.Forms.Button();
			this.b_cancel = new System.Windows.Forms.Button();
			this.ck_all = new System.Windows.Forms.CheckBox();
			this.b_help = new System.Windows.Forms.Button();
			this.gb_1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gb_1
			// 
			this.gb_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gb_1.Controls.Add(this.lv_table);
			this.gb_1.Location = new System.Drawing.Point(12, 12);
			this.gb_1.Name = "gb_1";
			this.gb_1.Size = new System.Drawing.Size(273, 253);
			this.gb_1.TabIndex = 0;
			this.gb_1.TabStop = false;
			this.gb_1.Text = "Dati entità";
			// 
			// lv_table
			// 
			this.lv_table.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Nome,
			this.Tipo});
			this.lv_table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lv_table.GridLines = true;
			this.lv_table.Location = new System.Drawing.Point(3, 16);
			this.lv_table.Name = "lv_table";
			this.lv_table.Size = new System.Drawing.Size(267, 234);
			this.lv_table.TabIndex = 0;
			this.lv_table.UseCompatibleStateImageBehavior = false;
			this.lv_table.View = System.Windows.Forms.View.Details;
			// 
			// Nome
			// 
			this.Nome.Text = "Nome campo";
			this.Nome.Width = 130;
			// 
			// Tipo
			// 
			this.Tipo.Text = "Tipo";
			this.Tipo.Width = 130;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 276);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Tabelle associabili";
			// 
			// cb_tables
			// 
			this.cb_tables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cb_tables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_tables.FormattingEnabled = true;
			this.cb_tables.Location = new System.Drawing.Point(126, 273);
			this.cb_tables.Name = "cb_tables";
			this.cb_tables.Size = new System.Drawing.Size(159, 21);
			this.cb_tables.TabIndex = 2;
			// 
			// b_OK
			// 
			this.b_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.b_OK.Location = new System.Drawing.Point(12, 334);
			this.b_OK.Name = "b_OK";
			this.b_OK.Size = new System.Drawing.Size(75, 23);
			this.b_OK.TabIndex = 3;
			this.b_OK.Text = "OK";
			this.b_OK.UseVisualStyleBackColor = true;
			// 
			// b_cancel
			// 
			this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.b_cancel.Location = new System.Drawing.Point(115, 334);
			this.b_cancel.Name = "b_cancel";
			this.b_cancel.Size = new System.Drawing.Size(75, 23);
			this.b_cancel.TabIndex = 3;
			this.b_cancel.Text = "Annulla";
			this.b_cancel.UseVisualStyleBackColor = true;
			// 
			// ck_all
			// 
			this.ck_all.AutoSize = true;
			this.ck_all.Checked = true;
			this.ck_all.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ck_all.Location = new System.Drawing.Point(12, 302);
			this.ck_all.Name = "ck_all";
			this.ck_all.Size = new System.Drawing.Size(253, 17);
			this.ck_all.TabIndex = 4;
			this.ck_all.Text = "Associa tabella a tutte le entità con gli stessi dati";
			this.ck_all.UseVisualStyleBackColor = true;
			// 
			// b_help
			// 
			this.b_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.b_help.Location = new System.Drawing.Point(210, 334);
			this.b_help.Name = "b_help";
			this.b_help.Size = new System.Drawing.Size(75, 23);
			this.b_help.TabIndex = 3;
			this.b_help.Text = "?";
			this.b_help.UseVisualStyleBackColor = true;
			this.b_help.Click += new System.EventHandler(this.b_help_Click);
			// 
			// FormLinkDT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(296, 368);
			this.Controls.Add(this.ck_all);
			this.Controls.Add(this.b_help);
			this.Controls.Add(this.b_cancel);
			this.Controls.Add(this.b_OK);
			this.Controls.Add(this.cb_tables);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gb_1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLinkDT";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Associa tabella dati";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLinkDT_FormClosing);
			this.Load += new System.EventHandler(this.FormLinkDT_Load);
			this.Shown += new System.EventHandler(this.FormLinkDT_Shown);
			this.gb_1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.GroupBox gb_1;
		private System.Windows.Forms.ListView lv_table;
		private System.Windows.Forms.ColumnHeader Nome;
		private System.Windows.Forms.ColumnHeader Tipo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cb_tables;
		private System.Windows.Forms.Button b_OK;
		private System.Windows.Forms.Button b_cancel;
		private System.Windows.Forms.CheckBox ck_all;
		private System.Windows.Forms.Button b_help;
	}
}
