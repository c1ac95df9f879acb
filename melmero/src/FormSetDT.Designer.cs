namespace melmero
{
    partial class FormSetDT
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.l_tabella = new System.Windows.Forms.ToolStripTextBox();
            this.cb_tabelle = new System.Windows.Forms.ToolStripComboBox();
            this.b_delTable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.importaDaClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.daUnaltraEntitàToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ck_progressivo = new System.Windows.Forms.CheckBox();
            this.b_annulla = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(0, 27);
            this.dgv.Name = "dgv";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 25;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgv.Size = new System.Drawing.Size(463, 326);
            this.dgv.TabIndex = 2;
            this.dgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEndEdit);
            this.dgv.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgv.SelectionChanged += new System.EventHandler(this.dgv_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Campo";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 110;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Tipo";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "Valore";
            this.Column3.Name = "Column3";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgv);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ck_progressivo);
            this.splitContainer1.Panel2.Controls.Add(this.b_annulla);
            this.splitContainer1.Panel2.Controls.Add(this.b_ok);
            this.splitContainer1.Size = new System.Drawing.Size(463, 401);
            this.splitContainer1.SplitterDistance = 353;
            this.splitContainer1.TabIndex = 3;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.l_tabella,
            this.cb_tabelle,
            this.b_delTable,
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(463, 27);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // l_tabella
            // 
            this.l_tabella.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.l_tabella.Name = "l_tabella";
            this.l_tabella.ReadOnly = true;
            this.l_tabella.Size = new System.Drawing.Size(50, 23);
            this.l_tabella.Text = "Tabella";
            // 
            // cb_tabelle
            // 
            this.cb_tabelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tabelle.Name = "cb_tabelle";
            this.cb_tabelle.Size = new System.Drawing.Size(150, 23);
            this.cb_tabelle.SelectedIndexChanged += new System.EventHandler(this.cb_tabelle_SelectedIndexChanged);
            // 
            // b_delTable
            // 
            this.b_delTable.Image = global::melmero.Properties.Resources.delete;
            this.b_delTable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.b_delTable.Name = "b_delTable";
            this.b_delTable.Size = new System.Drawing.Size(130, 23);
            this.b_delTable.Text = "Elimina dati entità";
            this.b_delTable.Click += new System.EventHandler(this.b_delTable_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importaDaClipboard,
            this.daUnaltraEntitàToolStripMenuItem});
            this.toolStripMenuItem1.Image = global::melmero.Properties.Resources.importfrom;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(109, 23);
            this.toolStripMenuItem1.Text = "Importa dati...";
            // 
            // importaDaClipboard
            // 
            this.importaDaClipboard.Image = global::melmero.Properties.Resources.paste;
            this.importaDaClipboard.Name = "importaDaClipboard";
            this.importaDaClipboard.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.importaDaClipboard.Size = new System.Drawing.Size(204, 22);
            this.importaDaClipboard.Text = "Dalla Clipboard";
            this.importaDaClipboard.Click += new System.EventHandler(this.importaDaClipboard_Click);
            // 
            // daUnaltraEntitàToolStripMenuItem
            // 
            this.daUnaltraEntitàToolStripMenuItem.Image = global::melmero.Properties.Resources.fromEntity;
            this.daUnaltraEntitàToolStripMenuItem.Name = "daUnaltraEntitàToolStripMenuItem";
            this.daUnaltraEntitàToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.daUnaltraEntitàToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.daUnaltraEntitàToolStripMenuItem.Text = "Da un'altra entità";
            this.daUnaltraEntitàToolStripMenuItem.Click += new System.EventHandler(this.importaDaEntita_Click);
            // 
            // ck_progressivo
            // 
            this.ck_progressivo.AutoSize = true;
            this.ck_progressivo.Location = new System.Drawing.Point(12, 16);
            this.ck_progressivo.Name = "ck_progressivo";
            this.ck_progressivo.Size = new System.Drawing.Size(212, 17);
            this.ck_progressivo.TabIndex = 1;
            this.ck_progressivo.Text = "Assegna progressivo a campo etichetta";
            this.ck_progressivo.UseVisualStyleBackColor = true;
            // 
            // b_annulla
            // 
            this.b_annulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_annulla.Location = new System.Drawing.Point(381, 12);
            this.b_annulla.Name = "b_annulla";
            this.b_annulla.Size = new System.Drawing.Size(75, 23);
            this.b_annulla.TabIndex = 0;
            this.b_annulla.Text = "Annulla";
            this.b_annulla.UseVisualStyleBackColor = true;
            // 
            // b_ok
            // 
            this.b_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point(299, 12);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(75, 23);
            this.b_ok.TabIndex = 0;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // FormSetDT
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(463, 401);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.HelpButton = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(425, 440);
            this.Name = "FormSetDT";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assegna dati entità";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormSetDT_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSetDT_FormClosing);
            this.Load += new System.EventHandler(this.FormSetDT_Load);
            this.Shown += new System.EventHandler(this.FormSetDT_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Button b_annulla;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripTextBox l_tabella;
        private System.Windows.Forms.ToolStripComboBox cb_tabelle;
        private System.Windows.Forms.ToolStripMenuItem b_delTable;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem importaDaClipboard;
        private System.Windows.Forms.ToolStripMenuItem daUnaltraEntitàToolStripMenuItem;
        private System.Windows.Forms.CheckBox ck_progressivo;
    }
}
