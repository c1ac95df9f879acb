namespace melmero
{
    partial class FormExportDT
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
            this.ck_xls = new System.Windows.Forms.CheckBox();
            this.ck_docx = new System.Windows.Forms.CheckBox();
            this.b_loadDOCX = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_file = new System.Windows.Forms.TextBox();
            this.b_file = new System.Windows.Forms.Button();
            this.b_Export = new System.Windows.Forms.Button();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.l_pathDOCXmodel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.b_info_modello = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_tabelle = new System.Windows.Forms.ComboBox();
            this.b_help = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ck_xls
            // 
            this.ck_xls.AutoSize = true;
            this.ck_xls.Location = new System.Drawing.Point(12, 19);
            this.ck_xls.Name = "ck_xls";
            this.ck_xls.Size = new System.Drawing.Size(144, 17);
            this.ck_xls.TabIndex = 0;
            this.ck_xls.Text = "Esporta tabelle in EXCEL";
            this.ck_xls.UseVisualStyleBackColor = true;
            this.ck_xls.CheckedChanged += new System.EventHandler(this.ck_xls_CheckedChanged);
            // 
            // ck_docx
            // 
            this.ck_docx.AutoSize = true;
            this.ck_docx.Location = new System.Drawing.Point(14, 20);
            this.ck_docx.Name = "ck_docx";
            this.ck_docx.Size = new System.Drawing.Size(192, 17);
            this.ck_docx.TabIndex = 0;
            this.ck_docx.Text = "Esporta schede WORD da modello";
            this.ck_docx.UseVisualStyleBackColor = true;
            this.ck_docx.CheckedChanged += new System.EventHandler(this.ck_docx_CheckedChanged);
            // 
            // b_loadDOCX
            // 
            this.b_loadDOCX.Location = new System.Drawing.Point(211, 16);
            this.b_loadDOCX.Name = "b_loadDOCX";
            this.b_loadDOCX.Size = new System.Drawing.Size(100, 23);
            this.b_loadDOCX.TabIndex = 0;
            this.b_loadDOCX.Text = "Carica modello...";
            this.b_loadDOCX.UseVisualStyleBackColor = true;
            this.b_loadDOCX.Click += new System.EventHandler(this.b_loadDOCX_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 193);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Percorso";
            // 
            // tb_file
            // 
            this.tb_file.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_file.Location = new System.Drawing.Point(63, 190);
            this.tb_file.Name = "tb_file";
            this.tb_file.ReadOnly = true;
            this.tb_file.Size = new System.Drawing.Size(283, 20);
            this.tb_file.TabIndex = 2;
            this.tb_file.TabStop = false;
            // 
            // b_file
            // 
            this.b_file.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_file.Location = new System.Drawing.Point(353, 188);
            this.b_file.Name = "b_file";
            this.b_file.Size = new System.Drawing.Size(35, 23);
            this.b_file.TabIndex = 1;
            this.b_file.Text = "...";
            this.b_file.UseVisualStyleBackColor = true;
            this.b_file.Click += new System.EventHandler(this.b_file_Click);
            // 
            // b_Export
            // 
            this.b_Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_Export.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_Export.Location = new System.Drawing.Point(178, 225);
            this.b_Export.Name = "b_Export";
            this.b_Export.Size = new System.Drawing.Size(65, 23);
            this.b_Export.TabIndex = 2;
            this.b_Export.Text = "Esporta";
            this.b_Export.UseVisualStyleBackColor = true;
            // 
            // b_Cancel
            // 
            this.b_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Cancel.Location = new System.Drawing.Point(251, 225);
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.Size = new System.Drawing.Size(65, 23);
            this.b_Cancel.TabIndex = 3;
            this.b_Cancel.Text = "Annulla";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // l_pathDOCXmodel
            // 
            this.l_pathDOCXmodel.Location = new System.Drawing.Point(14, 53);
            this.l_pathDOCXmodel.Name = "l_pathDOCXmodel";
            this.l_pathDOCXmodel.Size = new System.Drawing.Size(362, 17);
            this.l_pathDOCXmodel.TabIndex = 3;
            this.l_pathDOCXmodel.Text = "Modello non caricato...";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.b_info_modello);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.l_pathDOCXmodel);
            this.groupBox1.Controls.Add(this.b_loadDOCX);
            this.groupBox1.Controls.Add(this.ck_docx);
            this.groupBox1.Location = new System.Drawing.Point(5, 98);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(383, 78);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // b_info_modello
            // 
            this.b_info_modello.Location = new System.Drawing.Point(314, 18);
            this.b_info_modello.Name = "b_info_modello";
            this.b_info_modello.Size = new System.Drawing.Size(20, 20);
            this.b_info_modello.TabIndex = 2;
            this.b_info_modello.Text = "?";
            this.b_info_modello.UseVisualStyleBackColor = true;
            this.b_info_modello.Click += new System.EventHandler(this.b_info_modello_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::melmero.Properties.Resources.word;
            this.pictureBox2.Location = new System.Drawing.Point(338, 16);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.ck_xls);
            this.groupBox2.Location = new System.Drawing.Point(7, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(380, 49);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::melmero.Properties.Resources.excel;
            this.pictureBox1.Location = new System.Drawing.Point(336, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Tabella dati da esportare";
            // 
            // cb_tabelle
            // 
            this.cb_tabelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tabelle.FormattingEnabled = true;
            this.cb_tabelle.Location = new System.Drawing.Point(160, 9);
            this.cb_tabelle.Name = "cb_tabelle";
            this.cb_tabelle.Size = new System.Drawing.Size(228, 21);
            this.cb_tabelle.TabIndex = 0;
            // 
            // b_help
            // 
            this.b_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_help.Location = new System.Drawing.Point(323, 225);
            this.b_help.Name = "b_help";
            this.b_help.Size = new System.Drawing.Size(65, 23);
            this.b_help.TabIndex = 3;
            this.b_help.Text = "?";
            this.b_help.UseVisualStyleBackColor = true;
            this.b_help.Click += new System.EventHandler(this.b_help_Click);
            // 
            // FormExportDT
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.b_Cancel;
            this.ClientSize = new System.Drawing.Size(393, 252);
            this.Controls.Add(this.cb_tabelle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.b_help);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.b_Export);
            this.Controls.Add(this.b_file);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_file);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportDT";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Esporta Tabelle Dati";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormExportDT_FormClosing);
            this.Load += new System.EventHandler(this.FormExportDT_Load);
            this.Shown += new System.EventHandler(this.FormExportDT_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox ck_xls;
        private System.Windows.Forms.CheckBox ck_docx;
        private System.Windows.Forms.Button b_loadDOCX;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_file;
        private System.Windows.Forms.Button b_file;
        private System.Windows.Forms.Button b_Export;
        private System.Windows.Forms.Button b_Cancel;
        private System.Windows.Forms.Label l_pathDOCXmodel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cb_tabelle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button b_info_modello;
        private System.Windows.Forms.Button b_help;
    }
}
