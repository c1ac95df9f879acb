namespace melmero
{
    partial class FormAskValue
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
            this.b_OK = new System.Windows.Forms.Button();
            this.b_Annulla = new System.Windows.Forms.Button();
            this.tb_nome = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // b_OK
            // 
            this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_OK.Location = new System.Drawing.Point(52, 57);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(75, 23);
            this.b_OK.TabIndex = 0;
            this.b_OK.Text = "OK";
            this.b_OK.UseVisualStyleBackColor = true;
            // 
            // b_Annulla
            // 
            this.b_Annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Annulla.Location = new System.Drawing.Point(133, 57);
            this.b_Annulla.Name = "b_Annulla";
            this.b_Annulla.Size = new System.Drawing.Size(75, 23);
            this.b_Annulla.TabIndex = 0;
            this.b_Annulla.Text = "Annulla";
            this.b_Annulla.UseVisualStyleBackColor = true;
            // 
            // tb_nome
            // 
            this.tb_nome.Location = new System.Drawing.Point(12, 21);
            this.tb_nome.Name = "tb_nome";
            this.tb_nome.Size = new System.Drawing.Size(237, 20);
            this.tb_nome.TabIndex = 1;
            // 
            // FormAskValue
            // 
            this.AcceptButton = this.b_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_Annulla;
            this.ClientSize = new System.Drawing.Size(261, 92);
            this.Controls.Add(this.tb_nome);
            this.Controls.Add(this.b_Annulla);
            this.Controls.Add(this.b_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAskValue";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inserire un nome per la tabella";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAskValue_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Button b_Annulla;
        private System.Windows.Forms.TextBox tb_nome;
    }
}
