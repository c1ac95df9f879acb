/*
 * A DataGridColumnStyle that paints each cell as the matching text from a choices table and edits
 * it with one shared ComboBox bound to that table. Edit places the combo over the cell and records
 * the row. Commit writes the selected value back only when the cell is empty or different, and
 * both Commit and Abort hide the combo through Nascondi. The combo lives in the grid's Controls,
 * and SetDataGridInColumn moves it when the column changes grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DataGridCustomColumns
{
	/// <summary>
	/// A DataGrid column whose cells hold a value of valueMember and show the matching
	/// displayMember of the choices table; editing opens a combo box over the cell.
	/// </summary>
	public class DataGridComboBoxColumn : DataGridColumnStyle
	{
		DataTable choices;
		string displayMember, valueMember;
		DataGrid grid;
		ComboBox combo = new ComboBox();
		CurrencyManager editSource;
		/// <summary>
		/// −1 means no edit is in progress; Commit and the Leave handler both check it.
		/// </summary>
		int editRow = -1;

		public DataGridComboBoxColumn(string mappingName, DataTable dataSource, string displayMember, string valueMember, DataGrid grid) : base()
		{
			MappingName = mappingName;
			choices = dataSource;
			this.displayMember = displayMember;
			this.valueMember = valueMember;
			this.grid = grid;
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.DataSource = choices;
			combo.DisplayMember = displayMember;
			combo.ValueMember = valueMember;
			combo.Visible = false;
			// Tells the grid that the cell is being edited once the user commits a choice.
			combo.SelectionChangeCommitted += (s, e) => ColumnStartedEditing(combo);
			// Leaving the combo ends the edit of the recorded row without aborting it.
			combo.Leave += (s, e) => { if (editRow >= 0) grid.EndEdit(this, editRow, false); };
		}

		/// <summary>The text shown for a value: its displayMember, or NullText for none.</summary>
		public string TestoDi(object value)
		{
			// Values are compared as strings, so an int 3 matches a "3" in valueMember; a value
			// with no matching row shows its own text.
			if (value == null || value == DBNull.Value) return NullText;
			foreach (DataRow r in choices.Rows)
				if (r[valueMember].ToString() == value.ToString()) return r[displayMember].ToString();
			return value.ToString();
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			// Keeps the combo among the controls of the grid the column now belongs to; a null
			// grid only removes it.
			if (combo.Parent != null) combo.Parent.Controls.Remove(combo);
			if (value != null) value.Controls.Add(combo);
		}

		protected override void Abort(int rowNum) { Nascondi(); }

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			// A commit with no edit in progress succeeds without touching the data.
			if (editRow < 0) return true;
			object nuovo = combo.SelectedValue;
			Nascondi();
			// With no selection, the cell keeps its value.
			if (nuovo == null) return true;
			object vecchio = GetColumnValueAtRow(dataSource, rowNum);
			// Writes only when the cell is empty or its string differs from the chosen value's.
			if (vecchio == null || vecchio == DBNull.Value || vecchio.ToString() != nuovo.ToString())
				SetColumnValueAtRow(dataSource, rowNum, nuovo);
			return true;
		}

		void Nascondi() { editRow = -1; editSource = null; combo.Visible = false; }

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			if (readOnly || ReadOnly || !cellIsVisible) return;
			editSource = source;
			editRow = rowNum;
			object value = GetColumnValueAtRow(source, rowNum);
			combo.Bounds = bounds;
			// An empty cell leaves the combo's previous selection as it was.
			if (value != null && value != DBNull.Value) combo.SelectedValue = value.ToString();
			combo.Visible = true;
			combo.BringToFront();
		}

		protected override int GetMinimumHeight() { return combo.PreferredHeight; }
		protected override int GetPreferredHeight(Graphics g, object value) { return combo.PreferredHeight; }
		protected override Size GetPreferredSize(Graphics g, object value)
		{
			// Text width plus 20 pixels, measured in the grid's font, or in the default font when
			// there is no grid.
			Size s = TextRenderer.MeasureText(TestoDi(value), DataGridTableStyle?.DataGrid?.Font ?? Control.DefaultFont);
			return new Size(s.Width + 20, combo.PreferredHeight);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			// Both shorter overloads lead to the seven-argument Paint.
			Paint(g, bounds, source, rowNum, false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			Paint(g, bounds, source, rowNum, null, null, alignToRight);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// Selected rows are painted with the table style's selection colours, other rows with
			// its normal colours.
			bool selected = DataGridTableStyle.DataGrid.IsSelected(rowNum);
			using (Brush back = new SolidBrush(selected ? DataGridTableStyle.SelectionBackColor : DataGridTableStyle.BackColor))
			using (Brush fore = new SolidBrush(selected ? DataGridTableStyle.SelectionForeColor : DataGridTableStyle.ForeColor))
			{
				g.FillRectangle(back, bounds);
				g.DrawString(TestoDi(GetColumnValueAtRow(source, rowNum)), DataGridTableStyle.DataGrid.Font, fore, bounds);
			}
		}
	}
}
