/*
 * Ties a drop-down list and a lock button to the palette set returned by
 * CDProjectManager.getPropertyPaletteSet(). Choosing an item stores its index in the set's
 * ComboIndex and raises OnComboChanged, while the lock button flips the set's Locked flag through
 * setLock, which disables or enables the list and swaps the icon. Resizing stretches the list and
 * keeps the button at its right edge.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace Quatania.ProjectManager
{
    public partial class HeaderCtrl : UserControl
    {
        public delegate void ComboChangedEventHandler(string paletteName);
        /// <summary>
        /// Handlers receive this control's Name, not the text of the chosen item.
        /// </summary>
        public event ComboChangedEventHandler OnComboChanged;

        private int _paletteIndex;

        // COSTRUTTORE HEADER PALETTE =============================================================
        public HeaderCtrl(int paletteIndex)
        {
            InitializeComponent();

            _paletteIndex = paletteIndex;
        }

        // COMBO SELEZIONE CONTENUTI
        public int caricaComboSelezione(ArrayList insiemeDiSelezione, int currIndex)
        {
            comboBoxSelezione.Items.Clear();
            // Each element is cast to string, so a non-string entry throws InvalidCastException.
            foreach (string nome in insiemeDiSelezione)
            {
                comboBoxSelezione.Items.Add(nome);
            }
            // An out-of-range index leaves the list with nothing selected, since Clear already
            // dropped the selection; with 3 items, currIndex 3 selects nothing.
            if (currIndex >= 0 && currIndex < comboBoxSelezione.Items.Count)
            {
                comboBoxSelezione.SelectedIndex = currIndex;
            }

            return 1;
        }

        // SETTA PALETTESET COMBO 
        public void setComboSelezioneIndex(int index)
        {
            // A value outside -1 to Items.Count - 1 throws ArgumentOutOfRangeException.
            comboBoxSelezione.SelectedIndex = index;
        }

        // GET PALETTESET COMBO INDEX
        public int getComboSelezioneIndex()
        {
            return comboBoxSelezione.SelectedIndex;
        }

        // SET LOCK
        public void setLock(bool locked)
        {
            CDProjectManager.getPropertyPaletteSet().Locked = locked;
            // The combo and icon follow the value read back from the palette set; the old icon is
            // released.
            this.buttonLock.Image?.Dispose();
            if (CDProjectManager.getPropertyPaletteSet().Locked)
            {
                this.comboBoxSelezione.Enabled = false;
                this.buttonLock.Image = Properties.Resources.lockClose.ToBitmap();
            }
            else
            {
                this.comboBoxSelezione.Enabled = true;
                this.buttonLock.Image = Properties.Resources.lockOpen.ToBitmap();
            }
        }

        // EVENTI HEADER CONTROL *********************************************************************

        // CHANGE SELEZIONE COMBO -----------------------------------------------------
        private void comboBoxSelezione_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also runs when the index is set from code, such as in caricaComboSelezione or
            // setComboSelezioneIndex.
            CDProjectManager.getPropertyPaletteSet().ComboIndex = this.comboBoxSelezione.SelectedIndex;
            if (OnComboChanged != null)
                OnComboChanged(this.Name);
        }

        // CLICK ON LOCK -------------------------------------------------------------
        private void buttonLock_Click(object sender, EventArgs e)
        {
            this.setLock(!CDProjectManager.getPropertyPaletteSet().Locked);
        }

        // SIZECHANGE HEADER CONTROL -------------------------------------------------
        private void HeaderCtrl_SizeChanged(object sender, EventArgs e)
        {
            // With the designer's 230-pixel width and default 3-pixel margins, the width is 230 -
            // 3 - 22 - 3 - 6 = 196.
            comboBoxSelezione.Width = (this.ClientSize.Width - 
                this.comboBoxSelezione.Left - 
                this.buttonLock.Width - 
                this.comboBoxSelezione.Margin.Right - 
                this.buttonLock.Margin.Horizontal);
            // With the same figures, the button goes to 3 + 196 + 3 + 3 = 205, just right of the
            // list.
            buttonLock.Left = (this.comboBoxSelezione.Right + 
                this.comboBoxSelezione.Margin.Right + 
                this.buttonLock.Margin.Left);
        }

    }
}
