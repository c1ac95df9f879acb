/*
 * Read-only DataGrid column that paints, for each cell, an image chosen by the cell's text.
 * Bitmaps come from embedded manifest resources named projectNamespace plus "." plus the bitmap
 * name. The names and the images are kept in two parallel lists, so the same index refers to both.
 * Paint fills the background, reserves the width of the first bitmap on the right and draws the
 * matching image, or the default at index 0. Edit, Abort and Commit do nothing, and Commit always
 * returns false.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Resources;
namespace TextImage {
	/// <summary>
	/// Summary description for DataGridSimpleTextImageColumn.
	/// </summary>
	public class DataGridSimpleTextImageColumn : DataGridColumnStyle
	{
		DataGrid grid;
		int minimumHeight;
		/// <summary>
		/// Parallel to bitmaps: the entry at index i names the bitmap at index i.
		/// </summary>
		ArrayList bitmapsName;
		ArrayList bitmaps;
		string projectNamespace;

		public override bool ReadOnly {
			get {
				return true;
			}
		}

		public bool AddBitmap(string bitmapName)
		{
			bitmapsName.Add(bitmapName);
			// For example, a namespace of "App" and a name of "ok.bmp" look up the resource
			// "App.ok.bmp".
			string res = projectNamespace + "." + bitmapName;
			Bitmap bitmap = new Bitmap(GetType().Assembly.GetManifestResourceStream(res));
			bitmaps.Add(bitmap);
			// minimumHeight takes the height of the bitmap added last, not the tallest one.
			if(bitmap != null)
				minimumHeight = bitmap.Height;
			
			return true;
		}

		public DataGridSimpleTextImageColumn(string defaultBitmap, string projectNamespace):base()
		{
			this.projectNamespace = projectNamespace;
			bitmapsName = new ArrayList();
			bitmaps = new ArrayList();
			// The default bitmap is added first, so index 0 is the fallback that Paint uses.
			AddBitmap(defaultBitmap);
		}

		protected override void Abort(int rowNum) {
			//Nothing
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum) {
			return false;
		}

		protected override void Edit(CurrencyManager source,int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) {
			//Nothing
		}
		
		protected override int GetMinimumHeight() {
			// One pixel is added to the last bitmap's height.
			return minimumHeight+1;
		}

		protected override int GetPreferredHeight(Graphics g, object value) {
			return 0;
		}

		protected override Size GetPreferredSize(Graphics g, object value) {
			return new Size(0,0);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum) {

			Paint(g,bounds,source,rowNum,false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) { Paint(g, bounds, source, rowNum, alignToRight); }

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight) {
			object value = GetColumnValueAtRow(source, rowNum);
			string sprite;
			if ((null == value) || value == System.DBNull.Value)
				sprite = NullText ;
			else
				sprite = value.ToString();
			Brush backBrush = null;
			// Selected rows get the table's selection background; all other rows get its normal
			// background.
			if (DataGridTableStyle.DataGrid.IsSelected(rowNum)){
				backBrush = new SolidBrush(DataGridTableStyle.SelectionBackColor);
			} else {
				backBrush = new SolidBrush(DataGridTableStyle.BackColor);
			}
			Brush foreBrush = new SolidBrush(DataGridTableStyle.ForeColor);
			g.FillRectangle(backBrush, bounds);
			backBrush.Dispose();
			foreBrush.Dispose();
			// Narrowing bounds by the default bitmap's width makes bounds.Right the x-position of
			// the image. For example, a cell at x 0 and width 100 with a bitmap 16 wide draws the
			// image at x 84.
			bounds.Width -= ((Bitmap)bitmaps[0]).Width;
			int bitmapIndex = bitmapsName.IndexOf(sprite);
			// Index 0 is excluded because the else branch already draws bitmaps[0]. Unknown text
			// gives -1 and also falls back to the default image.
			if(bitmapIndex > 0 && bitmapIndex < bitmapsName.Count) {
				if(bitmaps[bitmapIndex] != null)
					g.DrawImage((Bitmap)bitmaps[bitmapIndex], bounds.Right, bounds.Y);
			} else {
				if(bitmaps[0] != null)
					g.DrawImage((Bitmap)bitmaps[0], bounds.Right, bounds.Y);
			}
		}

		protected override void SetDataGrid(DataGrid value) {
			grid = value;
		}
		
	}
}
