/*
 * Delegate types, each matching a setter that takes one control and its new value: a text, an
 * image, an enabled flag, or a text with a bar position.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ralmeria
{
	// The signatures of the thread-safe setters in MainForm.cs that each delegate wraps.
	public delegate void SetToolStripEnableDelegate(ToolStripButton toolstr, bool en);
	public delegate void SetUlFormDelegate(Form ul, string text);
	public delegate void SetUlLabelDelegate(Label ul, string text);
	public delegate void SetUlFormWindowDelegate(Form ul, string text);
	public delegate void SetUlPictureBoxDelegate(PictureBox ul, Image image);
	public delegate void SetUlRichTextBoxDelegate(RichTextBox ul, string text);
	public delegate void SetUlToolStripStatusLabelDelegate(ToolStripStatusLabel ul, string text);
	public delegate void SetUlToolStripStatusLabelDelegate2(ToolStripStatusLabel ul, string text);
	public delegate void SetUlToolStripStatusLabelImageDelegate(ToolStripStatusLabel ul, Image img);
	/// <summary>
	/// The bar types pass a text together with a current value and a maximum value. LabelWithBar
	/// fills the share current / maximum of its width, so 30 of 120 fills a quarter.
	/// </summary>
	public delegate void SetUlToolStripStatusLabelWithBarDelegate(ToolStripStatusLabelWithBar ul, string text, int currentValue, int maxValue);
	public delegate void SetUlLabelWithBarDelegate(LabelWithBar ul, string text, int currentValue, int maxValue);
	/// <summary>
	/// Only the strip itself is passed, with no value.
	/// </summary>
	public delegate void SetUlSSDelegate(StatusStrip ss);
}
