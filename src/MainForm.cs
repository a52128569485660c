/*
 * Holds part of the main window class: the state that the image workflow shares across methods and
 * threads (zoom tables, progress counters, start and running flags, geometry values and child
 * controls), P/Invoke bindings to user32, the C runtime and a native image library, and a few
 * helpers. Worker threads change controls only through the Set… methods and
 * UpdateStatusStrip_Safe. When one of these is called off the UI thread, it hands the call over
 * with Control.Invoke and a delegate field. GetStringFromURL downloads text and blocks until done,
 * the Assembly… properties read metadata attributes, and GetBitmapMaxQ finds the largest bitmap it
 * can allocate by lowering a scale factor.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Threading;
using System.Runtime.InteropServices;
using System.Net;
using System.Text;
using System.Web;
using System.Net.Sockets;



namespace ralmeria
{

	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Delegates
		//declare delegate for threads
		private SetToolStripEnableDelegate ulSetToolStrEnableDelegate;
		/// <summary>
		/// Each of these delegates is the one passed to Control.Invoke by the matching Set… or
		/// UpdateStatusStrip_Safe method below when that method runs off the UI thread. A field
		/// must hold a delegate before any worker thread calls its method. The delegate's
		/// parameters must also take the object array that method builds, in the same order.
		/// </summary>
		private SetUlFormDelegate ulSetFormDelegate;
		private SetUlLabelDelegate ulSetLabelDelegate;
		private SetUlFormWindowDelegate ulSetFormWindowDelegate;
		private SetUlPictureBoxDelegate ulSetPictureBoxDelegate;
		private SetUlRichTextBoxDelegate ulSetRichTextBoxDelegate;
		private SetUlToolStripStatusLabelDelegate ulSetToolStripStatusLabelDelegate;
		private SetUlToolStripStatusLabelDelegate2 ulSetToolStripStatusLabelDelegate2;
		private SetUlToolStripStatusLabelImageDelegate ulSetToolStripStatusLabelImageDelegate;
		private SetUlToolStripStatusLabelWithBarDelegate ulSetToolStripStatusLabelWithBarDelegate;
		private SetUlLabelWithBarDelegate ulSetLabelWithBarDelegate;
		private SetUlSSDelegate ulSetSSDelegate;
		#endregion

		#region Values for zooming in live preview image

		/// <summary>
		/// Display texts for the zoom choices, paired by index with ZoomValuesArray, so both lists
		/// must keep the same length and order: index 4, "100%", maps to 1. The last two texts are
		/// modes, not percentages, and pair with 100 and 101.
		/// </summary>
		public ArrayList ZoomValueStrings = new ArrayList(new string[] {"10%", "20%", "33%", "50%",  "100%",  "200%", "600%", "1200%", "2000%", "3000%", "4000%", "5000%" , "Auto size", "Fit to window" });
		/// <summary>
		/// Zoom factors as multipliers of the image size: at 0.5 a 400-pixel-wide image is 200
		/// wide, and at 6 it is 2400 wide. A new level has to be inserted at the same index in both
		/// lists.
		/// </summary>
		public ArrayList ZoomValuesArray = new ArrayList(new double[] { 0.1f,      0.2f,      0.33f,    0.5f,        1f,         2f,    6f,     12f,      20f,    30f,     40f,     50f,     100f    ,   101f});
		private ENUM_ZOOM_MODES CurrentZoomType;
		
		#endregion

		#region MyRegionVariables

		public ArrayList Extensions;
		bool Recursive;
			
			
		public bool bool_IsToShowTheGraph1;
		public bool bool_showgraphics1;
		public bool specialversion;
		

		//progressbar1
		int waitingcounter = 0 ;
		bool isShowWaiting = false;
		/// <summary>
		/// Paired maximum and current counters for the progress bars. With the default maximum of
		/// 1000, a current value of 250 is a quarter of the way. They are plain public ints with no
		/// locking here.
		/// </summary>
		public int progressbarCreation_max = 1000;
		public int progressbarCreation_current = 0;
		public int progressbarCreation_max3 = 1000;
		public int progressbarCreation_current3 = 0;
		public int progressbarSaving_current = 0 ;
		public int progressbarSaving_max = 1000;

		private bool bool_firstStart_AddingNewFilesToDB = true;
		private bool bool_firstStart_MainMethod = true;
		private bool bool_firstStart_CreatingCaches = true;
		private bool bool_firstStart_SavingPhotomosaic = true;
		/// <summary>
		/// if true the AdaptationOfImage() method will be started and final image would be made
		/// </summary>
		public bool bool_mustReInitImage = false;
		/// <summary>
		/// Means, that before we must to run the MosaicFactory() method, to make the picture
		/// </summary>
		public bool boolStartCreationOfMosaic = false;

		public bool boolMainMethodRunning_save;
		public bool boolMainMethodRunning_preview;

		 private Thread thread_mainCreation;

		 private bool bool_is_MakingPreview;
		 private bool bool_is_MakingSaved;

		 #region Additional options values
		 public bool bool_show_additional_options;
		 public int brightness;
		 public int contrast;
		 public int saturation;
	     public int int_boostStrength;
		 public int int_boostRange;
		 public bool bool_showBokehMask;
		 #endregion

		 public bool b_tablet_mode;

		#region PhotomosaicVariablesSAVE
		private Thread thread_SavePhotomosaic;
		public bool boolStartSavingOfMosaicFactoryRunning;

		public int rr1;
		public int rr2;
		public int rr3;
		public Color colorBackColor;
		
		public double percent_of_zero_focus_length;
		public int center_in_pixels_y;
		public int center_in_pixels_x;

		public Image imgWorkedImage;
        public Image imgWorkedImage_withtiltshift;

		public double X1;
		public double Y1;
		public double X2_1;
		public double X2_0;
		public double Y2_1;
		public double Y2_0;
		public double X3_1;
		public double X3_0;
		public double Y3_1;
		public double Y3_0;

		public int k1;
		public int k2;
		public double[] arrayb;

		public int k1_2;
		public int k2_2;
		public double[] arrayb_2;
		
		#endregion



		

		#endregion

		#region MainFormForms
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStripMain;
		private System.Windows.Forms.ToolStripMenuItem menuItemClose;
		private System.Windows.Forms.ToolStripMenuItem addFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem menuItemExit;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languageЯзыкToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_options;

		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MenuItemHelp;
		private System.Windows.Forms.ToolStripMenuItem viewTheTutorialVideoToolStripMenuItem;

		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem evlalinHomePagewwwevlalincomToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem MenuItemAbout;
		
		

		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_NumberOfImages;
		private TableLayoutPanel tableLayoutPanel1;
			private TableLayoutPanel tableLayoutPanel3;
				private Label label_SelectedFolder;
				private Button button_browseToFolder;
			private Label label2;
			private TableLayoutPanel tableLayoutPanel5;
				private CheckBox checkBox_isPutToSubfolder;
					private TextBox textBox2;
			private TableLayoutPanel tableLayoutPanel2;
				private Label label1;
                private Button button1;
			private Label label3;



		private OpenFileDialog openFileDialog1;
        private GroupBox groupBox1;
		private MyDrawingBoard drawingBoard1;
        private System.Windows.Forms.Timer timer1;
        private FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Timer timer3_progressbar;
		private System.Windows.Forms.Button bSave;
        public ProgressBar progressBar_Creation;
        private SaveFileDialog saveFileDialog1;
        private ToolTip toolTip1;
		private System.Windows.Forms.ImageList imageList1;
		private ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.Timer timer3;
		private LinkLabel linkLabel1;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolStripMenuItem4;
		private ContextMenuStrip contextMenuStrip1;
		private ImageList imageList2;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripMenuItem toolStripMenuItem7;
		private ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.Timer timer4_progressbar;
		private System.Windows.Forms.Timer timer5_progressbar;
		private System.Windows.Forms.Timer timer6_progressbar;
		private Button button_applyPreview;
		private MB.Controls.ColorSlider colorSlider_graph;
		private MB.Controls.ColorSlider colorSlider_zerolength;
		private MB.Controls.ColorSlider colorSlider_strong;
		private TableLayoutPanel tableLayoutPanel39;
		private CheckBox checkBox_syncBfAndFf;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel32;
        private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label_focussize;
		private GroupBox groupBox5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel40;
        private MB.Controls.ColorSlider colorSlider_graph_front;
		private MB.Controls.ColorSlider colorSlider_strong_front;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel41;
		private System.Windows.Forms.GroupBox groupBox_additOptions;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_additOptions;


		private MB.Controls.ColorSlider colorSlider_contrast;
		private MB.Controls.ColorSlider colorSlider_brightness;
		private Label label2_brightness;
		private Label label_contrast;
		private Label label_ShowHideAdditionalOptions;
		private MB.Controls.ColorSlider colorSlider_saturation;
		private Label label_saturation;
		private TableLayoutPanel tableLayoutPanel42;
		private Label label_bokehtype;


		ImageComboBox.ImageComboBox imageComboBox2;
		private ImageList imageList3;
		private TableLayoutPanel tableLayoutPanel43;
		private Label label_bokehboost;
		private MB.Controls.ColorSlider colorSlider_bokehBoostStrength;
		private MB.Controls.ColorSlider colorSlider_bokehBoostRange;
		private Label label_boostStrength;
		private Label label_boostRange;
		private TableLayoutPanel tableLayoutPanel14;
		private PictureBox pictureBox6;
		private Label label6;
		private TableLayoutPanel tableLayoutPanel31;
        private Panel panel1;
		
		
		#endregion

		public int heightoffocusposition;
		//bokeh types
		public int bokehSelectedType = 0;
		public ArrayList ShutterSpeedStrings;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Gallery;
        private TableLayoutPanel tableLayoutPanel44;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private GroupBox groupBox_saveOptions;
		private TableLayoutPanel tableLayoutPanel45;
		private Label labelResolution;
		private Label label32;
		private Label label_pixels;
		private ContextMenuStrip contextMenuStrip3;
		private ToolStripMenuItem toolStripMenuItem20;
		private ToolStripMenuItem toolStripMenuItem21;
		private ToolStripMenuItem toolStripMenuItem22;
		private ToolStripMenuItem toolStripMenuItem23;
		private ToolStripMenuItem toolStripMenuItem24;
		private ToolStripMenuItem toolStripMenuItem25;
		private ToolStripMenuItem toolStripMenuItem26;
		private ToolStripMenuItem toolStripMenuItem27;
		private ToolStripMenuItem toolStripMenuItem28;
		private ContextMenuStrip contextMenuStrip2;
		private ToolStripMenuItem toolStripMenuItem9;
		private ToolStripMenuItem toolStripMenuItem12;
		private ToolStripMenuItem toolStripMenuItem13;
		private ToolStripMenuItem toolStripMenuItem14;
		private ToolStripMenuItem toolStripMenuItem15;
		private ToolStripMenuItem toolStripMenuItem16;
		private ToolStripMenuItem toolStripMenuItem17;
		private ToolStripMenuItem toolStripMenuItem18;
		private ToolStripMenuItem toolStripMenuItem19;
		private ToolStripStatusLabel toolStripStatusLabel1_size;
		private ToolStripStatusLabel toolStripStatusLabel_typeOfImage;
		private ToolStripStatusLabel toolStripStatusLabel_info;
		private ToolStripStatusLabel toolStripStatusLabel_sizeinbytes;
		private ContextMenuStrip contextMenuStrip4;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripMenuItem toolStripMenuItem11;
		private ToolStripMenuItem toolStripMenuItem29;
		private ToolStripMenuItem toolStripMenuItem30;
		private ToolStripMenuItem toolStripMenuItem31;
		private ToolStripMenuItem toolStripMenuItem32;
		private ToolStripMenuItem toolStripMenuItem33;
		private ToolStripMenuItem toolStripMenuItem34;
		private ToolStripMenuItem toolStripMenuItem35;
		private ToolStripStatusLabel toolStripStatusLabel_percent;
		private Button button_Abort;
		private TableLayoutPanel tableLayoutPanel4;
		private Button button3;
		private Button button_Abort1;
		private TableLayoutPanel tableLayoutPanel6;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private PictureBox pictureBox3;
		private PictureBox pictureBox4;
		private PictureBox pictureBox5;
		private PictureBox pictureBox7;
		private PictureBox pictureBox8;
		private LinkLabel linkLabel2;
		private TableLayoutPanel tableLayoutPanel7;
		private CheckBox checkBox_donotShowAdsAgain;
		private Label label_NoteAboutOtherProducts;
		private ToolStripMenuItem toolStripMenuItem_pageOfProduct;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator2;
		private TableLayoutPanel tableLayoutPanel8;
		private Label label4;
		private CheckBox checkBox1;
		public NumericUpDown numericUpDown2;
		public NumericUpDown numericUpDown1;
		private PictureBox pictureBox9;
		private MB.Controls.ColorSlider colorSlider_grad;
		private Label label_angle;
		int counter_scroll1= 0;
		int counter_scroll2= 0;

		int counter5 = 0 ;
		public bool bool_buttonsAreDisable = false;

		public bool bool_SpecFlag_mustUpdateMainPanelAfterUpdatingCache = false ; 

		/// <summary>
		/// A non-generic Queue holding object items. Queue itself is not synchronized, so use from
		/// more than one thread needs its own locking.
		/// </summary>
		public Queue queue = new System.Collections.Queue();
		public int intGlobalSumOfCache = 0;
		public int zero_length_in_pixels1;
		public int center;
		public int current_grad;
		public double new_x_shortToBottom;
		public double new_y_shortToBottom;
		public double new_x_shortToTop;
		public double new_y_shortToTop;
		public double new_x1;
		public double new_y1;
		public double new_ImageWidth;
		public double new_ImageHeight;




		public int int_CurrentLine = 0;
		public int int_CurrentAllLines = 0;


		public bool bool_isUpdateAutoChecked = false;
		public bool global_isAutoUpdate = false;
		private int intnumberofRuns = 0; //indicate first start of autoupdate

		
		public bool is1MasterImageLoaded = false;
		public bool is2IsBaseMoreThan150Photos = false;
		public bool is3MosaicCreated = false;

		private System.Collections.ArrayList cellImages_2x3;
		private System.Collections.ArrayList cellImages_3x2;
		private int numberOfCellImages2x3;
		private int numberOfCellImages3x2;

		private int[,] str;
		private int flag;
		private int sourceWasLoadedFlag;
		private int indexOfSourceZoomedImage;
		private int iSelectedImage;
		private int selectedImageX;
		private int selectedImageY;
		private int numberOfSelectedImage;
		private int numberOfFiles = 0;

		public bool isBlackAreasInclude = false;
		
		public bool boolIsProgramRegistered;
		#region initialized variables
		/// <summary>
		/// Static, so this one field is shared by every MainForm instance in the process. It stays
		/// null until assigned.
		/// </summary>
		private static System.Threading.Mutex mainmutex;
		#endregion

		
		ThumbnailFrameLargeSahdow largeframe;
		private bool lowThreadIsBusy;
		private bool parametersChanged_MustRedraw = false;
		private bool boolIsGoodRenderImageShowed = false;



		//new variables for work with random and specified base
		public int intVIOId;
		public bool tiltShiftIsCreated;
		private int intCounterOfTicksAfterChanges;


		/// <summary>
		/// Static variable to point to any instance of the object
		/// </summary>
		public static MainForm Instance;

		//variabls to drag and drop pictures
	public bool _Dragging;
	public int _DragSource;

		

		#region for language
		public MultiLanguage ML;
		#endregion


		#region for xml ini file

		IniFileWorker iniFileWorker_InitParams;

		IniFileWorker iniFileWorker_Options;

		IniFileWorker iniFileWorker_Options_FromInstalledFolder;

		public bool isTheProgramRunTheFirstTime;
		#endregion

		#region Additional Variables and functions

		private double temp_currentZoomFactor; 

		public Thread loading_thread;
		
		private bool isItAllOk ;

		public ENUM_PROGRAM_MODES currentProgramMode;

		public bool boolIsMustShowLoadingPicture;
		public bool boolIsThreadRunning=false;
		public bool boolIsPreparePreviewThreadRunning=false;

		


		//variables for add images to the thumbnail
		private int intIndexOfFileOfCurrentDirectory;
		/// <summary>
		/// contains all files of curentDirectory
		/// </summary>
		public ArrayList AllFilesOfCurrentDirArray;
		private int iNumberOfFiles;


		//Insert key state, toggled by the key and its status label
		private bool isInsertOn = false;
		#endregion


		/// <summary>
		/// Reads a Windows system metric. The DeviceMode value goes across as the metric index, so
		/// its numbers must match the user32 SM_ constants. ExactSpelling looks up the export by
		/// exactly this name, with no A or W suffix.
		/// </summary>
		[DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
		public static extern int GetSystemMetrics(DeviceMode deviceMode);

		/// <summary>
		/// resets FPU registers with external dll
		/// </summary>
		/// <returns></returns>
		[DllImport("msvcr70.dll", CallingConvention=CallingConvention.Cdecl)]
		public static extern int _fpreset();
	
		#region public Dll Imports
		/// <summary>
		/// CharSet.Auto marshals string arguments as UTF-16 on Windows NT-family systems. The
		/// integer results carry whatever meaning the native export gives them.
		/// </summary>
		[DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
		public static extern int IsRegisteredFunction();

		[DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
		public static extern int IsValidKeyFunction(string Key);

		/// <summary>
		/// Both strings are passed by reference, so the native side can hand back new strings for
		/// the key and the name. The caller reads its variables after the call.
		/// </summary>
		[DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
		public static extern int GetRegistrationInformationFunction(ref string m_Key, ref string m_Name);

		/// <summary>
		/// Total and Left are ref ints, so the export can write both counts back into the caller's
		/// variables.
		/// </summary>
		[DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
		public static extern int GetTrialDaysFunction(ref int Total, ref int Left);

		[DllImport("CxImageFrame.dll", CharSet = CharSet.Auto)]
		public static extern int GetRegistrationCode();

		#endregion
	
		#region Other methods

		/// <summary>
		/// These image functions take and return bitmaps as IntPtr handles. The garbage collector
		/// does not track such handles, so their lifetime has to be handled explicitly by whoever
		/// receives them.
		/// </summary>
		[DllImport("CxImageFrame.dll", CharSet=CharSet.Unicode )]
		public static extern IntPtr GetUnsharpMaskImageFromEnother(IntPtr hBmpSource, float radius,float amount,int threshold);

		[DllImport("CxImageFrame.dll", CharSet=CharSet.Unicode )]
		public static extern IntPtr GetDarkerImageFromEnother(IntPtr hBmpSource,int brightness,int contrast);

		[DllImport("CxImageFrame.dll", CharSet=CharSet.Unicode )]
		public static extern IntPtr GetSaturateImageFromEnother(IntPtr hBmpSource,int saturate,int type);

		[DllImport("CxImageFrame.dll" , CharSet = CharSet.Unicode )]
		public static extern IntPtr GetCroppedHbitmapFromEnotherImage(IntPtr hdc,IntPtr inbmp,int left, int top, int right, int bottom);
	
		/// <summary>
		/// GetHbitmapOfFile2 and GetHbitmapOfFile share one signature: a device context, a file
		/// path marshalled as UTF-16, and an ENUM_CXIMAGE_FORMATS value whose numbers must line up
		/// with the native format codes.
		/// </summary>
		[DllImport("CxImageFrame.dll" , CharSet =CharSet.Unicode)]
		public static extern IntPtr GetHbitmapOfFile2(IntPtr hdc,string filename,ENUM_CXIMAGE_FORMATS format);

		[DllImport("CxImageFrame.dll" , CharSet =CharSet.Unicode)]
		public static extern IntPtr GetHbitmapOfFile(IntPtr hdc,string filename,ENUM_CXIMAGE_FORMATS format);

		/// <summary>
		/// No CharSet is given, but none of the parameters are strings, so marshalling is the same
		/// either way.
		/// </summary>
		[DllImport("CxImageFrame.dll")]
		public static extern IntPtr GetResizedHbitmapOfImage(IntPtr hdc,IntPtr inbmp, int newWidth, int newHeight,int typeOfResample);

        /// <summary>
        /// Takes the same leading arguments as GetResizedHbitmapOfImage, plus three extra ints.
        /// </summary>
        [DllImport("CxImageFrame.dll")]
        public static extern IntPtr GetFinalTiltShiftedImage(IntPtr hdc, IntPtr inbmp, int newWidth, int newHeight, int typeOfResample, int rr1,int rr2,int rr3);

		[DllImport("CxImageFrame.dll", CharSet=CharSet.Unicode )]
		public static extern IntPtr GetAdaptationHbitmapOfImage(IntPtr hdc, IntPtr hBitmap, int koeff, int rotation, string Name1);

        #endregion

		//sets Enable state for toolStripbutton
		public void SetToolStripEnable(ToolStripButton toolstr, bool en)
		{
			// InvokeRequired is true on any thread other than the one that created the form's
			// handle. Such a call is handed over and returns without touching the control in this
			// pass.
			if (InvokeRequired)
			{
				// Invoke is synchronous: the worker waits until the UI thread has run the
				// delegate, and an exception thrown there is rethrown on the worker. If the UI
				// thread is itself waiting on this worker, neither can continue.
				Invoke(ulSetToolStrEnableDelegate, new object[]{toolstr, en});
				return;
			}
			// Reached on the UI thread, either directly or through the delegate.
			toolstr.Enabled= en;
		}
		//----methods for others threads works
		/// <summary>
		/// sets Text for any mainform Forms
		/// </summary>
		/// <param name="ul"></param>
		/// <param name="text"></param>
		/// 
		//set text for form from threads
		
		public void SetFormText(Form ul, string text)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetFormDelegate, new object[]{ul, text});
				return;
			}
			ul.Text=text ;
		}
		//set text for label from threads
		public void SetLabelText(Label ul, string text)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetLabelDelegate, new object[]{ul, text});
				return;
			}
			ul.Text=text ;
		}
		//set text for form from threads
		public void SetFormWindowText(Form ul, string text)
		{
			// Does the same as SetFormText, assigning the caption, but through a different
			// delegate field.
			if (InvokeRequired)
			{
				Invoke(ulSetFormWindowDelegate, new object[]{ul, text});
				return;
			}
			ul.Text=text ;
		}
		//set image for picture box from threads
		public void SetPictureBoxText(PictureBox ul, Image image)
		{
			if (InvokeRequired)
			{
				// Only the reference is assigned, so the picture box shows this same Image object.
				// The caller should not dispose it or draw into it while it is displayed.
				Invoke(ulSetPictureBoxDelegate, new object[]{ul, image});
				return;
			}
			ul.Image=image ;
		}
	
		//append text to rich text box from threads
		public void SetRichTextBoxText(RichTextBox ul, string text)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetRichTextBoxDelegate, new object[]{ul, text});
				return;
			}
			// Appends instead of replacing: each call adds the text plus a line feed. Calling with
			// "a" and then "b" adds "a\nb\n" after the earlier content.
			ul.Text= ul.Text + text + "\n";
		}
		//set text for status label from threads
		public void SetToolStripStatusLabelText(ToolStripStatusLabel ul, string text)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetToolStripStatusLabelDelegate, new object[]{ul, text});
				return;
			}
			ul.Text= text ;
		}
		//set tooltip for status label from threads
		public void SetToolStripStatusLabelText2(ToolStripStatusLabel ul, string text)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetToolStripStatusLabelDelegate2, new object[]{ul, text});
				return;
			}
			// Sets the hover tooltip instead of the visible text, which stays as it was.
			ul.ToolTipText= text ;
		}
		//set image for status label from threads
		public void SetToolStripStatusLabelImageText(ToolStripStatusLabel ul, Image img)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetToolStripStatusLabelImageDelegate, new object[]{ul, img});
				return;
			}
			ul.Image= img ;
		}
		
		//set text and progress for status label from threads
		public void SetToolStripStatusLabelWithBarText(ToolStripStatusLabelWithBar ul, string text,int currentValue,int maxValue)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetToolStripStatusLabelWithBarDelegate, new object[]{ul, text,currentValue,maxValue});
				return;
			}
			// The text and both progress values are set in one UI-thread call, so no other UI work
			// runs between these three assignments.
			ul.Text= text ;
			ul.mVal=currentValue;
			ul.maxVal=maxValue;
		}
		//set text and progress for label from threads
		public void SetLabelWithBarText(LabelWithBar ul, string text,int currentValue,int maxValue)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetLabelWithBarDelegate, new object[]{ul, text,currentValue,maxValue});
				return;
			}
			ul.Text= text ;
			ul.mVal=currentValue;
			ul.maxVal=maxValue;
			// Repaints the invalidated area at once instead of waiting for the next paint message.
			// The bar therefore moves even while the UI thread stays busy.
			ul.Update();

		}
		/// <summary>
		/// Hands the call to the UI thread like the setters above. Update then paints the strip's
		/// pending invalidations at once.
		/// </summary>
		public void UpdateStatusStrip_Safe(StatusStrip ss)
		{
			if (InvokeRequired)
			{
				Invoke(ulSetSSDelegate, new object[]{ss});
				return;
			}
				   ss.Update();
		}
		
		
		/// <summary>
		/// Returns the body at strUrl as text, or "" after a redirect or any error. It blocks the
		/// calling thread until the whole response is read, so a call on the UI thread freezes the
		/// window for that time.
		/// </summary>
		public string GetStringFromURL(string strUrl)
		{
			string str= "";
			HttpWebResponse webResp = null;
        
			try
			{  
				StringBuilder result = new StringBuilder();
				// Read buffer: each Read returns up to 8192 bytes. The loop keeps appending until
				// Read returns 0 at the end of the stream.
				byte[] arr = new byte[8192];
				HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(strUrl);
				
				webResp = (HttpWebResponse)webReq.GetResponse();

				// ResponseUri is the address that finally answered. After a redirect it differs
				// from strUrl and the body is discarded, giving "". The test is an exact,
				// case-sensitive string comparison.
				if (webResp.ResponseUri.AbsoluteUri== strUrl)
				{

				//read the text
				Stream resStream = webResp.GetResponseStream();
				string lineRead = null;
				int resCount = 0;
				do
				{
					resCount = resStream.Read(arr, 0, arr.Length);
					if (resCount != 0)
					{
						// ASCII decoding turns every byte above 127 into '?', so a two-byte UTF-8
						// "é" becomes "??". ASCII uses one byte per character, so splitting the
						// stream into chunks never cuts a character in two.
						lineRead = Encoding.ASCII.GetString(arr, 0, resCount);
						result.Append(lineRead);
					}
				}
				while (resCount > 0);
				str = result.ToString()  ;
				}
				else 
				{
					str= "";
				}

				//close streams
				webReq.Abort(); 
				webResp.Close(); 
			}
			catch 
			{
				
			}
			finally
			{
				// A read that throws skips the Close above; the response is closed here then.
				if (webResp != null) webResp.Close();
			}
			// Stays "" when creating the request, getting the response or reading throws, because
			// the catch swallows every exception.
			return str;
		}


		#region Properties
		/// <summary>
		/// The title from AssemblyTitleAttribute, or the executable's file name without extension
		/// when the attribute is absent or its title is empty.
		/// </summary>
		public string AssemblyTitle
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
				if (attributes.Length > 0) 
				{
					System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}
				return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		public string AssemblyVersion
		{
			get
			{
				string v=	System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
				return v.Substring(0,v.Length-2);
			}
		}

		/// <summary>
		/// This property and the three after it each read one attribute and return "" rather than
		/// null when it is missing.
		/// </summary>
		public string AssemblyDescription { get
											  {
												  object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
												  if (attributes.Length == 0) 
												  {
													  return "";
												  }
												  return ((System.Reflection.AssemblyDescriptionAttribute)attributes[0]).Description;
											  }
		}

		public string AssemblyProduct { get
										  {
											  object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
											  if (attributes.Length == 0) 
											  {
												  return "";
											  }
											  return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
										  }
		}

		public string AssemblyCopyright
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0) 
				{
					return "";
				}
				return ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}
		
		public string AssemblyCompany
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
				if (attributes.Length == 0) 
				{
					return "";
				}
				return ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}
		#endregion

		 
		//----------
		//method gets new bitmap with max size that it can
		//---------
		public Bitmap GetBitmapMaxQ(int width, int height, ref int q)
		{
			// Allocates a bitmap of width×tempq by height×tempq pixels, stepping tempq down by one
			// after each failure. If the first try succeeds, q stays as passed. After any failure,
			// the size that fit is cut by another tenth (integer division) and written back to q.
			// With q = 20: 20 fails, 19 fits, then 19 - 19/10 = 18 is allocated and q becomes 18.
			// With q = 9: 9 fails, 8 fits, 8 - 0 = 8, so q becomes 8.
			int tempq = q;

			bool isBitmapMade = false;

			Bitmap bmp;
			
			// Gives bmp a value before the loop, as C# requires for a variable returned after it.
			// A successful pass always replaces it.
			bmp = new Bitmap(1,1);

			// Turns true at the first failed attempt and stays true, which switches on the extra
			// reduction below.
			bool boolIsTheFirstTime=false;

			while (!isBitmapMade)
			{
				try
				{

				// Tried at the current scale. If it throws, control jumps to the catch and bmp
				// still holds the earlier bitmap.
				bmp = new Bitmap(width * tempq, height * tempq);
					if (boolIsTheFirstTime)
				{
					
					// Extra margin of a tenth of the scale that just fit: 30 gives 30 - 3 = 27.
					// Below 10 the division yields 0 and the scale is unchanged, though the bitmap
					// is still allocated again.
					int tempq2 = tempq - tempq / 10;

					// Frees the trial bitmap before the smaller one is allocated, so the two never
					// hold memory together.
					if (bmp!=null) bmp.Dispose();

					bmp = new Bitmap(width * tempq2, height * tempq2);

					// q is written only on this path. When the first attempt succeeds, the
					// caller's q already matches the bitmap.
					q=tempq2;
				}
				

				// Set only when every allocation in this pass succeeded.
				isBitmapMade = true;
				}
				catch
				{
					// Any exception from the constructor counts as a failure and lowers the scale,
					// not only OutOfMemoryException. GDI+ also reports an oversized bitmap as
					// ArgumentException. When even scale 1 fails, the exception is passed on.
					boolIsTheFirstTime=true;
					//OutOfMemoryException
					//we must decrease q!
					tempq--;
					if (tempq < 1) throw;
				}

			}
			// The bitmap is width·q by height·q pixels, using q as updated. The caller owns it and
			// is responsible for disposing it.
			return bmp; 

		}

	}
}
