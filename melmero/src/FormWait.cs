/*
 * A fixed progress dialog with no close box. Its caption and message are translated when a
 * dictionary is given, and the bar sits under the message. Callers advance it with PerformStep,
 * restart it with ResetBar, or change its style.
 */
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace melmero
{
    /// <summary>
    /// Progress dialog shown while points, images and shapes are drawn: a caption, a message and a
    /// bar of max steps.
    /// </summary>
    public class FormWait : Form
    {
        ProgressBar pb = new ProgressBar { Dock = DockStyle.Bottom, Step = 1 };
        Label l_msg = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public FormWait(int max, string titolo, string messaggio, IDizionarioMgd diz)
        {
            Text = diz != null ? diz.TrMsg(titolo) : titolo;
            l_msg.Text = diz != null ? diz.TrMsg(messaggio) : messaggio;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // Without a control box, the user cannot close the dialog while the work is running.
            ControlBox = false;
            ClientSize = new System.Drawing.Size(320, 70);
            Controls.Add(l_msg);
            Controls.Add(pb);
            ResetBar(max);
        }

        public void SetBarStyle(ProgressBarStyle style) { pb.Style = style; }

        public void ResetBar(int max)
        {
            // A max of zero or less becomes 1, so the bar always has a valid range.
            pb.Maximum = max > 0 ? max : 1;
            pb.Value = 0;
        }

        public void PerformStep()
        {
            pb.PerformStep();
            // Pumps the message queue so the dialog repaints during the caller's loop; other
            // pending input is processed as well.
            Application.DoEvents();
        }
    }
}
