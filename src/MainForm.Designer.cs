using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using ImageComboBox;
using System.Reflection;
namespace ralmeria
{
public partial class MainForm : System.Windows.Forms.Form
{
	public System.Drawing.Bitmap GetImageByLanguageAndName(string strNameOfImage)
	{
		System.Drawing.Bitmap bmp = null;
		string strImagesPostfix = GS("ImagesPostfix");
		if ((strImagesPostfix.Length > 0) & (strImagesPostfix != "en"))
		{
			
			System.Resources.ResourceManager res_man = new System.Resources.ResourceManager("ralmeria.Resource",
		   System.Reflection.Assembly.GetExecutingAssembly());
			try
			{
				bmp = res_man.GetObject(strNameOfImage + "_" + strImagesPostfix) as Bitmap;
			}
			catch
			{
				
			}
			res_man.ReleaseAllResources();
			if (bmp == null)
			{
				bmp = res_man.GetObject(strNameOfImage) as Bitmap;
			}
			if (bmp == null)
			{
				bmp = ralmeria.Resource.evlalin_com;
			}
		}
		else
		{			
			System.Resources.ResourceManager res_man = new System.Resources.ResourceManager("ralmeria.Resource",
			System.Reflection.Assembly.GetExecutingAssembly());
						try
						{
							bmp = res_man.GetObject(strNameOfImage) as Bitmap;
						}
						catch
						{
							
						}
			if (bmp == null)
			{
				bmp = ralmeria.Resource.evlalin_com;
			}
		}
		return bmp;
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
		this.addFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
		this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.languageЯзыкToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem_Gallery = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem_options = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
		this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
		this.viewTheTutorialVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
		this.evlalinHomePagewwwevlalincomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem_pageOfProduct = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
		this.MenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem31 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem32 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem34 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem35 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
		this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
		this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
		this.menuStripMain = new System.Windows.Forms.MenuStrip();
		this.statusStrip = new System.Windows.Forms.StatusStrip();
		this.toolStripStatusLabel_NumberOfImages = new System.Windows.Forms.ToolStripStatusLabel();
		this.toolStripStatusLabel_typeOfImage = new System.Windows.Forms.ToolStripStatusLabel();
		this.toolStripStatusLabel1_size = new System.Windows.Forms.ToolStripStatusLabel();
		this.toolStripStatusLabel_sizeinbytes = new System.Windows.Forms.ToolStripStatusLabel();
		this.toolStripStatusLabel_percent = new System.Windows.Forms.ToolStripStatusLabel();
		this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip();
		this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip();
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel31 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel39 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel32 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel40 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel_additOptions = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel42 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel43 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel44 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel45 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
		this.label1 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.label_angle = new System.Windows.Forms.Label();
		this.label_focussize = new System.Windows.Forms.Label();
		this.label12 = new System.Windows.Forms.Label();
		this.label25 = new System.Windows.Forms.Label();
		this.label28 = new System.Windows.Forms.Label();
		this.label29 = new System.Windows.Forms.Label();
		this.label_ShowHideAdditionalOptions = new System.Windows.Forms.Label();
		this.label2_brightness = new System.Windows.Forms.Label();
		this.label_contrast = new System.Windows.Forms.Label();
		this.label_saturation = new System.Windows.Forms.Label();
		this.label_bokehtype = new System.Windows.Forms.Label();
		this.label_bokehboost = new System.Windows.Forms.Label();
		this.label_boostStrength = new System.Windows.Forms.Label();
		this.label_boostRange = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.labelResolution = new System.Windows.Forms.Label();
		this.label32 = new System.Windows.Forms.Label();
		this.label_pixels = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.label_NoteAboutOtherProducts = new System.Windows.Forms.Label();
		this.button1 = new System.Windows.Forms.Button();
		this.button_applyPreview = new System.Windows.Forms.Button();
		this.button_Abort1 = new System.Windows.Forms.Button();
		this.bSave = new System.Windows.Forms.Button();
		this.button_Abort = new System.Windows.Forms.Button();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.groupBox5 = new System.Windows.Forms.GroupBox();
		this.groupBox_additOptions = new System.Windows.Forms.GroupBox();
		this.groupBox_saveOptions = new System.Windows.Forms.GroupBox();
		this.drawingBoard1 = new ralmeria.MyDrawingBoard();
		this.panel1 = new System.Windows.Forms.Panel();
		this.colorSlider_grad = new MB.Controls.ColorSlider();
		this.colorSlider_zerolength = new MB.Controls.ColorSlider();
		this.colorSlider_strong = new MB.Controls.ColorSlider();
		this.colorSlider_graph = new MB.Controls.ColorSlider();
		this.colorSlider_strong_front = new MB.Controls.ColorSlider();
		this.colorSlider_graph_front = new MB.Controls.ColorSlider();
		this.colorSlider_brightness = new MB.Controls.ColorSlider();
		this.colorSlider_contrast = new MB.Controls.ColorSlider();
		this.colorSlider_saturation = new MB.Controls.ColorSlider();
		this.colorSlider_bokehBoostStrength = new MB.Controls.ColorSlider();
		this.colorSlider_bokehBoostRange = new MB.Controls.ColorSlider();
		this.checkBox_syncBfAndFf = new System.Windows.Forms.CheckBox();
		this.checkBox1 = new System.Windows.Forms.CheckBox();
		this.checkBox_donotShowAdsAgain = new System.Windows.Forms.CheckBox();
		this.radioButton1 = new System.Windows.Forms.RadioButton();
		this.radioButton2 = new System.Windows.Forms.RadioButton();
		this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
		this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
		this.imageComboBox2 = new ImageComboBox.ImageComboBox();
		this.progressBar_Creation = new System.Windows.Forms.ProgressBar();
		this.pictureBox6 = new System.Windows.Forms.PictureBox();
		this.pictureBox7 = new System.Windows.Forms.PictureBox();
		this.pictureBox8 = new System.Windows.Forms.PictureBox();
		this.pictureBox9 = new System.Windows.Forms.PictureBox();
		this.linkLabel1 = new System.Windows.Forms.LinkLabel();
		this.linkLabel2 = new System.Windows.Forms.LinkLabel();
		this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
		this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		this.imageList3 = new System.Windows.Forms.ImageList(this.components);
		this.timer1 = new System.Windows.Forms.Timer(this.components);
		this.timer2 = new System.Windows.Forms.Timer(this.components);
		this.timer3 = new System.Windows.Forms.Timer(this.components);
		this.timer3_progressbar = new System.Windows.Forms.Timer(this.components);
		this.timer4_progressbar = new System.Windows.Forms.Timer(this.components);
		this.timer5_progressbar = new System.Windows.Forms.Timer(this.components);
		this.timer6_progressbar = new System.Windows.Forms.Timer(this.components);
		this.SuspendLayout();
		//
		// menuStripMain
		//
		this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemClose, this.viewToolStripMenuItem, this.toolStripMenuItem_options, this.helpToolStripMenuItem });
		this.menuItemClose.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.addFolderToolStripMenuItem, this.toolStripSeparator4, this.menuItemExit });
		this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.languageЯзыкToolStripMenuItem, this.toolStripMenuItem_Gallery });
		this.toolStripMenuItem_options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem1 });
		this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.MenuItemHelp, this.viewTheTutorialVideoToolStripMenuItem, this.toolStripSeparator9, this.toolStripMenuItem5, this.toolStripMenuItem10, this.evlalinHomePagewwwevlalincomToolStripMenuItem, this.toolStripMenuItem_pageOfProduct, this.toolStripMenuItem8, this.toolStripSeparator13, this.MenuItemAbout });
		this.addFolderToolStripMenuItem.Click += new System.EventHandler(this.addFolderToolStripMenuItem_Click);
		this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
		this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click_1);
		this.toolStripMenuItem_Gallery.Click += new System.EventHandler(this.toolStripMenuItem_Gallery_Click);
		this.MenuItemHelp.Click += new System.EventHandler(this.MenuItemHelp_Click);
		this.viewTheTutorialVideoToolStripMenuItem.Click += new System.EventHandler(this.viewTheTutorialVideoToolStripMenuItem_Click);
		this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
		this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
		this.evlalinHomePagewwwevlalincomToolStripMenuItem.Click += new System.EventHandler(this.evlalinHomePagewwwevlalincomToolStripMenuItem_Click);
		this.toolStripMenuItem_pageOfProduct.Click += new System.EventHandler(this.toolStripMenuItem_pageOfProduct_Click);
		this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
		this.MenuItemAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);
		this.helpToolStripMenuItem.DropDownOpening += new System.EventHandler(this.helpToolStripMenuItem_DropDownOpening);
		//
		// contextMenuStrip4, contextMenuStrip3: size presets, Tag = pixels
		//
		this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem3, this.toolStripMenuItem11, this.toolStripMenuItem29, this.toolStripMenuItem30, this.toolStripMenuItem31, this.toolStripMenuItem32, this.toolStripMenuItem33, this.toolStripMenuItem34, this.toolStripMenuItem35 });
		this.toolStripMenuItem3.Text = "640";
		this.toolStripMenuItem3.Tag = "640";
		this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.toolStripMenuItem11.Text = "800";
		this.toolStripMenuItem11.Tag = "800";
		this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.toolStripMenuItem29.Text = "1024";
		this.toolStripMenuItem29.Tag = "1024";
		this.toolStripMenuItem29.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.toolStripMenuItem30.Text = "1280";
		this.toolStripMenuItem30.Tag = "1280";
		this.toolStripMenuItem30.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.toolStripMenuItem31.Text = "1600";
		this.toolStripMenuItem31.Tag = "1600";
		this.toolStripMenuItem31.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.toolStripMenuItem32.Text = "1920";
		this.toolStripMenuItem32.Tag = "1920";
		this.toolStripMenuItem32.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.toolStripMenuItem33.Text = "2048";
		this.toolStripMenuItem33.Tag = "2048";
		this.toolStripMenuItem33.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.toolStripMenuItem34.Text = "2560";
		this.toolStripMenuItem34.Tag = "2560";
		this.toolStripMenuItem34.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.toolStripMenuItem35.Text = "3000";
		this.toolStripMenuItem35.Tag = "3000";
		this.toolStripMenuItem35.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
		this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem20, this.toolStripMenuItem21, this.toolStripMenuItem22, this.toolStripMenuItem23, this.toolStripMenuItem24, this.toolStripMenuItem25, this.toolStripMenuItem26, this.toolStripMenuItem27, this.toolStripMenuItem28 });
		this.toolStripMenuItem20.Text = "480";
		this.toolStripMenuItem20.Tag = "480";
		this.toolStripMenuItem20.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		this.toolStripMenuItem21.Text = "600";
		this.toolStripMenuItem21.Tag = "600";
		this.toolStripMenuItem21.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		this.toolStripMenuItem22.Text = "768";
		this.toolStripMenuItem22.Tag = "768";
		this.toolStripMenuItem22.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		this.toolStripMenuItem23.Text = "960";
		this.toolStripMenuItem23.Tag = "960";
		this.toolStripMenuItem23.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		this.toolStripMenuItem24.Text = "1080";
		this.toolStripMenuItem24.Tag = "1080";
		this.toolStripMenuItem24.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		this.toolStripMenuItem25.Text = "1200";
		this.toolStripMenuItem25.Tag = "1200";
		this.toolStripMenuItem25.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		this.toolStripMenuItem26.Text = "1440";
		this.toolStripMenuItem26.Tag = "1440";
		this.toolStripMenuItem26.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		this.toolStripMenuItem27.Text = "1600";
		this.toolStripMenuItem27.Tag = "1600";
		this.toolStripMenuItem27.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		this.toolStripMenuItem28.Text = "2000";
		this.toolStripMenuItem28.Tag = "2000";
		this.toolStripMenuItem28.Click += new System.EventHandler(this.toolStripMenuItem20_Click);
		//
		// statusStrip
		//
		this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel_NumberOfImages, this.toolStripStatusLabel_typeOfImage, this.toolStripStatusLabel1_size, this.toolStripStatusLabel_sizeinbytes, this.toolStripStatusLabel_percent });
		this.toolStripStatusLabel_typeOfImage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
		this.toolStripStatusLabel1_size.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
		this.toolStripStatusLabel_sizeinbytes.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
		this.toolStripStatusLabel_percent.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
		this.toolStripStatusLabel_percent.Visible = false;
		//
		// the sliders
		//
		this.colorSlider_grad.Minimum = -90;
		this.colorSlider_grad.Maximum = 90;
		this.colorSlider_grad.Value = 0;
		this.colorSlider_grad.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_grad.ValueChanged += new System.EventHandler(this.colorSlider_grad_ValueChanged);
		this.colorSlider_zerolength.Minimum = 0;
		this.colorSlider_zerolength.Maximum = 100;
		this.colorSlider_zerolength.Value = 20;
		this.colorSlider_zerolength.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_zerolength.ValueChanged += new System.EventHandler(this.colorSlider_zerolength_ValueChanged);
		this.colorSlider_strong.Minimum = 0;
		this.colorSlider_strong.Maximum = 1000;
		this.colorSlider_strong.Value = 500;
		this.colorSlider_strong.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_strong.ValueChanged += new System.EventHandler(this.colorSlider_strong_ValueChanged);
		this.colorSlider_strong.MouseEnter += new System.EventHandler(this.colorSlider_back_MouseEnter);
		this.colorSlider_strong.MouseLeave += new System.EventHandler(this.colorSlider_back_MouseLeave);
		this.colorSlider_graph.Minimum = 1;
		this.colorSlider_graph.Maximum = 10;
		this.colorSlider_graph.Value = 4;
		this.colorSlider_graph.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_graph.ValueChanged += new System.EventHandler(this.colorSlider_graph_ValueChanged);
		this.colorSlider_graph.MouseEnter += new System.EventHandler(this.colorSlider_back_MouseEnter);
		this.colorSlider_graph.MouseLeave += new System.EventHandler(this.colorSlider_back_MouseLeave);
		this.colorSlider_strong_front.Minimum = 0;
		this.colorSlider_strong_front.Maximum = 1000;
		this.colorSlider_strong_front.Value = 500;
		this.colorSlider_strong_front.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_strong_front.ValueChanged += new System.EventHandler(this.colorSlider_strong_front_ValueChanged);
		this.colorSlider_strong_front.MouseEnter += new System.EventHandler(this.colorSlider_front_MouseEnter);
		this.colorSlider_strong_front.MouseLeave += new System.EventHandler(this.colorSlider_front_MouseLeave);
		this.colorSlider_graph_front.Minimum = 1;
		this.colorSlider_graph_front.Maximum = 10;
		this.colorSlider_graph_front.Value = 4;
		this.colorSlider_graph_front.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_graph_front.ValueChanged += new System.EventHandler(this.colorSlider_graph_front_ValueChanged);
		this.colorSlider_graph_front.MouseEnter += new System.EventHandler(this.colorSlider_front_MouseEnter);
		this.colorSlider_graph_front.MouseLeave += new System.EventHandler(this.colorSlider_front_MouseLeave);
		this.colorSlider_brightness.Minimum = -100;
		this.colorSlider_brightness.Maximum = 100;
		this.colorSlider_brightness.Value = 0;
		this.colorSlider_brightness.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_brightness.ValueChanged += new System.EventHandler(this.colorSlider_saturation_ValueChanged);
		this.colorSlider_contrast.Minimum = -100;
		this.colorSlider_contrast.Maximum = 100;
		this.colorSlider_contrast.Value = 0;
		this.colorSlider_contrast.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_contrast.ValueChanged += new System.EventHandler(this.colorSlider_saturation_ValueChanged);
		this.colorSlider_saturation.Minimum = -100;
		this.colorSlider_saturation.Maximum = 100;
		this.colorSlider_saturation.Value = 0;
		this.colorSlider_saturation.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_saturation.ValueChanged += new System.EventHandler(this.colorSlider_saturation_ValueChanged);
		this.colorSlider_bokehBoostStrength.Minimum = 0;
		this.colorSlider_bokehBoostStrength.Maximum = 100;
		this.colorSlider_bokehBoostStrength.Value = 0;
		this.colorSlider_bokehBoostStrength.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_bokehBoostStrength.ValueChanged += new System.EventHandler(this.colorSlider_saturation_ValueChanged);
		this.colorSlider_bokehBoostRange.Minimum = 0;
		this.colorSlider_bokehBoostRange.Maximum = 100;
		this.colorSlider_bokehBoostRange.Value = 0;
		this.colorSlider_bokehBoostRange.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorSlider_bokehBoostRange.ValueChanged += new System.EventHandler(this.colorSlider_saturation_ValueChanged);
		//
		// tableLayoutPanel1: the board on the left, the right panel in column 2, the saving row 11
		//
		this.tableLayoutPanel1.ColumnCount = 3;
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 336F));
		this.tableLayoutPanel1.RowCount = 12;
		for (int i = 0; i < 12; i++)
		{
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(i == 10 ? System.Windows.Forms.SizeType.Percent : System.Windows.Forms.SizeType.AutoSize, 100F));
		}
		this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
		this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
		this.tableLayoutPanel1.SetRowSpan(this.groupBox1, 10);
		this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
		this.tableLayoutPanel1.SetRowSpan(this.panel1, 11);
		this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 0, 11);
		this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel6, 3);
		this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		//
		// tableLayoutPanel2: the master image's path and the Browse button
		//
		this.tableLayoutPanel2.ColumnCount = 3;
		this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanel2.RowCount = 1;
		this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
		this.tableLayoutPanel2.Controls.Add(this.label1, 1, 0);
		this.tableLayoutPanel2.Controls.Add(this.button1, 2, 0);
		this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tableLayoutPanel2.AutoSize = true;
		this.label3.AutoSize = true;
		this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.label1.AutoEllipsis = true;
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.button1.AutoSize = true;
		this.button1.Click += new System.EventHandler(this.addFolderToolStripMenuItem_Click);
		//
		// groupBox1: the board
		//
		this.groupBox1.Controls.Add(this.drawingBoard1);
		this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.drawingBoard1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.drawingBoard1.Load += new System.EventHandler(this.drawingBoard1_Load);
		//
		// panel1: the right panel, scrolled when it does not fit
		//
		this.panel1.AutoScroll = true;
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Controls.Add(this.tableLayoutPanel31);
		this.tableLayoutPanel31.ColumnCount = 1;
		this.tableLayoutPanel31.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel31.RowCount = 10;
		System.Windows.Forms.Control[] rightPanel = new System.Windows.Forms.Control[] { this.tableLayoutPanel39, this.checkBox_syncBfAndFf, this.groupBox3, this.groupBox5, this.checkBox1,
			this.groupBox_additOptions, this.tableLayoutPanel4, this.groupBox_saveOptions, this.tableLayoutPanel8, this.tableLayoutPanel14 };
		for (int i = 0; i < rightPanel.Length; i++)
		{
			this.tableLayoutPanel31.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel31.Controls.Add(rightPanel[i], 0, i);
			rightPanel[i].Dock = System.Windows.Forms.DockStyle.Fill;
		}
		this.tableLayoutPanel31.Dock = System.Windows.Forms.DockStyle.Top;
		this.tableLayoutPanel31.AutoSize = true;
		this.tableLayoutPanel31.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		//
		// tableLayoutPanel39: the band's angle and width; rows 1 and 3 are sliders
		//
		this.tableLayoutPanel39.ColumnCount = 1;
		this.tableLayoutPanel39.RowCount = 4;
		this.tableLayoutPanel39.Controls.Add(this.label_angle, 0, 0);
		this.tableLayoutPanel39.Controls.Add(this.colorSlider_grad, 0, 1);
		this.tableLayoutPanel39.Controls.Add(this.label_focussize, 0, 2);
		this.tableLayoutPanel39.Controls.Add(this.colorSlider_zerolength, 0, 3);
		//
		// groupBox3 / tableLayoutPanel32: blur behind the band; rows 1 and 4 are sliders
		//
		this.groupBox3.Controls.Add(this.tableLayoutPanel32);
		this.tableLayoutPanel32.ColumnCount = 1;
		this.tableLayoutPanel32.RowCount = 5;
		this.tableLayoutPanel32.Controls.Add(this.label12, 0, 0);
		this.tableLayoutPanel32.Controls.Add(this.colorSlider_strong, 0, 1);
		this.tableLayoutPanel32.Controls.Add(this.label25, 0, 3);
		this.tableLayoutPanel32.Controls.Add(this.colorSlider_graph, 0, 4);
		//
		// groupBox5 / tableLayoutPanel40: blur in front of the band
		//
		this.groupBox5.Controls.Add(this.tableLayoutPanel40);
		this.tableLayoutPanel40.ColumnCount = 1;
		this.tableLayoutPanel40.RowCount = 5;
		this.tableLayoutPanel40.Controls.Add(this.label28, 0, 0);
		this.tableLayoutPanel40.Controls.Add(this.colorSlider_strong_front, 0, 1);
		this.tableLayoutPanel40.Controls.Add(this.label29, 0, 3);
		this.tableLayoutPanel40.Controls.Add(this.colorSlider_graph_front, 0, 4);
		System.Windows.Forms.TableLayoutPanel[] sliderPanels = new System.Windows.Forms.TableLayoutPanel[] { this.tableLayoutPanel39, this.tableLayoutPanel32, this.tableLayoutPanel40 };
		foreach (System.Windows.Forms.TableLayoutPanel tlp in sliderPanels)
		{
			for (int i = 0; i < tlp.RowCount; i++)
			{
				bool sliderRow = tlp.GetControlFromPosition(0, i) is MB.Controls.ColorSlider;
				tlp.RowStyles.Add(sliderRow ? new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F) : new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			}
			tlp.Dock = System.Windows.Forms.DockStyle.Top;
			tlp.AutoSize = true;
		}
		this.groupBox3.AutoSize = true;
		this.groupBox5.AutoSize = true;
		this.checkBox_syncBfAndFf.AutoSize = true;
		this.checkBox_syncBfAndFf.Checked = true;
		this.checkBox_syncBfAndFf.CheckedChanged += new System.EventHandler(this.checkBox_syncBfAndFf_CheckedChanged);
		this.checkBox1.AutoSize = true;
		this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged_2);
		//
		// groupBox_additOptions / tableLayoutPanel_additOptions: rows 2 to 12 open and close; 3, 6 and 9 are sliders
		//
		this.groupBox_additOptions.Controls.Add(this.tableLayoutPanel_additOptions);
		this.groupBox_additOptions.AutoSize = true;
		this.tableLayoutPanel_additOptions.ColumnCount = 1;
		this.tableLayoutPanel_additOptions.RowCount = 13;
		for (int i = 0; i < 13; i++)
		{
			this.tableLayoutPanel_additOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		}
		this.tableLayoutPanel_additOptions.Controls.Add(this.label_ShowHideAdditionalOptions, 0, 0);
		this.tableLayoutPanel_additOptions.Controls.Add(this.label2_brightness, 0, 2);
		this.tableLayoutPanel_additOptions.Controls.Add(this.colorSlider_brightness, 0, 3);
		this.tableLayoutPanel_additOptions.Controls.Add(this.label_contrast, 0, 5);
		this.tableLayoutPanel_additOptions.Controls.Add(this.colorSlider_contrast, 0, 6);
		this.tableLayoutPanel_additOptions.Controls.Add(this.label_saturation, 0, 8);
		this.tableLayoutPanel_additOptions.Controls.Add(this.colorSlider_saturation, 0, 9);
		this.tableLayoutPanel_additOptions.Controls.Add(this.tableLayoutPanel42, 0, 11);
		this.tableLayoutPanel_additOptions.Controls.Add(this.tableLayoutPanel43, 0, 12);
		this.tableLayoutPanel_additOptions.Dock = System.Windows.Forms.DockStyle.Top;
		this.tableLayoutPanel_additOptions.AutoSize = true;
		this.label_ShowHideAdditionalOptions.AutoSize = true;
		this.label_ShowHideAdditionalOptions.ForeColor = System.Drawing.Color.Blue;
		this.label_ShowHideAdditionalOptions.Cursor = System.Windows.Forms.Cursors.Hand;
		this.label_ShowHideAdditionalOptions.Click += new System.EventHandler(this.label_ShowHideAdditionalOptions_Click);
		this.tableLayoutPanel42.ColumnCount = 2;
		this.tableLayoutPanel42.RowCount = 1;
		this.tableLayoutPanel42.Controls.Add(this.label_bokehtype, 0, 0);
		this.tableLayoutPanel42.Controls.Add(this.imageComboBox2, 1, 0);
		this.tableLayoutPanel42.AutoSize = true;
		this.tableLayoutPanel42.Dock = System.Windows.Forms.DockStyle.Fill;
		this.label_bokehtype.AutoSize = true;
		this.label_bokehtype.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.imageList3.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		this.imageList3.ImageSize = new System.Drawing.Size(24, 24);
		this.imageComboBox2.ImageList = this.imageList3;
		this.imageComboBox2.ItemHeight = 26;
		this.imageComboBox2.Width = 70;
		this.imageComboBox2.SelectedIndexChanged += new System.EventHandler(this.imageComboBox2_SelectedIndexChanged);
		this.tableLayoutPanel43.ColumnCount = 1;
		this.tableLayoutPanel43.RowCount = 5;
		this.tableLayoutPanel43.Controls.Add(this.label_bokehboost, 0, 0);
		this.tableLayoutPanel43.Controls.Add(this.label_boostStrength, 0, 1);
		this.tableLayoutPanel43.Controls.Add(this.colorSlider_bokehBoostStrength, 0, 2);
		this.tableLayoutPanel43.Controls.Add(this.label_boostRange, 0, 3);
		this.tableLayoutPanel43.Controls.Add(this.colorSlider_bokehBoostRange, 0, 4);
		for (int i = 0; i < 5; i++)
		{
			this.tableLayoutPanel43.RowStyles.Add(i == 2 || i == 4 ? new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F) : new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		}
		this.tableLayoutPanel43.AutoSize = true;
		this.tableLayoutPanel43.Dock = System.Windows.Forms.DockStyle.Fill;
		foreach (System.Windows.Forms.Label label in new System.Windows.Forms.Label[] { this.label_angle, this.label_focussize, this.label12, this.label25, this.label28, this.label29,
			this.label2_brightness, this.label_contrast, this.label_saturation, this.label_bokehboost, this.label_boostStrength, this.label_boostRange })
		{
			label.AutoSize = true;
		}
		//
		// tableLayoutPanel4: Apply, Cancel and the percent done
		//
		this.tableLayoutPanel4.ColumnCount = 3;
		this.tableLayoutPanel4.RowCount = 1;
		this.tableLayoutPanel4.Controls.Add(this.button_applyPreview, 0, 0);
		this.tableLayoutPanel4.Controls.Add(this.button_Abort1, 1, 0);
		this.tableLayoutPanel4.Controls.Add(this.label4, 2, 0);
		this.tableLayoutPanel4.AutoSize = true;
		this.button_applyPreview.AutoSize = true;
		this.button_applyPreview.Click += new System.EventHandler(this.button_applyPreview_Click);
		this.button_Abort1.AutoSize = true;
		this.button_Abort1.Visible = false;
		this.button_Abort1.Click += new System.EventHandler(this.button_Abort_Click);
		this.label4.AutoSize = true;
		this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
		//
		// groupBox_saveOptions / tableLayoutPanel44: original or custom size; row 2 is the custom size
		//
		this.groupBox_saveOptions.Controls.Add(this.tableLayoutPanel44);
		this.groupBox_saveOptions.AutoSize = true;
		this.tableLayoutPanel44.ColumnCount = 1;
		this.tableLayoutPanel44.RowCount = 3;
		for (int i = 0; i < 3; i++)
		{
			this.tableLayoutPanel44.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
		}
		this.tableLayoutPanel44.Controls.Add(this.radioButton1, 0, 0);
		this.tableLayoutPanel44.Controls.Add(this.radioButton2, 0, 1);
		this.tableLayoutPanel44.Controls.Add(this.tableLayoutPanel45, 0, 2);
		this.tableLayoutPanel44.Dock = System.Windows.Forms.DockStyle.Top;
		this.tableLayoutPanel44.AutoSize = true;
		this.radioButton1.AutoSize = true;
		this.radioButton1.Checked = true;
		this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
		this.radioButton2.AutoSize = true;
		this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
		this.tableLayoutPanel45.ColumnCount = 5;
		this.tableLayoutPanel45.RowCount = 1;
		this.tableLayoutPanel45.Controls.Add(this.labelResolution, 0, 0);
		this.tableLayoutPanel45.Controls.Add(this.numericUpDown1, 1, 0);
		this.tableLayoutPanel45.Controls.Add(this.label32, 2, 0);
		this.tableLayoutPanel45.Controls.Add(this.numericUpDown2, 3, 0);
		this.tableLayoutPanel45.Controls.Add(this.label_pixels, 4, 0);
		this.tableLayoutPanel45.AutoSize = true;
		foreach (System.Windows.Forms.Label label in new System.Windows.Forms.Label[] { this.labelResolution, this.label32, this.label_pixels })
		{
			label.AutoSize = true;
			label.Anchor = System.Windows.Forms.AnchorStyles.Left;
		}
		this.label32.Text = "x";
		this.numericUpDown1.Maximum = 20000;
		this.numericUpDown1.Minimum = 1;
		this.numericUpDown1.Value = 1600;
		this.numericUpDown1.Width = 60;
		this.numericUpDown1.ContextMenuStrip = this.contextMenuStrip4;
		this.numericUpDown2.Maximum = 20000;
		this.numericUpDown2.Minimum = 1;
		this.numericUpDown2.Value = 1200;
		this.numericUpDown2.Width = 60;
		this.numericUpDown2.ContextMenuStrip = this.contextMenuStrip3;
		// Mono's text box in each field holds an edit menu of its own, which would come before
		// the field's presets on a right-click.
		foreach (System.Windows.Forms.Control part in this.numericUpDown1.Controls) part.ContextMenu = null;
		foreach (System.Windows.Forms.Control part in this.numericUpDown2.Controls) part.ContextMenu = null;
		//
		// tableLayoutPanel8: Save as and Cancel
		//
		this.tableLayoutPanel8.ColumnCount = 2;
		this.tableLayoutPanel8.RowCount = 1;
		this.tableLayoutPanel8.Controls.Add(this.bSave, 0, 0);
		this.tableLayoutPanel8.Controls.Add(this.button_Abort, 1, 0);
		this.tableLayoutPanel8.AutoSize = true;
		this.bSave.AutoSize = true;
		this.bSave.Click += new System.EventHandler(this.bSave_Click);
		this.button_Abort.AutoSize = true;
		this.button_Abort.Visible = false;
		this.button_Abort.Click += new System.EventHandler(this.button_Abort_Click);
		//
		// tableLayoutPanel14: the unregistered notice, the purchase link and the progress
		//
		this.tableLayoutPanel14.ColumnCount = 2;
		this.tableLayoutPanel14.RowCount = 3;
		this.tableLayoutPanel14.Controls.Add(this.pictureBox6, 0, 0);
		this.tableLayoutPanel14.Controls.Add(this.label6, 1, 0);
		this.tableLayoutPanel14.Controls.Add(this.linkLabel1, 0, 1);
		this.tableLayoutPanel14.SetColumnSpan(this.linkLabel1, 2);
		this.tableLayoutPanel14.Controls.Add(this.progressBar_Creation, 0, 2);
		this.tableLayoutPanel14.SetColumnSpan(this.progressBar_Creation, 2);
		this.tableLayoutPanel14.AutoSize = true;
		this.pictureBox6.Image = System.Drawing.SystemIcons.Information.ToBitmap();
		this.pictureBox6.Size = new System.Drawing.Size(32, 32);
		this.label6.AutoSize = true;
		this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.label6.MaximumSize = new System.Drawing.Size(260, 0);
		this.linkLabel1.AutoSize = true;
		this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
		this.progressBar_Creation.Dock = System.Windows.Forms.DockStyle.Fill;
		this.progressBar_Creation.Visible = false;
		//
		// tableLayoutPanel6: row 11, shown while saving: the other products
		//
		this.tableLayoutPanel6.ColumnCount = 4;
		this.tableLayoutPanel6.RowCount = 1;
		this.tableLayoutPanel6.Controls.Add(this.pictureBox7, 0, 0);
		this.tableLayoutPanel6.Controls.Add(this.pictureBox8, 1, 0);
		this.tableLayoutPanel6.Controls.Add(this.pictureBox9, 2, 0);
		this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 3, 0);
		this.tableLayoutPanel6.AutoSize = true;
		this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
		foreach (System.Windows.Forms.PictureBox pictureBox in new System.Windows.Forms.PictureBox[] { this.pictureBox7, this.pictureBox8, this.pictureBox9 })
		{
			pictureBox.Image = ralmeria.Resource.evlalin_com;
			pictureBox.Size = new System.Drawing.Size(160, 40);
			pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
		}
		this.pictureBox7.Click += new System.EventHandler(this.pictureBox7_Click_apmw);
		this.pictureBox8.Click += new System.EventHandler(this.pictureBox8_Click_apcm);
		this.pictureBox9.Click += new System.EventHandler(this.pictureBox9_Click);
		this.tableLayoutPanel7.ColumnCount = 1;
		this.tableLayoutPanel7.RowCount = 3;
		this.tableLayoutPanel7.Controls.Add(this.label_NoteAboutOtherProducts, 0, 0);
		this.tableLayoutPanel7.Controls.Add(this.linkLabel2, 0, 1);
		this.tableLayoutPanel7.Controls.Add(this.checkBox_donotShowAdsAgain, 0, 2);
		this.tableLayoutPanel7.AutoSize = true;
		this.label_NoteAboutOtherProducts.AutoSize = true;
		this.linkLabel2.AutoSize = true;
		this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked_1);
		this.checkBox_donotShowAdsAgain.AutoSize = true;
		this.checkBox_donotShowAdsAgain.CheckedChanged += new System.EventHandler(this.checkBox_donotShowAdsAgain_CheckedChanged);
		//
		// timers
		//
		this.timer3.Interval = 250;
		this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
		this.timer4_progressbar.Interval = 200;
		this.timer4_progressbar.Tick += new System.EventHandler(this.timer4_progressbar_Tick);
		//
		// MainForm
		//
		this.ClientSize = new System.Drawing.Size(1180, 780);
		this.MinimumSize = new System.Drawing.Size(900, 600);
		this.KeyPreview = true;
		this.Controls.Add(this.tableLayoutPanel1);
		this.Controls.Add(this.statusStrip);
		this.Controls.Add(this.menuStripMain);
		this.MainMenuStrip = this.menuStripMain;
		this.Load += new System.EventHandler(this.MainForm_Load);
		this.Resize += new System.EventHandler(this.MainForm_Resize);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
		this.Activated += new System.EventHandler(this.MainForm_Activated);
		this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
	   if( disposing && components != null )
	   		components.Dispose();
	   base.Dispose( disposing );
	}
	#endregion
}
}
