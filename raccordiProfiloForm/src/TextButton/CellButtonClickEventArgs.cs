using System;

namespace TextButton
{
	/// <summary>
	/// The cell whose button was clicked: its row and column in the grid.
	/// </summary>
	public class CellButtonClickEventArgs : EventArgs
	{
		private Int32 row;
		private Int32 column;

		public CellButtonClickEventArgs(Int32 row, Int32 column)
		{
			this.row = row;
			this.column = column;
		}

		public Int32 Row
		{
			get { return row; }
		}

		public Int32 Column
		{
			get { return column; }
		}
	}
}
