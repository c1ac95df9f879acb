/*
 * Lets the user choose between importing from a file or from a WFS, WCS or WMS web service, and
 * exposes the choice as a REQUEST_TYPE. Every CheckedChanged handler calls RadioChanged, which
 * sets the request type, enables the service group only for service imports and stores the choice
 * in a static index. The constructor reads that index back, so a later dialog opens on the last
 * choice. The caller reads ReqType after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;

namespace melmero
{
	/// <summary>
	/// Descrizione di riepilogo per CDImportForm.
	/// </summary>
	public class CDImportForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Used only to translate the help topic name in bt_Help_Click.
        /// </summary>
        private IDizionarioMgd diz;
        /// <summary>
        /// Shared by all instances, with 0 for file, 1 for WFS, 2 for WCS and 3 for WMS.
        /// </summary>
        private static int rbSelected=0;
        /// <summary>
        /// Holds the enum's default value until RadioChanged first runs.
        /// </summary>
        private REQUEST_TYPE reqType;
        private System.ComponentModel.IContainer components;


        #region costruttore e proprietà

		public CDImportForm(IDizionarioMgd _diz)
		{
			//
			// Necessario per il supporto di Progettazione finestre
			//
			InitializeComponent();

            this.diz = _diz;
            // InitializeComponent checks rb_file and rb_WFS before the handlers are wired, so
            // these branches restore the stored choice. For example, if rbSelected is 3, rb_WMS
            // and rb_service end up checked and ReqType is SERVICE_WMS.
            if (rbSelected == 0)
            {
                this.rb_file.Checked = true;
                this.rb_service.Checked = false;
                RadioChanged();

            }
            else if (rbSelected == 1)
            {
                this.rb_WFS.Checked = true;
                this.rb_service.Checked = true;
                RadioChanged();

            }
            if (rbSelected == 2)
            {
                this.rb_WCS.Checked = true;
                this.rb_service.Checked = true;
                RadioChanged();
            }
            if (rbSelected == 3)
            {
                this.rb_WMS.Checked = true;
                this.rb_service.Checked = true;
                RadioChanged();
            }
        }

        public REQUEST_TYPE ReqType
        {
            get 
            {
                return reqType;
            }
            set
            {
                reqType= value;
            }
        }

        #endregion

        #region metodi di gestione dei radioButton

        private void rb_file_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioChanged();
        }

        private void rb_service_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioChanged();
        }

        private void rb_WFS_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioChanged();
        }

        private void rb_WCS_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioChanged();
        }

        private void rb_WMS_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioChanged();
        }

        /// <summary>
        /// Setting Checked here can raise CheckedChanged and call this method again before the
        /// current call finishes.
        /// </summary>
        private void RadioChanged()
        {
            if (this.rb_file.Checked == true)
            {
                rbSelected = 0;
                this.reqType = REQUEST_TYPE.FILE;
                // The service buttons keep their checks while the group is disabled, so switching
                // back to a service import restores the earlier service type.
                groupBox1.Enabled = false;
                this.rb_service.Checked = false;
            }
            else if (this.rb_service.Checked == true)
            {
                this.groupBox1.Enabled = true;
                this.rb_file.Checked = false;

                // If none of the three service buttons is checked, reqType and rbSelected keep
                // their previous values.
                if (this.rb_WFS.Checked == true)
                {
                    rbSelected = 1;
                    reqType = REQUEST_TYPE.SERVICE_WFS;
                    this.rb_WCS.Checked = false;
                    this.rb_WMS.Checked = false;
                }
                else if (this.rb_WCS.Checked == true)
                {
                    rbSelected = 2;
                    reqType = REQUEST_TYPE.SERVICE_WCS;
                    this.rb_WFS.Checked = false;
                    this.rb_WMS.Checked = false;
                }
                else if (this.rb_WMS.Checked == true)
                {
                    rbSelected = 3;
                    reqType = REQUEST_TYPE.SERVICE_WMS;
                    this.rb_WFS.Checked = false;
                    this.rb_WCS.Checked = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The designer components are released only on explicit disposal, but base disposal
			// runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
            this.rb_file = new System.Windows.Forms.RadioButton();
            this.rb_service = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rb_WCS = new System.Windows.Forms.RadioButton();
            this.rb_WMS = new System.Windows.Forms.RadioButton();
            this.rb_WFS = new System.Windows.Forms.RadioButton();
            this.bt_OK = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.bt_Help = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rb_file
            // 
            this.rb_file.AutoSize = true;
            this.rb_file.Checked = true;
            this.rb_file.Location = new System.Drawing.Point(12, 12);
            this.rb_file.Name = "rb_file";
            this.rb_file.Size = new System.Drawing.Size(91, 17);
            this.rb_file.TabIndex = 0;
            this.rb_file.TabStop = true;
            this.rb_file.Text = "Importa da file";
            this.rb_file.UseVisualStyleBackColor = true;
            this.rb_file.CheckedChanged += new System.EventHandler(this.rb_file_CheckedChanged);
            // 
            // rb_service
            // 
            this.rb_service.AutoSize = true;
            this.rb_service.Location = new System.Drawing.Point(12, 42);
            this.rb_service.Name = "rb_service";
            this.rb_service.Size = new System.Drawing.Size(140, 17);
            this.rb_service.TabIndex = 1;
            this.rb_service.TabStop = true;
            this.rb_service.Text = "Importa da Web Service";
            this.rb_service.UseVisualStyleBackColor = true;
            this.rb_service.CheckedChanged += new System.EventHandler(this.rb_service_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rb_WCS);
            this.groupBox1.Controls.Add(this.rb_WMS);
            this.groupBox1.Controls.Add(this.rb_WFS);
            this.groupBox1.Location = new System.Drawing.Point(12, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(218, 97);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // rb_WCS
            // 
            this.rb_WCS.AutoSize = true;
            this.rb_WCS.Location = new System.Drawing.Point(6, 42);
            this.rb_WCS.Name = "rb_WCS";
            this.rb_WCS.Size = new System.Drawing.Size(204, 17);
            this.rb_WCS.TabIndex = 1;
            this.rb_WCS.TabStop = true;
            this.rb_WCS.Text = "Servizi WCS (Web Coverage Service)";
            this.rb_WCS.UseVisualStyleBackColor = true;
            this.rb_WCS.CheckedChanged += new System.EventHandler(this.rb_WCS_CheckedChanged);
            // 
            // rb_WMS
            // 
            this.rb_WMS.AutoSize = true;
            this.rb_WMS.Location = new System.Drawing.Point(6, 65);
            this.rb_WMS.Name = "rb_WMS";
            this.rb_WMS.Size = new System.Drawing.Size(181, 17);
            this.rb_WMS.TabIndex = 2;
            this.rb_WMS.TabStop = true;
            this.rb_WMS.Text = "Servizi WMS (Web Map Service)";
            this.rb_WMS.UseVisualStyleBackColor = true;
            this.rb_WMS.CheckedChanged += new System.EventHandler(this.rb_WMS_CheckedChanged);
            // 
            // rb_WFS
            // 
            this.rb_WFS.AutoSize = true;
            this.rb_WFS.Checked = true;
            this.rb_WFS.Location = new System.Drawing.Point(6, 19);
            this.rb_WFS.Name = "rb_WFS";
            this.rb_WFS.Size = new System.Drawing.Size(193, 17);
            this.rb_WFS.TabIndex = 0;
            this.rb_WFS.TabStop = true;
            this.rb_WFS.Text = "Servizi WFS (Web Feature Service)";
            this.rb_WFS.UseVisualStyleBackColor = true;
            this.rb_WFS.CheckedChanged += new System.EventHandler(this.rb_WFS_CheckedChanged);
            // 
            // bt_OK
            // 
            this.bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_OK.Location = new System.Drawing.Point(12, 174);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(55, 23);
            this.bt_OK.TabIndex = 2;
            this.bt_OK.Text = "OK";
            this.bt_OK.UseVisualStyleBackColor = true;
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Location = new System.Drawing.Point(93, 174);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(55, 23);
            this.bt_Cancel.TabIndex = 3;
            this.bt_Cancel.Text = "Annulla";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            // 
            // bt_Help
            // 
            this.bt_Help.Location = new System.Drawing.Point(174, 174);
            this.bt_Help.Name = "bt_Help";
            this.bt_Help.Size = new System.Drawing.Size(55, 23);
            this.bt_Help.TabIndex = 4;
            this.bt_Help.Text = "?";
            this.bt_Help.UseVisualStyleBackColor = true;
            this.bt_Help.Click += new System.EventHandler(this.bt_Help_Click);
            // 
            // CDImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(242, 203);
            this.Controls.Add(this.bt_Help);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rb_service);
            this.Controls.Add(this.rb_file);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CDImportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importa...";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        #region eventi visuali
        private void bt_Help_Click(object sender, System.EventArgs e)
        {
            // The help path is appended directly to the result of GetCDPath, with no separator
            // added.
            string shelp = CDProjectManager.Utils().GetCDPath()+"help\\cdhelp.chm";
            System.Windows.Forms.Help.ShowHelp(this, shelp, diz.TrMsg("Importa_altri_formati_cdimport_.htm"));
        }
        #endregion

        #region codice bottoni spostato sul pannello di riferimento
        /// <summary>
        /// rb_file and rb_service share the form as parent, while the three service buttons inside
        /// groupBox1 form their own group.
        /// </summary>
        private System.Windows.Forms.RadioButton rb_file;
        private System.Windows.Forms.RadioButton rb_service;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rb_WCS;
        private System.Windows.Forms.RadioButton rb_WMS;
        private System.Windows.Forms.RadioButton rb_WFS;
        private System.Windows.Forms.Button bt_OK;
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.Button bt_Help;
        #endregion
    }
}
