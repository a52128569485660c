// Stand-in for the third-party MB.Controls.ColorSlider control: a plain horizontal slider with the
// members the program calls (Value, Minimum, Maximum, ThumbSize, ValueChanged).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MB.Controls
{
	public class ColorSlider : Control
	{
		private int _value = 30;
		private int _minimum = 0;
		private int _maximum = 100;
		private int _thumbSize = 10;

		public event EventHandler ValueChanged;

		public ColorSlider()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			Size = new Size(200, 25);
		}

		public int Value
		{
			get { return _value; }
			set
			{
				if (value < _minimum || value > _maximum)
					throw new ArgumentOutOfRangeException("Value", "Value must be between Minimum and Maximum");
				if (_value == value) return;
				_value = value;
				Invalidate();
				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}

		public int Minimum
		{
			get { return _minimum; }
			set { _minimum = value; if (_value < value) _value = value; Invalidate(); }
		}

		public int Maximum
		{
			get { return _maximum; }
			set { _maximum = value; if (_value > value) _value = value; Invalidate(); }
		}

		public int ThumbSize
		{
			get { return _thumbSize; }
			set { _thumbSize = value; Invalidate(); }
		}

		private int ThumbX()
		{
			int track = Math.Max(1, Width - _thumbSize);
			return _maximum == _minimum ? 0 : (int)((long)(_value - _minimum) * track / (_maximum - _minimum));
		}

		private void SetValueFromX(int x)
		{
			int track = Math.Max(1, Width - _thumbSize);
			int v = _minimum + (int)Math.Round((double)(x - _thumbSize / 2) * (_maximum - _minimum) / track);
			Value = Math.Max(_minimum, Math.Min(_maximum, v));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int mid = Height / 2;
			g.Clear(Parent != null ? Parent.BackColor : SystemColors.Control);
			using (Brush track = new SolidBrush(Enabled ? Color.DarkGray : Color.Gainsboro))
				g.FillRectangle(track, _thumbSize / 2, mid - 2, Math.Max(1, Width - _thumbSize), 4);
			using (Brush thumb = new SolidBrush(Enabled ? Color.SteelBlue : Color.Silver))
				g.FillRectangle(thumb, ThumbX(), mid - Height / 3, _thumbSize, 2 * Height / 3);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Button == MouseButtons.Left) SetValueFromX(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left) SetValueFromX(e.X);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Value = Math.Max(_minimum, Math.Min(_maximum, _value + Math.Sign(e.Delta)));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Left || keyData == Keys.Right || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Left && _value > _minimum) Value = _value - 1;
			if (e.KeyCode == Keys.Right && _value < _maximum) Value = _value + 1;
		}
	}
}
