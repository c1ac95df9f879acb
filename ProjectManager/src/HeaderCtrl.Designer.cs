namespace Quatania.ProjectManager
{
    partial class HeaderCtrl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.comboBoxSelezione = new System.Windows.Forms.ComboBox();
            this.buttonLock = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxSelezione
            // 
            this.comboBoxSelezione.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSelezione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelezione.FormattingEnabled = true;
            this.comboBoxSelezione.Location = new System.Drawing.Point(3, 4);
            this.comboBoxSelezione.Name = "comboBoxSelezione";
            this.comboBoxSelezione.Size = new System.Drawing.Size(196, 21);
            this.comboBoxSelezione.TabIndex = 1;
            this.comboBoxSelezione.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelezione_SelectedIndexChanged);
            // 
            // buttonLock
            // 
            this.buttonLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLock.AutoSize = true;
            this.buttonLock.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLock.Location = new System.Drawing.Point(205, 3);
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.Size = new System.Drawing.Size(22, 22);
            this.buttonLock.TabIndex = 2;
            this.buttonLock.UseVisualStyleBackColor = true;
            this.buttonLock.Click += new System.EventHandler(this.buttonLock_Click);
            // 
            // HeaderCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonLock);
            this.Controls.Add(this.comboBoxSelezione);
            this.Name = "HeaderCtrl";
            this.Size = new System.Drawing.Size(230, 30);
            this.SizeChanged += new System.EventHandler(this.HeaderCtrl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxSelezione;
        private System.Windows.Forms.Button buttonLock;
    }
}
