/*
 * Modal dialog that asks for a table name, read by the caller through NomeTabella after it closes;
 * pressing OK with an empty text box shows a translated warning and cancels the close, while
 * Annulla closes without any check.
 */
using System.Windows.Forms;

using Quatania.CDTranslatorMgd;
using DotSpatial.Data;
using DotSpatial.Topology;

namespace melmero
{
    public partial class FormAskValue : Form
    {
        private IDizionarioMgd diz;
        public string NomeTabella { get { return tb_nome.Text; } }

        public FormAskValue(IDizionarioMgd _diz)
        {
            InitializeComponent();
            this.diz = _diz;

        }

        private void FormAskValue_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult==DialogResult.OK)
            {
                if (tb_nome.Text == "")
                {
                    MessageBox.Show(null, diz.TrMsg("Inserire un nome per la tabella!"), diz.TrMsg("CIVIL Design"));
                    // Cancelling keeps the dialog open so the user can type a name.
                    e.Cancel = true;                    
                }       
            }
        }
            
    }
}
