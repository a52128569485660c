// Stand-in for the third-party ImageComboBox control: a drop-down list that draws each item's
// picture from its ImageList, with the members the program calls.
using System.Drawing;
using System.Windows.Forms;

namespace ImageComboBox
{
	public class ImageComboBox : ComboBox
	{
		public ImageList ImageList;

		public ImageComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				ImageComboBoxItem item = Items[e.Index] as ImageComboBoxItem;
				int x = e.Bounds.Left;
				if (item != null)
				{
					x += item.IndentLevel * 10;
					if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
					{
						ImageList.Draw(e.Graphics, x, e.Bounds.Top, item.ImageIndex);
						x += ImageList.ImageSize.Width + 2;
					}
				}
				using (Brush b = new SolidBrush(e.ForeColor))
					e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, b, x, e.Bounds.Top);
			}
			e.DrawFocusRectangle();
		}
	}

	public class ImageComboBoxItem
	{
		public int ImageIndex;
		public string Text;
		public int IndentLevel;

		public ImageComboBoxItem(int index, string text, int indent)
		{
			ImageIndex = index;
			Text = text;
			IndentLevel = indent;
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
