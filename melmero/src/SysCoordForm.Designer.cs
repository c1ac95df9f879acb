namespace melmero
{
    partial class SysCoordForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.buttonSys = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_sys = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonSys
            // 
            this.buttonSys.Location = new System.Drawing.Point(389, 25);
            this.buttonSys.Name = "buttonSys";
            this.buttonSys.Size = new System.Drawing.Size(75, 23);
            this.buttonSys.TabIndex = 56;
            this.buttonSys.Text = "...";
            this.buttonSys.UseVisualStyleBackColor = true;
            this.buttonSys.Click += new System.EventHandler(this.buttonSys_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(148, 13);
            this.label3.TabIndex = 53;
            this.label3.Text = "Sistema locale di destinazione";
            // 
            // tb_sys
            // 
            this.tb_sys.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_sys.BackColor = System.Drawing.SystemColors.Window;
            this.tb_sys.Cursor = System.Windows.Forms.Cursors.No;
            this.tb_sys.Location = new System.Drawing.Point(15, 27);
            this.tb_sys.Name = "tb_sys";
            this.tb_sys.ReadOnly = true;
            this.tb_sys.Size = new System.Drawing.Size(356, 20);
            this.tb_sys.TabIndex = 52;
            this.tb_sys.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(144, 66);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 58;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(254, 66);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 58;
            this.buttonCancel.Text = "Annulla";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SysCoordForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(473, 96);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonSys);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_sys);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SysCoordForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importazione...";
            this.Load += new System.EventHandler(this.SysCoordForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonSys;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_sys;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
