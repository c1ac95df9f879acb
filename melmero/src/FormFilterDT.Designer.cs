namespace melmero
{
    partial class FormFilterDT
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
            this.lv_campi = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.cb_tabelle = new System.Windows.Forms.ComboBox();
            this.l_tabella = new System.Windows.Forms.Label();
            this.gb_filtro = new System.Windows.Forms.GroupBox();
            this.l_resFiltro = new System.Windows.Forms.Label();
            this.b_applicaFiltro = new System.Windows.Forms.Button();
            this.cb_operatore = new System.Windows.Forms.ComboBox();
            this.tb_valore2 = new System.Windows.Forms.TextBox();
            this.tb_valore1 = new System.Windows.Forms.TextBox();
            this.tb_nome = new System.Windows.Forms.TextBox();
            this.l_valore2 = new System.Windows.Forms.Label();
            this.l_valore1 = new System.Windows.Forms.Label();
            this.l_operatore = new System.Windows.Forms.Label();
            this.l_nome = new System.Windows.Forms.Label();
            this.gb_azione = new System.Windows.Forms.GroupBox();
            this.l_scegliColore = new System.Windows.Forms.Label();
            this.b_color = new System.Windows.Forms.Button();
            this.cb_layers = new System.Windows.Forms.ComboBox();
            this.rb_layer = new System.Windows.Forms.RadioButton();
            this.rb_color = new System.Windows.Forms.RadioButton();
            this.rb_delete = new System.Windows.Forms.RadioButton();
            this.b_ApplicaAzione = new System.Windows.Forms.Button();
            this.b_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.gb_filtro.SuspendLayout();
            this.gb_azione.SuspendLayout();
            this.SuspendLayout();
            // 
            // lv_campi
            // 
            this.lv_campi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_campi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lv_campi.FullRowSelect = true;
            this.lv_campi.GridLines = true;
            this.lv_campi.HideSelection = false;
            this.lv_campi.Location = new System.Drawing.Point(3, 33);
            this.lv_campi.MultiSelect = false;
            this.lv_campi.Name = "lv_campi";
            this.lv_campi.Size = new System.Drawing.Size(264, 213);
            this.lv_campi.TabIndex = 0;
            this.lv_campi.UseCompatibleStateImageBehavior = false;
            this.lv_campi.View = System.Windows.Forms.View.Details;
            this.lv_campi.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lv_campi_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nome";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Tipo";
            this.columnHeader2.Width = 100;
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
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gb_azione);
            this.splitContainer1.Size = new System.Drawing.Size(494, 341);
            this.splitContainer1.SplitterDistance = 247;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.cb_tabelle);
            this.splitContainer2.Panel1.Controls.Add(this.l_tabella);
            this.splitContainer2.Panel1.Controls.Add(this.lv_campi);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.gb_filtro);
            this.splitContainer2.Size = new System.Drawing.Size(494, 247);
            this.splitContainer2.SplitterDistance = 270;
            this.splitContainer2.TabIndex = 1;
            // 
            // cb_tabelle
            // 
            this.cb_tabelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_tabelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_tabelle.FormattingEnabled = true;
            this.cb_tabelle.Location = new System.Drawing.Point(65, 6);
            this.cb_tabelle.Name = "cb_tabelle";
            this.cb_tabelle.Size = new System.Drawing.Size(202, 21);
            this.cb_tabelle.TabIndex = 2;
            this.cb_tabelle.SelectedIndexChanged += new System.EventHandler(this.cb_tabelle_SelectedIndexChanged);
            // 
            // l_tabella
            // 
            this.l_tabella.AutoSize = true;
            this.l_tabella.Location = new System.Drawing.Point(6, 9);
            this.l_tabella.Name = "l_tabella";
            this.l_tabella.Size = new System.Drawing.Size(42, 13);
            this.l_tabella.TabIndex = 1;
            this.l_tabella.Text = "Tabella";
            // 
            // gb_filtro
            // 
            this.gb_filtro.Controls.Add(this.l_resFiltro);
            this.gb_filtro.Controls.Add(this.b_applicaFiltro);
            this.gb_filtro.Controls.Add(this.cb_operatore);
            this.gb_filtro.Controls.Add(this.tb_valore2);
            this.gb_filtro.Controls.Add(this.tb_valore1);
            this.gb_filtro.Controls.Add(this.tb_nome);
            this.gb_filtro.Controls.Add(this.l_valore2);
            this.gb_filtro.Controls.Add(this.l_valore1);
            this.gb_filtro.Controls.Add(this.l_operatore);
            this.gb_filtro.Controls.Add(this.l_nome);
            this.gb_filtro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_filtro.Location = new System.Drawing.Point(0, 0);
            this.gb_filtro.Name = "gb_filtro";
            this.gb_filtro.Size = new System.Drawing.Size(220, 247);
            this.gb_filtro.TabIndex = 0;
            this.gb_filtro.TabStop = false;
            this.gb_filtro.Text = "Filtro";
            // 
            // l_resFiltro
            // 
            this.l_resFiltro.AutoSize = true;
            this.l_resFiltro.Location = new System.Drawing.Point(9, 206);
            this.l_resFiltro.Name = "l_resFiltro";
            this.l_resFiltro.Size = new System.Drawing.Size(70, 13);
            this.l_resFiltro.TabIndex = 4;
            this.l_resFiltro.Text = "Risultato filtro";
            // 
            // b_applicaFiltro
            // 
            this.b_applicaFiltro.Location = new System.Drawing.Point(9, 171);
            this.b_applicaFiltro.Name = "b_applicaFiltro";
            this.b_applicaFiltro.Size = new System.Drawing.Size(204, 23);
            this.b_applicaFiltro.TabIndex = 3;
            this.b_applicaFiltro.Text = "Applica filtro";
            this.b_applicaFiltro.UseVisualStyleBackColor = true;
            this.b_applicaFiltro.Click += new System.EventHandler(this.b_applicaFiltro_Click);
            // 
            // cb_operatore
            // 
            this.cb_operatore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_operatore.FormattingEnabled = true;
            this.cb_operatore.Location = new System.Drawing.Point(92, 61);
            this.cb_operatore.Name = "cb_operatore";
            this.cb_operatore.Size = new System.Drawing.Size(121, 21);
            this.cb_operatore.TabIndex = 2;
            this.cb_operatore.SelectedIndexChanged += new System.EventHandler(this.cb_operatore_SelectedIndexChanged);
            // 
            // tb_valore2
            // 
            this.tb_valore2.Location = new System.Drawing.Point(92, 136);
            this.tb_valore2.Name = "tb_valore2";
            this.tb_valore2.Size = new System.Drawing.Size(121, 20);
            this.tb_valore2.TabIndex = 1;
            // 
            // tb_valore1
            // 
            this.tb_valore1.Location = new System.Drawing.Point(92, 99);
            this.tb_valore1.Name = "tb_valore1";
            this.tb_valore1.Size = new System.Drawing.Size(121, 20);
            this.tb_valore1.TabIndex = 1;
            // 
            // tb_nome
            // 
            this.tb_nome.Location = new System.Drawing.Point(92, 24);
            this.tb_nome.Name = "tb_nome";
            this.tb_nome.ReadOnly = true;
            this.tb_nome.Size = new System.Drawing.Size(121, 20);
            this.tb_nome.TabIndex = 1;
            // 
            // l_valore2
            // 
            this.l_valore2.AutoSize = true;
            this.l_valore2.Location = new System.Drawing.Point(9, 139);
            this.l_valore2.Name = "l_valore2";
            this.l_valore2.Size = new System.Drawing.Size(37, 13);
            this.l_valore2.TabIndex = 0;
            this.l_valore2.Text = "Valore";
            // 
            // l_valore1
            // 
            this.l_valore1.AutoSize = true;
            this.l_valore1.Location = new System.Drawing.Point(9, 102);
            this.l_valore1.Name = "l_valore1";
            this.l_valore1.Size = new System.Drawing.Size(37, 13);
            this.l_valore1.TabIndex = 0;
            this.l_valore1.Text = "Valore";
            // 
            // l_operatore
            // 
            this.l_operatore.AutoSize = true;
            this.l_operatore.Location = new System.Drawing.Point(9, 65);
            this.l_operatore.Name = "l_operatore";
            this.l_operatore.Size = new System.Drawing.Size(54, 13);
            this.l_operatore.TabIndex = 0;
            this.l_operatore.Text = "Operatore";
            // 
            // l_nome
            // 
            this.l_nome.AutoSize = true;
            this.l_nome.Location = new System.Drawing.Point(9, 28);
            this.l_nome.Name = "l_nome";
            this.l_nome.Size = new System.Drawing.Size(70, 13);
            this.l_nome.TabIndex = 0;
            this.l_nome.Text = "Nome campo";
            // 
            // gb_azione
            // 
            this.gb_azione.Controls.Add(this.l_scegliColore);
            this.gb_azione.Controls.Add(this.b_color);
            this.gb_azione.Controls.Add(this.cb_layers);
            this.gb_azione.Controls.Add(this.rb_layer);
            this.gb_azione.Controls.Add(this.rb_color);
            this.gb_azione.Controls.Add(this.rb_delete);
            this.gb_azione.Controls.Add(this.b_ApplicaAzione);
            this.gb_azione.Controls.Add(this.b_OK);
            this.gb_azione.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_azione.Location = new System.Drawing.Point(0, 0);
            this.gb_azione.Name = "gb_azione";
            this.gb_azione.Size = new System.Drawing.Size(494, 93);
            this.gb_azione.TabIndex = 0;
            this.gb_azione.TabStop = false;
            this.gb_azione.Text = "Azione sulle entità";
            // 
            // l_scegliColore
            // 
            this.l_scegliColore.AutoSize = true;
            this.l_scegliColore.Location = new System.Drawing.Point(194, 48);
            this.l_scegliColore.Name = "l_scegliColore";
            this.l_scegliColore.Size = new System.Drawing.Size(68, 13);
            this.l_scegliColore.TabIndex = 6;
            this.l_scegliColore.Text = "Scegli colore";
            // 
            // b_color
            // 
            this.b_color.Location = new System.Drawing.Point(268, 43);
            this.b_color.Name = "b_color";
            this.b_color.Size = new System.Drawing.Size(52, 23);
            this.b_color.TabIndex = 5;
            this.b_color.UseVisualStyleBackColor = true;
            this.b_color.Click += new System.EventHandler(this.b_color_Click);
            // 
            // cb_layers
            // 
            this.cb_layers.FormattingEnabled = true;
            this.cb_layers.Location = new System.Drawing.Point(115, 18);
            this.cb_layers.Name = "cb_layers";
            this.cb_layers.Size = new System.Drawing.Size(205, 21);
            this.cb_layers.TabIndex = 4;
            // 
            // rb_layer
            // 
            this.rb_layer.AutoSize = true;
            this.rb_layer.Location = new System.Drawing.Point(12, 19);
            this.rb_layer.Name = "rb_layer";
            this.rb_layer.Size = new System.Drawing.Size(97, 17);
            this.rb_layer.TabIndex = 3;
            this.rb_layer.TabStop = true;
            this.rb_layer.Text = "Sposta su layer";
            this.rb_layer.UseVisualStyleBackColor = true;
            this.rb_layer.CheckedChanged += new System.EventHandler(this.rb_action_changing);
            // 
            // rb_color
            // 
            this.rb_color.AutoSize = true;
            this.rb_color.Location = new System.Drawing.Point(12, 46);
            this.rb_color.Name = "rb_color";
            this.rb_color.Size = new System.Drawing.Size(98, 17);
            this.rb_color.TabIndex = 2;
            this.rb_color.TabStop = true;
            this.rb_color.Text = "Assegna colore";
            this.rb_color.UseVisualStyleBackColor = true;
            this.rb_color.CheckedChanged += new System.EventHandler(this.rb_action_changing);
            // 
            // rb_delete
            // 
            this.rb_delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_delete.AutoSize = true;
            this.rb_delete.Location = new System.Drawing.Point(12, 70);
            this.rb_delete.Name = "rb_delete";
            this.rb_delete.Size = new System.Drawing.Size(95, 17);
            this.rb_delete.TabIndex = 2;
            this.rb_delete.TabStop = true;
            this.rb_delete.Text = "Cancella entità";
            this.rb_delete.UseVisualStyleBackColor = true;
            this.rb_delete.CheckedChanged += new System.EventHandler(this.rb_action_changing);
            // 
            // b_ApplicaAzione
            // 
            this.b_ApplicaAzione.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ApplicaAzione.Location = new System.Drawing.Point(366, 10);
            this.b_ApplicaAzione.Name = "b_ApplicaAzione";
            this.b_ApplicaAzione.Size = new System.Drawing.Size(116, 46);
            this.b_ApplicaAzione.TabIndex = 1;
            this.b_ApplicaAzione.Text = "APPLICA AZIONE";
            this.b_ApplicaAzione.UseVisualStyleBackColor = true;
            this.b_ApplicaAzione.Click += new System.EventHandler(this.b_ApplicaAzione_Click);
            // 
            // b_OK
            // 
            this.b_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_OK.Location = new System.Drawing.Point(366, 62);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(116, 23);
            this.b_OK.TabIndex = 0;
            this.b_OK.Text = "Esci";
            this.b_OK.UseVisualStyleBackColor = true;
            // 
            // FormFilterDT
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(494, 341);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(510, 380);
            this.Name = "FormFilterDT";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Filtra entità da tabella dati";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FormFilterDT_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFilterDT_FormClosing);
            this.Load += new System.EventHandler(this.FormFilterDT_Load);
            this.Shown += new System.EventHandler(this.FormFilterDT_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.gb_filtro.ResumeLayout(false);
            this.gb_filtro.PerformLayout();
            this.gb_azione.ResumeLayout(false);
            this.gb_azione.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView lv_campi;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ComboBox cb_tabelle;
        private System.Windows.Forms.Label l_tabella;
        private System.Windows.Forms.GroupBox gb_filtro;
        private System.Windows.Forms.Button b_applicaFiltro;
        private System.Windows.Forms.ComboBox cb_operatore;
        private System.Windows.Forms.TextBox tb_valore2;
        private System.Windows.Forms.TextBox tb_valore1;
        private System.Windows.Forms.TextBox tb_nome;
        private System.Windows.Forms.Label l_valore2;
        private System.Windows.Forms.Label l_valore1;
        private System.Windows.Forms.Label l_operatore;
        private System.Windows.Forms.Label l_nome;
        private System.Windows.Forms.GroupBox gb_azione;
        private System.Windows.Forms.Label l_resFiltro;
        private System.Windows.Forms.Button b_ApplicaAzione;
        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Button b_color;
        private System.Windows.Forms.ComboBox cb_layers;
        private System.Windows.Forms.RadioButton rb_layer;
        private System.Windows.Forms.RadioButton rb_color;
        private System.Windows.Forms.RadioButton rb_delete;
        private System.Windows.Forms.Label l_scegliColore;
    }
}
