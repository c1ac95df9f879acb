namespace melmero
{
    partial class FormGestDT
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gb_1 = new System.Windows.Forms.GroupBox();
            this.tb_nome_tabella = new System.Windows.Forms.TextBox();
            this.l_nome_tabella = new System.Windows.Forms.Label();
            this.cb_tabelle = new System.Windows.Forms.ComboBox();
            this.l_tabella = new System.Windows.Forms.Label();
            this.gb_2 = new System.Windows.Forms.GroupBox();
            this.b_info_field = new System.Windows.Forms.Button();
            this.ck_isTagField = new System.Windows.Forms.CheckBox();
            this.b_add = new System.Windows.Forms.Button();
            this.tb_nome_campo = new System.Windows.Forms.TextBox();
            this.cb_tipo = new System.Windows.Forms.ComboBox();
            this.l_tipo_campo = new System.Windows.Forms.Label();
            this.l_nome_campo = new System.Windows.Forms.Label();
            this.lv_campi = new System.Windows.Forms.ListView();
            this.nome = new System.Windows.Forms.ColumnHeader();
            this.tipo = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.portaSuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portaGiùToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.eliminaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_annulla = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider( this.components );
            this.b_help = new System.Windows.Forms.Button();
            this.b_edit = new System.Windows.Forms.Button();
            this.gb_1.SuspendLayout();
            this.gb_2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.errorProvider1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // gb_1
            // 
            this.gb_1.Controls.Add( this.tb_nome_tabella );
            this.gb_1.Controls.Add( this.l_nome_tabella );
            this.gb_1.Controls.Add( this.cb_tabelle );
            this.gb_1.Controls.Add( this.l_tabella );
            this.gb_1.Location = new System.Drawing.Point( 12, 6 );
            this.gb_1.Name = "gb_1";
            this.gb_1.Size = new System.Drawing.Size( 257, 93 );
            this.gb_1.TabIndex = 0;
            this.gb_1.TabStop = false;
            this.gb_1.Text = "Crea/Modifica tabella";
            // 
            // tb_nome_tabella
            // 
            this.tb_nome_tabella.Location = new System.Drawing.Point( 102, 61 );
            this.tb_nome_tabella.Name = "tb_nome_tabella";
            this.tb_nome_tabella.Size = new System.Drawing.Size( 145, 20 );
            this.tb_nome_tabella.TabIndex = 1;
            this.tb_nome_tabella.Validating += new System.ComponentModel.CancelEventHandler( this.tb_nome_tabella_Validating );
            // 
            // l_nome_tabella
            // 
            this.l_nome_tabella.AutoSize = true;
            this.l_nome_tabella.Location = new System.Drawing.Point( 13, 64 );
            this.l_nome_tabella.Name = "l_nome_tabella";
            this.l_nome_tabella.Size = new System.Drawing.Size( 35, 13 );
            this.l_nome_tabella.TabIndex = 2;
            this.l_nome_tabella.Text = "Nome";
            // 
            // cb_tabelle
            // 
            this.cb_tabelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tabelle.FormattingEnabled = true;
            this.cb_tabelle.Location = new System.Drawing.Point( 102, 30 );
            this.cb_tabelle.Name = "cb_tabelle";
            this.cb_tabelle.Size = new System.Drawing.Size( 145, 21 );
            this.cb_tabelle.TabIndex = 0;
            this.cb_tabelle.SelectedIndexChanged += new System.EventHandler( this.cb_tabelle_SelectedIndexChanged );
            // 
            // l_tabella
            // 
            this.l_tabella.AutoSize = true;
            this.l_tabella.Location = new System.Drawing.Point( 13, 33 );
            this.l_tabella.Name = "l_tabella";
            this.l_tabella.Size = new System.Drawing.Size( 42, 13 );
            this.l_tabella.TabIndex = 0;
            this.l_tabella.Text = "Tabella";
            // 
            // gb_2
            // 
            this.gb_2.Controls.Add( this.b_edit );
            this.gb_2.Controls.Add( this.b_info_field );
            this.gb_2.Controls.Add( this.ck_isTagField );
            this.gb_2.Controls.Add( this.b_add );
            this.gb_2.Controls.Add( this.tb_nome_campo );
            this.gb_2.Controls.Add( this.cb_tipo );
            this.gb_2.Controls.Add( this.l_tipo_campo );
            this.gb_2.Controls.Add( this.l_nome_campo );
            this.gb_2.Location = new System.Drawing.Point( 15, 106 );
            this.gb_2.Name = "gb_2";
            this.gb_2.Size = new System.Drawing.Size( 254, 148 );
            this.gb_2.TabIndex = 1;
            this.gb_2.TabStop = false;
            this.gb_2.Text = "Campi";
            // 
            // b_info_field
            // 
            this.b_info_field.Location = new System.Drawing.Point( 51, 22 );
            this.b_info_field.Name = "b_info_field";
            this.b_info_field.Size = new System.Drawing.Size( 20, 20 );
            this.b_info_field.TabIndex = 5;
            this.b_info_field.Text = "?";
            this.b_info_field.UseVisualStyleBackColor = true;
            this.b_info_field.Click += new System.EventHandler( this.b_info_field_Click );
            // 
            // ck_isTagField
            // 
            this.ck_isTagField.AutoSize = true;
            this.ck_isTagField.Location = new System.Drawing.Point( 73, 85 );
            this.ck_isTagField.Name = "ck_isTagField";
            this.ck_isTagField.Size = new System.Drawing.Size( 171, 17 );
            this.ck_isTagField.TabIndex = 4;
            this.ck_isTagField.Text = "Imposta come campo etichetta";
            this.ck_isTagField.UseVisualStyleBackColor = true;
            this.ck_isTagField.CheckedChanged += new System.EventHandler( this.ck_isTagField_CheckedChanged );
            // 
            // b_add
            // 
            this.b_add.Image = global::melmero.Properties.Resources.add;
            this.b_add.Location = new System.Drawing.Point( 73, 116 );
            this.b_add.Name = "b_add";
            this.b_add.Size = new System.Drawing.Size( 171, 24 );
            this.b_add.TabIndex = 3;
            this.b_add.Text = "Aggiungi nuovo campo";
            this.b_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_add.UseVisualStyleBackColor = true;
            this.b_add.Click += new System.EventHandler( this.b_add_Click );
            // 
            // tb_nome_campo
            // 
            this.tb_nome_campo.Location = new System.Drawing.Point( 73, 22 );
            this.tb_nome_campo.Name = "tb_nome_campo";
            this.tb_nome_campo.Size = new System.Drawing.Size( 171, 20 );
            this.tb_nome_campo.TabIndex = 0;
            this.tb_nome_campo.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.tb_nome_campo_KeyPress );
            this.tb_nome_campo.Validating += new System.ComponentModel.CancelEventHandler( this.tb_nome_campo_Validating );
            // 
            // cb_tipo
            // 
            this.cb_tipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tipo.FormattingEnabled = true;
            this.cb_tipo.Location = new System.Drawing.Point( 73, 53 );
            this.cb_tipo.Name = "cb_tipo";
            this.cb_tipo.Size = new System.Drawing.Size( 171, 21 );
            this.cb_tipo.TabIndex = 1;
            this.cb_tipo.SelectedIndexChanged += new System.EventHandler( this.cb_tipo_SelectedIndexChanged );
            // 
            // l_tipo_campo
            // 
            this.l_tipo_campo.AutoSize = true;
            this.l_tipo_campo.Location = new System.Drawing.Point( 13, 56 );
            this.l_tipo_campo.Name = "l_tipo_campo";
            this.l_tipo_campo.Size = new System.Drawing.Size( 28, 13 );
            this.l_tipo_campo.TabIndex = 2;
            this.l_tipo_campo.Text = "Tipo";
            // 
            // l_nome_campo
            // 
            this.l_nome_campo.AutoSize = true;
            this.l_nome_campo.Location = new System.Drawing.Point( 13, 25 );
            this.l_nome_campo.Name = "l_nome_campo";
            this.l_nome_campo.Size = new System.Drawing.Size( 35, 13 );
            this.l_nome_campo.TabIndex = 2;
            this.l_nome_campo.Text = "Nome";
            // 
            // lv_campi
            // 
            this.lv_campi.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.nome,
            this.tipo} );
            this.lv_campi.ContextMenuStrip = this.contextMenuStrip1;
            this.lv_campi.FullRowSelect = true;
            this.lv_campi.GridLines = true;
            this.lv_campi.HideSelection = false;
            this.lv_campi.Location = new System.Drawing.Point( 15, 260 );
            this.lv_campi.MultiSelect = false;
            this.lv_campi.Name = "lv_campi";
            this.lv_campi.Size = new System.Drawing.Size( 254, 185 );
            this.lv_campi.TabIndex = 2;
            this.lv_campi.UseCompatibleStateImageBehavior = false;
            this.lv_campi.View = System.Windows.Forms.View.Details;
            this.lv_campi.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler( this.lv_campi_ItemSelectionChanged );
            // 
            // nome
            // 
            this.nome.Text = "Nome";
            this.nome.Width = 130;
            // 
            // tipo
            // 
            this.tipo.Text = "Tipo";
            this.tipo.Width = 110;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.portaSuToolStripMenuItem,
            this.portaGiùToolStripMenuItem,
            this.toolStripSeparator1,
            this.eliminaToolStripMenuItem} );
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size( 123, 76 );
            // 
            // portaSuToolStripMenuItem
            // 
            this.portaSuToolStripMenuItem.Name = "portaSuToolStripMenuItem";
            this.portaSuToolStripMenuItem.Size = new System.Drawing.Size( 122, 22 );
            this.portaSuToolStripMenuItem.Text = "Porta su";
            this.portaSuToolStripMenuItem.Click += new System.EventHandler( this.portaSuToolStripMenuItem_Click );
            // 
            // portaGiùToolStripMenuItem
            // 
            this.portaGiùToolStripMenuItem.Name = "portaGiùToolStripMenuItem";
            this.portaGiùToolStripMenuItem.Size = new System.Drawing.Size( 122, 22 );
            this.portaGiùToolStripMenuItem.Text = "Porta giù";
            this.portaGiùToolStripMenuItem.Click += new System.EventHandler( this.portaGiùToolStripMenuItem_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 119, 6 );
            // 
            // eliminaToolStripMenuItem
            // 
            this.eliminaToolStripMenuItem.Name = "eliminaToolStripMenuItem";
            this.eliminaToolStripMenuItem.Size = new System.Drawing.Size( 122, 22 );
            this.eliminaToolStripMenuItem.Text = "Elimina";
            this.eliminaToolStripMenuItem.Click += new System.EventHandler( this.eliminaToolStripMenuItem_Click );
            // 
            // b_ok
            // 
            this.b_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_ok.Location = new System.Drawing.Point( 15, 456 );
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size( 75, 23 );
            this.b_ok.TabIndex = 0;
            this.b_ok.Text = "OK";
            this.b_ok.UseVisualStyleBackColor = true;
            // 
            // b_annulla
            // 
            this.b_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_annulla.Location = new System.Drawing.Point( 104, 456 );
            this.b_annulla.Name = "b_annulla";
            this.b_annulla.Size = new System.Drawing.Size( 75, 23 );
            this.b_annulla.TabIndex = 1;
            this.b_annulla.Text = "Annulla";
            this.b_annulla.UseVisualStyleBackColor = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // b_help
            // 
            this.b_help.Location = new System.Drawing.Point( 193, 456 );
            this.b_help.Name = "b_help";
            this.b_help.Size = new System.Drawing.Size( 75, 23 );
            this.b_help.TabIndex = 1;
            this.b_help.Text = "?";
            this.b_help.UseVisualStyleBackColor = true;
            this.b_help.Click += new System.EventHandler( this.b_help_Click );
            // 
            // b_edit
            // 
            this.b_edit.Location = new System.Drawing.Point( 6, 116 );
            this.b_edit.Name = "b_edit";
            this.b_edit.Size = new System.Drawing.Size( 56, 24 );
            this.b_edit.TabIndex = 6;
            this.b_edit.Text = "Modifica";
            this.b_edit.UseVisualStyleBackColor = true;
            this.b_edit.Click += new System.EventHandler( this.b_edit_Click );
            // 
            // FormGestDT
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size( 284, 489 );
            this.Controls.Add( this.b_help );
            this.Controls.Add( this.b_annulla );
            this.Controls.Add( this.b_ok );
            this.Controls.Add( this.lv_campi );
            this.Controls.Add( this.gb_2 );
            this.Controls.Add( this.gb_1 );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGestDT";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestione tabelle dati";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.FormGestDT_FormClosing );
            this.Load += new System.EventHandler( this.FormGestDT_Load );
            this.Shown += new System.EventHandler( this.FormGestDT_Shown );
            this.gb_1.ResumeLayout( false );
            this.gb_1.PerformLayout();
            this.gb_2.ResumeLayout( false );
            this.gb_2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize) ( this.errorProvider1 ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.GroupBox gb_1;
        private System.Windows.Forms.TextBox tb_nome_tabella;
        private System.Windows.Forms.Label l_nome_tabella;
        private System.Windows.Forms.ComboBox cb_tabelle;
        private System.Windows.Forms.Label l_tabella;
        private System.Windows.Forms.GroupBox gb_2;
        private System.Windows.Forms.TextBox tb_nome_campo;
        private System.Windows.Forms.Label l_tipo_campo;
        private System.Windows.Forms.Label l_nome_campo;
        private System.Windows.Forms.ComboBox cb_tipo;
        private System.Windows.Forms.Button b_add;
        private System.Windows.Forms.ListView lv_campi;
        private System.Windows.Forms.ColumnHeader nome;
        private System.Windows.Forms.ColumnHeader tipo;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Button b_annulla;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem eliminaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem portaSuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem portaGiùToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.CheckBox ck_isTagField;
        private System.Windows.Forms.Button b_info_field;
        private System.Windows.Forms.Button b_help;
        private System.Windows.Forms.Button b_edit;
    }
}
