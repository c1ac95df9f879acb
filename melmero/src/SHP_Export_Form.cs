/*
 * The dialog picks the shape type, the output file and the arc step. The constructor translates
 * every control's caption and fills the step box with the starting value, and the "..." button
 * fills the file box from a save dialog. On OK, the closing handler checks the file and the step.
 * Only when both pass does it copy them and the chosen type into the ShapeIO and PassoArchi;
 * otherwise it cancels the close so the user can correct the input.
 */
using System;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace melmero
{
    /// <summary>
    /// Export dialog of Start_SHP_Export: the shape type and the output file, set into the ShapeIO,
    /// and PassoArchi, the step with which arcs and circles are split into vertices.
    /// </summary>
    public class SHP_Export_Form : Form
    {
        IDizionarioMgd diz;
        GdtShapeIO.ShapeIO shp;
        /// <summary>
        /// Points is checked at start, so the point type applies unless the user picks another
        /// option.
        /// </summary>
        RadioButton rb_punti = new RadioButton { Text = "Punti", Left = 10, Top = 10, Checked = true };
        RadioButton rb_polilinee = new RadioButton { Text = "Polilinee", Left = 10, Top = 35 };
        RadioButton rb_poligoni = new RadioButton { Text = "Poligoni", Left = 10, Top = 60 };
        Label l_passo = new Label { Text = "Passo archi", Left = 10, Top = 93, Width = 100 };
        TextBox tb_passo = new TextBox { Left = 115, Top = 90, Width = 80 };
        TextBox tb_file = new TextBox { Left = 10, Top = 120, Width = 260 };
        Button b_file = new Button { Text = "...", Left = 275, Top = 119, Width = 30 };
        Button b_ok = new Button { Text = "OK", Left = 150, Top = 155, DialogResult = DialogResult.OK };
        Button b_annulla = new Button { Text = "Annulla", Left = 230, Top = 155, DialogResult = DialogResult.Cancel };

        /// <summary>
        /// Keeps the starting step until an accepted OK replaces it.
        /// </summary>
        public double PassoArchi { get; private set; }

        public SHP_Export_Form(IDizionarioMgd _diz, GdtShapeIO.ShapeIO _shp, string _pathcd, double _passoArchi)
        {
            diz = _diz;
            shp = _shp;
            PassoArchi = _passoArchi;
            Text = diz.TrMsg("Esportazione file shape");
            ClientSize = new System.Drawing.Size(315, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            foreach (Control c in new Control[] { rb_punti, rb_polilinee, rb_poligoni, l_passo, tb_passo, tb_file, b_file, b_ok, b_annulla })
            {
                c.Text = diz.TrMsg(c.Text);
                Controls.Add(c);
            }
            // Written with the current culture, which is the culture double.TryParse reads it back
            // with.
            tb_passo.Text = PassoArchi.ToString();
            AcceptButton = b_ok;
            CancelButton = b_annulla;
            b_file.Click += (s, e) =>
            {
                SaveFileDialog sfd = new SaveFileDialog { Filter = "SHP files (*.shp)|*.shp", RestoreDirectory = true };
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    tb_file.Text = sfd.FileName;
            };
            FormClosing += SHP_Export_Form_FormClosing;
        }

        void SHP_Export_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                return;
            double passo;
            // Rejects an empty file name and a step that is not a number or is not positive, such
            // as "abc", "0" or "-1".
            if (tb_file.Text == "" || !double.TryParse(tb_passo.Text, out passo) || passo <= 0)
            {
                MessageBox.Show(this, diz.TrMsg("Inserire il file e un passo archi maggiore di zero!"), diz.TrMsg("CIVIL Design"));
                // Keeps the dialog open so the user can correct the input.
                e.Cancel = true;
                return;
            }
            PassoArchi = passo;
            shp.PassoArchi = passo;
            shp.FileName = tb_file.Text;
            // Polygon is chosen when neither points nor polylines is checked.
            shp.Tipo = rb_punti.Checked ? GdtShapeIO.TIPO_SHAPE.POINT : rb_polilinee.Checked ? GdtShapeIO.TIPO_SHAPE.POLYLINE : GdtShapeIO.TIPO_SHAPE.POLYGON;
        }
    }
}
