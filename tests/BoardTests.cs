/*
 * Checks MainForm's blur arrays and its drawing board on a form from TestEnv. The tests cover how
 * paintGraphic_CreateArrayWithIndexes fills arrayb, that it copes with a form that has no picture,
 * that a press and drag move the centre, and that syncing copies the back settings to the front.
 * Private fields and handlers are reached by reflection.
 */
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace ralmeria.Tests
{
	public class BoardTests
	{
		[Fact]
		public void BlurGrowsFromTheBandsEdgeToTheStrengthsShare()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				form.value2_strong = 0.5;
				form.current_speed = 4;
				form.paintGraphic_CreateArrayWithIndexes();
				double[] slow = (double[])form.arrayb.Clone();
				// arrayb must start at 0, end at value2_strong times MaximalBlurRadius and never
				// fall, and k2 must hold its last index.
				Assert.Equal(0, slow[0]);
				Assert.Equal(0.5 * form.MaximalBlurRadius(), slow[slow.Length - 1], 6);
				Assert.Equal(slow.Length - 1, form.k2);
				for (int i = 1; i < slow.Length; i++) Assert.True(slow[i] >= slow[i - 1]);

				form.current_speed = 8;
				form.paintGraphic_CreateArrayWithIndexes();
				// Raising current_speed from 4 to 8 must lift the middle of the curve.
				Assert.True(form.arrayb[slow.Length / 2] > slow[slow.Length / 2]);
			}
		}

		[Fact]
		public void NoPictureGivesNoBlurAndNoError()
		{
			// GetUninitializedObject runs no constructor or field initializer, so the method meets
			// a form with nothing set and must still return empty arrays without failing.
			MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
			form.paintGraphic_CreateArrayWithIndexes();
			Assert.Empty(form.arrayb);
			Assert.Empty(form.arrayb_2);
		}

		/// <summary>
		/// Calls a protected mouse handler by reflection with a single-click event at (x, y).
		/// </summary>
		private static void Mouse(Control c, string method, MouseButtons button, int x, int y)
		{
			c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
		}

		[Fact]
		public void PressAndDragMovesTheBandsCentre()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				MyDrawingBoard board = (MyDrawingBoard)typeof(MainForm).GetField("drawingBoard1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				Rectangle r = board.DestRect2;
				Mouse(board, "OnMouseDown", MouseButtons.Left, r.X + r.Width / 2, r.Y + r.Height / 2);
				Mouse(board, "OnMouseMove", MouseButtons.Left, r.X + r.Width / 4, r.Y + r.Height * 3 / 4);
				Mouse(board, "OnMouseUp", MouseButtons.Left, r.X + r.Width / 4, r.Y + r.Height * 3 / 4);
				// The press lands at the centre and the drag at a quarter across and three
				// quarters down, and the last position wins. With a 400-wide picture rectangle, dx
				// 100 gives 25 percent.
				Assert.Equal(100.0 * (r.Width / 4) / r.Width, form.center_in_percents_x, 6);
				Assert.Equal(100.0 * (r.Height * 3 / 4) / r.Height, form.center_in_percents_y, 6);
				Assert.Equal(form.new_ImageWidth * (r.Width / 4) / r.Width, form.X1, 6);
			}
		}

		[Fact]
		public void SyncedFrontBlurFollowsTheBackSliders()
		{
			using (MainForm form = TestEnv.NewMainForm())
			{
				BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
				((CheckBox)typeof(MainForm).GetField("checkBox_syncBfAndFf", hidden).GetValue(form)).Checked = true;
				((MB.Controls.ColorSlider)typeof(MainForm).GetField("colorSlider_strong", hidden).GetValue(form)).Value = 700;
				((MB.Controls.ColorSlider)typeof(MainForm).GetField("colorSlider_graph", hidden).GetValue(form)).Value = 9;
				// Slider value 700 must become 0.7, and 9 must pass through unchanged.
				Assert.Equal(0.7, form.value2_strong_front, 6);
				Assert.Equal(9, form.current_speed_front);
				// With sync on, the front array must equal the back one element by element.
				Assert.Equal(form.arrayb, form.arrayb_2);
			}
		}
	}
}
