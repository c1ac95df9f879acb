/*
 * A read-only DataGrid column that draws each cell's value as text with a bitmap button at the
 * cell's right edge, and raises CellButtonClick when that button is pressed and released on the
 * same cell. The button images are loaded from assembly resources named through ButtonUpName and
 * ButtonDownName, and the taller of them sets the row's minimum height. SetDataGridInColumn wires
 * the grid's mouse events; MouseDown records the pressed row in clickRow and paints the down image
 * at once, and MouseUp restores the up image, decides whether to fire the event and clears
 * clickRow. Paint reads clickRow too, so a repaint during a press keeps showing the down image.
 * The editing overrides only trace.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TextButton
{
    /// <summary>
    /// Handler type for CellButtonClick; the event args are built from the pressed row and column.
    /// </summary>
    public delegate void CellButtonClickEventHandler(Object sender, CellButtonClickEventArgs e);
    public class DataGridSimpleTextButtonColumn : DataGridColumnStyle
    {
        private DataGrid grid;
        private String buttonUpName;
        private String buttonDownName;
        private Bitmap buttonUp;
        private Bitmap buttonDown;
        private Int32 minimumHeight;

        public event CellButtonClickEventHandler CellButtonClick;

        public override Boolean ReadOnly
        {
            // style only allows / permits readonly formatting
            get
            {
                return true;
            }
        }

        public String ButtonUpName
        {
            get
            {
                return buttonUpName;
            }

            set
            {
                buttonUpName = value;
                // The name must match a manifest resource name in this column's assembly exactly.
                Stream stream = this.GetType().Assembly.GetManifestResourceStream(value);
                buttonUp = new Bitmap(stream);
                // minimumHeight tracks the taller of the images loaded so far, e.g. up 16 px and
                // down 18 px gives 18.
                if (buttonDown == null)
                {
                    this.minimumHeight = buttonUp.Height;
                }
                else
                {
                    this.minimumHeight = Math.Max(buttonUp.Height, buttonDown.Height);
                }
            }
        }

        public String ButtonDownName
        {
            get
            {
                return buttonDownName;
            }

            set
            {
                buttonDownName = value;
                Stream stream = this.GetType().Assembly.GetManifestResourceStream(value);
                buttonDown = new Bitmap(stream);
                if (buttonUp == null)
                {
                    this.minimumHeight = buttonDown.Height;
                }
                else
                {
                    this.minimumHeight = Math.Max(buttonUp.Height, buttonDown.Height);
                }
            }
        }

        /// <summary>
        /// -1 means no button press is in progress; clickRow is the state shared by the mouse
        /// handlers and Paint.
        /// </summary>
        private Int32 clickColumn = -1;
        private Int32 clickRow = -1;

        public DataGridSimpleTextButtonColumn()
        {

        }

        protected override void Abort(Int32 rowNum)
        {
            Helper.Trace("Abort()", rowNum);
        }

        protected override Boolean Commit(CurrencyManager dataSource, Int32 rowNum)
        {
            Helper.Trace("Commit()", rowNum);
            // Returning false reports that no value was written back, which fits a column that
            // never edits.
            return false;
        }

        protected override void Edit(CurrencyManager source, Int32 rowNum,
            Rectangle bounds, Boolean readOnly, String instantText, Boolean cellIsVisible)
        {
            Helper.Trace("Edit()", rowNum, instantText);
        }

        protected override Int32 GetMinimumHeight()
        {
            // One pixel more than the tallest image, e.g. 18 gives a minimum row height of 19.
            return this.minimumHeight + 1;
        }

        protected override Int32 GetPreferredHeight(Graphics g, Object value)
        {
            Helper.Trace("GetPreferredHeight()", value);
            return 0;
        }

        protected override Size GetPreferredSize(Graphics g, Object value)
        {
            Helper.Trace("GetPreferredSize()", value);
            return new Size(0, 0);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, Int32 rowNum)
        {
            Paint(g, bounds, source, rowNum, false);
        }

        /// <summary>
        /// The passed brushes are ignored; colours come from the table style in the five-argument
        /// overload.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, Int32 rowNum, Brush backBrush, Brush foreBrush, Boolean alignToRight) { Paint(g, bounds, source, rowNum, alignToRight); }

        protected override void Paint(Graphics g, Rectangle bounds,
            CurrencyManager source, Int32 rowNum, Boolean alignToRight)
        {
            Object value = GetColumnValueAtRow(source, rowNum);
            String text;
            // Null and DBNull both show the column's NullText.
            if (value == null || value == DBNull.Value)
            {
                text = NullText;
            }
            else
            {
                text = value.ToString();
            }
            Brush backBrush = null;
            // Only the background follows selection; the text colour is the table's ForeColor in
            // both cases.
            if (this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
            {
                backBrush = new SolidBrush(DataGridTableStyle.SelectionBackColor);
            }
            else
            {
                backBrush = new SolidBrush(DataGridTableStyle.BackColor);
            }
            Brush foreBrush = new SolidBrush(DataGridTableStyle.ForeColor);
            g.FillRectangle(backBrush, bounds);
            // The text area is narrowed by the image width and the image is drawn at the narrowed
            // right edge, e.g. a 100 px cell with a 16 px image gets 84 px of text and the image
            // at x + 84.
            bounds.Width -= buttonDown.Width;
            g.DrawString(text, DataGridTableStyle.DataGrid.Font, foreBrush, bounds);
            backBrush.Dispose();
            foreBrush.Dispose();
            // Only the row is compared because clickRow is set only for presses in this column.
            if (clickRow == rowNum)
            {
                if (buttonDown != null)
                {
                    g.DrawImage(buttonDown, bounds.Right, bounds.Y);
                }
            }
            else
            {
                if (buttonUp != null)
                {
                    g.DrawImage(buttonUp, bounds.Right, bounds.Y);
                }
            }
        }

        protected override void SetDataGrid(DataGrid value)
        {
            Helper.Trace("SetDataGrid()", value);
            this.grid = value;
        }

        protected override void SetDataGridInColumn(DataGrid grid)
        {
            Helper.Trace("SetDataGridInColumn()", grid);
            // Handlers come off the old grid before going on the new one; a repeated call with the
            // same grid changes nothing, so events are never subscribed twice.
            if (grid != this.grid && this.grid != null)
            {
                this.grid.MouseDown -= new MouseEventHandler(grid_MouseDown);
                this.grid.MouseUp -= new MouseEventHandler(grid_MouseUp);
                this.grid = null;
            }
            if (grid != this.grid && grid != null)
            {
                grid.MouseDown += new MouseEventHandler(grid_MouseDown);
                grid.MouseUp += new MouseEventHandler(grid_MouseUp);
            }
            this.grid = grid;
        }

        private void grid_MouseDown(Object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo ht = grid.HitTest(new Point(e.X, e.Y));
            // The column index is looked up on every press, and presses outside this column or
            // outside a data row (row -1) are ignored.
            clickColumn = this.DataGridTableStyle.GridColumnStyles.IndexOf(this);
            if (ht.Column != clickColumn || ht.Row == -1)
            {
                return;
            }
            Rectangle cellBounds = grid.GetCellBounds(ht.Row, ht.Column);
            // Only the rightmost buttonUp.Width pixels count as the button, e.g. a cell ending at
            // 200 with a 16 px image accepts X from 184.
            cellBounds.Width -= buttonUp.Width;
            if (e.X < cellBounds.Right)
            {
                return;
            }
            clickRow = ht.Row;
            // Drawing straight onto the grid's window gives pressed feedback without waiting for a
            // repaint.
            Graphics g = Graphics.FromHwnd(grid.Handle);
            g.DrawImage(buttonDown, cellBounds.Right, cellBounds.Y);
            g.Dispose();
            // Capture keeps MouseUp coming to the grid even if the pointer is released outside it.
            grid.Capture = true;
        }

        private void grid_MouseUp(Object sender, MouseEventArgs e)
        {
            // A release with no recorded press in this column is ignored.
            if (clickRow == -1)
            {
                return;
            }
            grid.Capture = false;
            Rectangle cellBounds = grid.GetCellBounds(clickRow, clickColumn);
            Int32 x = cellBounds.Right - buttonUp.Width;
            Graphics g = Graphics.FromHwnd(grid.Handle);
            g.DrawImage(buttonUp, x, cellBounds.Y);
            g.Dispose();
            DataGrid.HitTestInfo ht = grid.HitTest(new Point(e.X, e.Y));
            // The event fires only if the release lands on the same cell within the button area;
            // otherwise the press is dropped, and clickRow is cleared either way.
            if (ht.Column == clickColumn && ht.Row == clickRow && e.X >= x && CellButtonClick != null)
            {
                this.CellButtonClick(this, new CellButtonClickEventArgs(clickRow, clickColumn));
            }
            clickRow = -1;
        }
    }
}
