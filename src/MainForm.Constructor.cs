/*
 * Builds and runs the main window of an image tool. The constructor sets up designer controls, the
 * UI setter delegates and a language menu built from the .xml files beside the executable. It then
 * reads three INI files: Options and InitParams from the application data folder, and an Options
 * copy from the install folder. From them it restores geometry, JPEG quality, recent folders, the
 * run count and the auto-update week, then applies captions through GS once ML exists. Finally it
 * loads the last source image or a welcome picture and lays out the panels and the bokeh preview
 * list. timer3_Tick closes the form when running is not allowed, checks for updates at most once a
 * week, and while a save or preview runs animates an 8-frame indicator and shows a percentage; the
 * remaining members are menu handlers and small string and date helpers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Drawing.Imaging;
using System.Reflection;
using System.Globalization;
using Microsoft.Win32;

using Evlalin;
using System.Security.Principal;
using System.Collections.Generic;
using System.Web;

namespace ralmeria
{
    /// <summary>
    /// Описание для MainForm.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {

        private double doubleZoomFactor = 1.0;

        /// <summary>
        /// Untyped list, so anything read back from it has to be cast to the element type it was
        /// stored as.
        /// </summary>
        public ArrayList FileList = new ArrayList();
        string path = @"W:\Devuser\";

        public float step_preview = 0.5F;
        public string specialpurchasestring = "www.photovendor.example/special_50.php?from_ralmeria";

        public string strStatusOfCreationOfMosaic = "";
        public string strStatusOfCreationOfMosaic3 = "";
        public bool bool_syncBfAndFf = true;



        public bool flag_notSyncingFrontSliders = true;
        public bool flag_controls = true;

        public bool flag_controlsrecurrent = true;
        public bool bool_useOriginalSizeToSave = true;



        public bool flag_notRefreshingLabels = true;

        public bool bool_ShowAdvertisementFromEvlalin = true;


        public bool b_tablet_mode_old = true;




        public string FileNameToSavePhotomosaic = "";
        public string fName_toSave = "";




        /// <summary>
        /// Both images start as 1x1 bitmaps, so they are never null before a real image is loaded;
        /// the constructor replaces MainImage_large when a load succeeds.
        /// </summary>
        public Image MainImage_large = new System.Drawing.Bitmap(1, 1);
        public Image MainImage_small = new System.Drawing.Bitmap(1, 1);
        public int int_MemoryCacheSize = 40;
        /// <summary>
        /// Focus centre given in percent of the image size on each axis; 50 and 50 put it in the
        /// middle.
        /// </summary>
        public double center_in_percents_y = 50;
        public double center_in_percents_x = 50;

        public double value2_strong = 100;
        public double value2_strong_front = 100;
        public int current_speed = 1;
        public int current_speed_front = 1;
        public bool updatedversion = true;
        public int int_sizeOfPreviews = 70;
        public bool isDeleteDubles = true;
        /// <summary>
        /// -2 can never equal a week number from GetWeekNumber, which gives 1 to 53, so with no
        /// stored AutoUpdateWeek the first enabled update check in timer3_Tick goes through.
        /// </summary>
        public int intAutoUpdateWeek = -2;

        public bool isForRegNow = true;
        public string strApplicationname = "";
        public string strPublishername = "Photovendor";
        public string global_strSpecialVersion = "";

        public string strOfficialProgramVersion = "1.#";

        /// <summary>
        /// With these defaults the used trial days are 30 - 15 = 15, which satisfies the nag
        /// condition in the constructor unless GetTrialInformationAboutTrialLimitations changes
        /// them.
        /// </summary>
        public int intTrialDaysTotal = 30;
        public int intTrialDaysLeft = 15;
        /// <summary>
        /// timer3_Tick closes the form on any tick where this is false; the constructor forces it
        /// to true for registered copies.
        /// </summary>
        public bool boolIsProgramCanRun = true;

        public bool boolIsShowWatermarks = true;


        /// <summary>
        /// Replaced by BaseOfImages/intOutputJPEGQuality from Options.ini when that key is not
        /// empty.
        /// </summary>
        public int intOutputJPEGQuality = 100;

        //резкость и кольцо
        public int max150 = 1;
        public int radius = 100;

        public int intMinSize = 10;

        public int intNumberOfVariantImages = 140;

        int SourceZoomFactor = 1;
        int OutputZoomFactor = 1;

        int indexOfOutputZoomedImage = 6;
        int delitelOfOutputZoomedImage = 1;

        double p3delitel = 2.5;

        System.Drawing.Font drawFont = new System.Drawing.Font("Microsoft Sans Serif", 7);
        System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

        public bool isWaitAreasInclude = true;
        public int intTypeOfAreasIncluded = -1;



        private System.Drawing.GraphicsUnit units =
    System.Drawing.GraphicsUnit.Pixel;





        public ArrayList QueueElementsArrayList = new ArrayList();

        public System.Drawing.Color activeColor = System.Drawing.Color.DarkGray;
        public System.Drawing.Color activenotColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);



        public string strImageName = "";

        bool flag1 = true;

        bool boolFirstTime = true;

        /// <summary>
        /// Overwritten by the Language/Name value from InitParams.ini, which is the value
        /// MultiLanguage is later built with.
        /// </summary>
        private string strCurrentLanguage = "English";


        /// <summary>
        /// These "C:\\" defaults are replaced in the constructor by trimmed values read from
        /// Options.ini.
        /// </summary>
        public string global_strLastSelectedFolder = "C:\\";
        public string global_strLastSelectedFolderOther = "C:\\";
        public string global_strLastSelectedFolderForExport = "C:\\";
        public string global_strLastOpenedFolderWithSourceImages = "C:\\";
        public string global_strLastOpenedSourceImage = "C:\\";
        public string global_LastOpenedImagesFolder = "C:\\";

        public string strTagOfOctiveDocument = "";



        private bool m_bSaveLayout = true;


        #region Adjustments_parameters

        #endregion

        public bool boolIsThisFirstImageLoading = true;


        /// <summary>
        /// Every entry is upper case with a leading dot, so an extension must be brought to that
        /// form before it can match.
        /// </summary>
        private string[] allSupportedExtensions = {".BMP",
    ".DIB",
    ".RLE",
    ".GIF",
    ".JPG",
    ".JPEG",
    ".JPE",
    ".JIF",
    ".JFIF",
    ".THM",
    ".PNG",
    ".ICO",
    ".CUR",
    ".ANI",
    ".TIF",
    ".TIFF",
    ".XIF",
        ".APD",
        ".TGA",
        ".VDA",
        ".ICB",
        ".VST",

".PCX",
".WBM",
".WBMP",
".WMF",
".JP2",
".JPX",
".JPK",
".J2K",
".JPC",
".J2C",
".PGX",
".PBM",
".PGM",
".PPM",
".PNM",
".PFM",
".PAM",
".RAS",
".MNG",
".SKA",

".CR2",".CRW",".DCR",".ERF",".MRW",".NEF",".ORF",".PEF",".032",".MOS",".FFF",".CS1",".BAY",".SRF",".SR2",".RAF",".RAW",".DNG",".X3F",".KDC",".MFW",".MEF",".ARW"
    };

        #region parameters

        /// <summary>
        /// Name of the active configuration, starting in "VIEW".
        /// </summary>
        public string CurrentConfiguration = "VIEW";

        

        #endregion



    string strCurrentFullNameOfFileOrDir = "";

    public string strCurrentDirectoryOfEXELocation2 = "";

    public string strCurrentDirectory = "";






        #region todaysform


        #region paintings

        /// <summary>
        /// Three shades for each of five hues: light, normal and the much paler superlight set
        /// below, with index n being the same hue in each set.
        /// </summary>
        System.Drawing.Color xp_palette_color_light1 = System.Drawing.Color.FromArgb(154, 254, 102);
        System.Drawing.Color xp_palette_color_light2 = System.Drawing.Color.FromArgb(192, 230, 255);
        System.Drawing.Color xp_palette_color_light3 = System.Drawing.Color.FromArgb(255, 185, 168);
        System.Drawing.Color xp_palette_color_light4 = System.Drawing.Color.FromArgb(254, 255, 168);
        System.Drawing.Color xp_palette_color_light5 = System.Drawing.Color.FromArgb(254, 212, 255);

        System.Drawing.Color xp_palette_color_normal1 = System.Drawing.Color.FromArgb(169, 254, 125);
        System.Drawing.Color xp_palette_color_normal2 = System.Drawing.Color.FromArgb(181, 226, 255);
        System.Drawing.Color xp_palette_color_normal3 = System.Drawing.Color.FromArgb(255, 173, 153);
        System.Drawing.Color xp_palette_color_normal4 = System.Drawing.Color.FromArgb(254, 255, 153);
        System.Drawing.Color xp_palette_color_normal5 = System.Drawing.Color.FromArgb(254, 204, 255);




        System.Drawing.Color xp_palette_color_superlight1 = System.Drawing.Color.FromArgb(249, 255, 240);


        System.Drawing.Color xp_palette_color_superlight2 = System.Drawing.Color.FromArgb(246, 252, 255);

        System.Drawing.Color xp_palette_color_superlight3 = System.Drawing.Color.FromArgb(255, 243, 239);



        System.Drawing.Color xp_palette_color_superlight4 = System.Drawing.Color.FromArgb(255, 255, 240);

        System.Drawing.Color xp_palette_color_superlight5 = System.Drawing.Color.FromArgb(255, 248, 255);


        #endregion

        #endregion




        #region Constructor

        /// <summary>
        /// Order matters here: the INI readers must exist before any setting is read,
        /// strCurrentLanguage must be read before ML is built, and captions are set through GS only
        /// after ML exists.
        /// </summary>
        public MainForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();



            queue = new Queue();

            // strImageName is still empty at this point; the status bar is refreshed again with
            // the loaded image name near the end of the constructor.
            UpdateStatusBar(strImageName);

            // The five toolbar icons are added under the string keys "1" to "5", so lookups by key
            // depend on this order.
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add("1", Evlalin.Resource.masterimage_22);
            this.imageList1.Images.Add("2", Evlalin.Resource.database_cellImages_22);
            this.imageList1.Images.Add("3", Evlalin.Resource.wizard_22);
            this.imageList1.Images.Add("4", Evlalin.Resource.correct_22);
            this.imageList1.Images.Add("5", Evlalin.Resource.document_save3);


            // Instance is assigned before init0 and the folder checks run, so anything reached
            // from them through MainForm.Instance already refers to this form.
            MainForm.Instance = this;
            this.largeframe = new ThumbnailFrameLargeSahdow();



            this.init0();



            this.testConfigurationFolders_FirstStart();



            // The mutex is created with initiallyOwned false, so this line does not take it; the
            // fixed name makes it shared with any other process that opens the same name.
            mainmutex = new System.Threading.Mutex(false, "PhotovendorTiltShiftGenerator");

            MainForm.Instance = this;
            // Each UI setter method is bound to a delegate field of its own type, so it can be
            // handed around and called as a delegate instead of by name.
            this.ulSetRichTextBoxDelegate = new SetUlRichTextBoxDelegate(
                this.SetRichTextBoxText);


            this.ulSetToolStripStatusLabelDelegate = new SetUlToolStripStatusLabelDelegate(
                SetToolStripStatusLabelText);

            this.ulSetToolStripStatusLabelDelegate2 = new SetUlToolStripStatusLabelDelegate2(
                SetToolStripStatusLabelText2);


            this.ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate(SetToolStripStatusLabelWithBarText);
            this.ulSetToolStripStatusLabelWithBarDelegate = new SetUlToolStripStatusLabelWithBarDelegate(SetToolStripStatusLabelWithBarText);

            this.ulSetToolStripStatusLabelImageDelegate = new SetUlToolStripStatusLabelImageDelegate(
        SetToolStripStatusLabelImageText);

            this.ulSetSSDelegate = new SetUlSSDelegate(UpdateStatusStrip_Safe);

            this.ulSetLabelDelegate = new SetUlLabelDelegate(
        SetLabelText);

            this.ulSetFormDelegate = new SetUlFormDelegate(
        SetFormText);



            this.ulSetToolStrEnableDelegate = new SetToolStripEnableDelegate(
    SetToolStripEnable);

            this.ulSetToolStrEnableDelegate = new SetToolStripEnableDelegate(
    SetToolStripEnable);

            this.ulSetPictureBoxDelegate = new SetUlPictureBoxDelegate(
                            SetPictureBoxText);

            this.ulSetLabelWithBarDelegate = new SetUlLabelWithBarDelegate(
                SetLabelWithBarText);

            this.ulSetFormWindowDelegate = new SetUlFormWindowDelegate(
        SetFormWindowText);




            // Each .xml file in the executable folder is tried as a language pack; only packs
            // whose IsOk() is true add a menu item.
            ArrayList FilesOfLanguages = GetAllFilesFromFolder(strCurrentDirectoryOfEXELocation2, new string[] { ".xml" },
                false);

            for (int i = 0; i < FilesOfLanguages.Count; i++)
            {
                FileData fd = (FileData)FilesOfLanguages[i];
                ralmeria.LanguagePack ml = new ralmeria.LanguagePack(fd.FullName);
                if (ml.IsOk())
                {
                    System.Windows.Forms.ToolStripMenuItem tsmi_lang = new System.Windows.Forms.ToolStripMenuItem(
                                   ml.strName2, ml.imgFlag);

                    // The item text and flag come from strName2 and imgFlag, while the Tag keeps
                    // strName for menuItemSelectLanguage_Click to read.
                    tsmi_lang.Tag = ml.strName;

                    tsmi_lang.Click += new EventHandler(this.menuItemSelectLanguage_Click);

                    this.languageЯзыкToolStripMenuItem.DropDownItems.Add(tsmi_lang);
                }



            }


            // Both per-user INI files live in the application data folder, and a default
            // Options.ini ships under InitialFiles in the install folder.
            string strOptionsFilePath = GetCurrentApplicationDataFolder() + "\\Options.ini";



            string strInitParamsFilePath = GetCurrentApplicationDataFolder() + "\\InitParams.ini";


            string strOptionsFilePathInstallFolder = strCurrentDirectoryOfEXELocation2 + "\\InitialFiles\\Options.ini";


            // A missing file shows an error, clears isItAllOk and asks the form to close.
            if (!System.IO.File.Exists(strOptionsFilePath))
            {
                UserMessages.Message("Error! Where is file \"Options.ini\"",
                 "Error");
                this.isItAllOk = false;
                Close();
            }

            if (!System.IO.File.Exists(strInitParamsFilePath))
            {
                UserMessages.Message("Error! Where is file \"InitParams.ini\"",
                 "Error");
                this.isItAllOk = false;
                Close();
            }

            if (!System.IO.File.Exists(strOptionsFilePathInstallFolder))
            {
                UserMessages.Message("Error! Where is file \"InitParams.ini\"",
                 "Error");
                this.isItAllOk = false;
                Close();
            }



            // One reader per file: the install copy supplies the application name, InitParams
            // supplies the language, and the per-user Options supplies everything else.
            this.iniFileWorker_Options_FromInstalledFolder = new IniFileWorker(strOptionsFilePathInstallFolder);



            this.iniFileWorker_InitParams = new IniFileWorker(strInitParamsFilePath);
            this.iniFileWorker_Options = new IniFileWorker(strOptionsFilePath);


            {
                string strWindowGeometry = iniFileWorker_Options.ReadValue("Options",
                   "strWindowGeometry");

                // An empty geometry string keeps the designer size and position.
                if (strWindowGeometry.Length != 0)
                {
                    GeometryFromString(strWindowGeometry, this);
                }

            }

            string strintOutputJPEGQuality = iniFileWorker_Options.ReadValue("BaseOfImages",
                "intOutputJPEGQuality");
            // A non-empty value must be a plain integer, because int.Parse throws FormatException
            // on anything else.
            if (strintOutputJPEGQuality.Length > 0)
            {
                this.intOutputJPEGQuality = int.Parse(strintOutputJPEGQuality);
            }


            // Read from the install folder copy, so it reflects the shipped file and not the
            // user's own Options.ini.
            strApplicationname = iniFileWorker_Options_FromInstalledFolder.ReadValue(
                    "RegNowAffiliateTracking", "Name");

            this.strCurrentLanguage = iniFileWorker_InitParams.ReadValue("Language", "Name").Trim();





            global_strLastSelectedFolderOther = iniFileWorker_Options.ReadValue("LastOpenedFolderOther", "Value").Trim();



            global_strLastOpenedFolderWithSourceImages = iniFileWorker_Options.ReadValue("LastOpenedFolderWithSourceImages", "Value").Trim();

            global_strLastOpenedSourceImage = iniFileWorker_Options.ReadValue("LastOpenedSourceImage", "Value").Trim();

            global_LastOpenedImagesFolder = iniFileWorker_Options.ReadValue("LastOpenedImagesFolder", "Value").Trim();

            global_strLastSelectedFolder = iniFileWorker_Options.ReadValue("LastOpenedFolder", "Value").Trim();
            global_strLastSelectedFolderForExport = iniFileWorker_Options.ReadValue("LastSelectedFolderForExport", "Value").Trim();

            isForRegNow = StringToBool(iniFileWorker_Options.ReadValue("RegNowAffiliateTracking", "Value"));


            // The run count is kept as read; a stored 0 marks the first run, which later blocks
            // the auto-update check in timer3_Tick and the nag screen below, since that needs
            // intnumberofRuns > 0.
            string strNumberOfRun = iniFileWorker_Options.ReadValue("NumberOfRun", "Value");

            if (strNumberOfRun.Length > 0)
            {
                this.intnumberofRuns = int.Parse(strNumberOfRun) + 0;


                if (int.Parse(strNumberOfRun) == 0)
                {
                    this.isTheProgramRunTheFirstTime = true;
                }
            }


            // Stored in the NumberOfRun section; when it is empty the field keeps -2, so the next
            // weekly check always runs.
            string strAutoUpdateWeek = iniFileWorker_Options.ReadValue("NumberOfRun", "AutoUpdateWeek");

            if (strAutoUpdateWeek.Length > 0)
            {
                this.intAutoUpdateWeek = int.Parse(strAutoUpdateWeek);
            }


            bool_showBokehMask = StringToBool(iniFileWorker_Options.ReadValue("Options",
                "ShowBokehMask"));
            // The check box mirrors the stored ShowBokehMask flag.
            this.checkBox1.Checked = bool_showBokehMask;


            global_isAutoUpdate = StringToBool(iniFileWorker_Options.ReadValue("Options", "AutoUpdate"));

            bool_ShowAdvertisementFromEvlalin = StringToBool(iniFileWorker_Options.ReadValue("Options", "bool_ShowAdvertisementFromEvlalin"));


            // SVer is passed on in the query string built by GetSpecialSubstring.
            global_strSpecialVersion = iniFileWorker_Options.ReadValue("NumberOfRun", "SVer");

            testConfigurationFolders();


            // The language object is built from the name read from InitParams.ini above.
            ML = new MultiLanguage(this.strCurrentLanguage);



            this.GetTrialInformationAboutTrialLimitations();



            this.SetUserInterfaceToRegister();


            // The nag screen shows only for unregistered copies that have used some trial days and
            // have run before; for example, 30 total and 12 left gives 18 > 0, so with 3 runs it
            // shows, but with 0 runs it does not.
            if (!boolIsProgramRegistered)
            {
                if ((boolIsThisFirstImageLoading == true) &&
                    (Instance.intTrialDaysTotal - Instance.intTrialDaysLeft > 0)
                    && (this.intnumberofRuns > 0))
                {
                    NagScreeen ns = new NagScreeen();
                    ns.ShowDialog();

                    if (System.Windows.Forms.DialogResult.OK ==
                        ns.DialogResult)
                    {
                        if (!this.boolIsProgramCanRun)
                        {
                        }
                    }
                }
            }
            else
            {
                // Registered copies are always allowed to run, so timer3_Tick never closes them.
                this.boolIsProgramCanRun = true;
            }



            // timer3 drives timer3_Tick, the shutdown, update and progress handler below.
            timer2.Start();
            this.timer3.Start();
            this.timer3_progressbar.Start();
            this.timer4_progressbar.Start();
            this.timer5_progressbar.Start();
            this.timer6_progressbar.Start();

            // The angle label starts at 0° before any image is shown.
            this.label_angle.Text = GS("Angle") + ": " + "0°";

            this.toolStripMenuItem6.Text = GS("str_Rejectfromdatabase");
            this.toolStripMenuItem7.Text = GS("str_Includetodatabase");





            SetCaptionOfMainWindow("");


            this.linkLabel1.Text = GetPurchaseURLString();
            this.linkLabel2.Text = GetEvlalinSiteLink();


            this.folderBrowserDialog1.Description =
                Instance.GS("dlgSelectfolderwithphotostoimport");


            this.menuItemClose.Text = GS("mm1File");
            this.viewToolStripMenuItem.Text = GS("mm1View");
            this.toolStripMenuItem_options.Text = GS("mm1Options");

            this.helpToolStripMenuItem.Text = GS("mm1Help");






            this.languageЯзыкToolStripMenuItem.Text =
    Instance.GS("Language");



    this.toolStripMenuItem10.Text =
    Instance.GS("label_Enterregistrationkey") + "...";







            this.addFolderToolStripMenuItem.Text = GS("dlg_Browse");



            this.menuItemExit.Text = GS("mmExit");



            this.languageЯзыкToolStripMenuItem.Text = GS("Language");
            this.toolStripMenuItem1.Text = GS("mm1Options");



            this.MenuItemHelp.Text = Instance.GS("mmContentsandIndex");




            this.viewTheTutorialVideoToolStripMenuItem.Text =
                            Instance.GS("mmViewthetutorialvideo");
            this.toolStripMenuItem5.Text = Instance.GS("mmOrderLicense");
            this.evlalinHomePagewwwevlalincomToolStripMenuItem.Text =
                            Instance.GetSubStringForAffiliates(Instance.GS("mmEvlalinHomePagewwwevlalincom"));





            this.MenuItemAbout.Text = Instance.GS("mmAbout") + " "
+ AssemblyProduct;




            this.languageЯзыкToolStripMenuItem.Text =
    Instance.GS("Language");



    this.toolStripMenuItem10.Text =
    Instance.GS("label_Enterregistrationkey") + "...";





            this.label3.Text = GS("ep_MasterImageDestination");
            this.label1.Text = GS("ep_Masterimageisnotselected");
            this.groupBox1.Text = GS("ep_Masterimagepreview");


            this.button1.Text = GS("dlg_Browse");
            this.bSave.Text = GS("ep_Saveas");

            strImageName = GS("str_SelectthemasterImage");

            this.toolStripMenuItem2.Text = GS("str_DownloadPhotoBases");
            this.toolStripMenuItem8.Text = GS("Dlg_Update2");
            this.checkBox1.Text = GS("ralmeria_show_bokeh_mask");

            this.button_applyPreview.Text = GS("ep_Apply");

            this.label_ShowHideAdditionalOptions.Text = ">> " + Instance.GS("dlg_exp_Show") + "...";

            this.label_focussize.Text = GS("label_focussize");
            this.checkBox_syncBfAndFf.Text = GS("checkBox_syncBfAndFf");

            this.groupBox3.Text = GS("ralmeria_gefocus1");
            // label12 and label28 share one caption key, as do label25 and label29.
            this.label12.Text = GS("label12");
            this.label28.Text = GS("label12");
            this.label25.Text = GS("label25");
            this.label29.Text = GS("label25");


            this.groupBox_additOptions.Text = GS("groupBox_additOptions");
            this.label2_brightness.Text = GS("label2_brightness");
            this.label_contrast.Text = GS("label_contrast");
            this.label_saturation.Text = GS("label_saturation");

            this.label_bokehtype.Text = GS("label_bokehtype");
            this.label_bokehboost.Text = GS("label_bokehboost");
            this.label_boostStrength.Text = GS("label_boostStrength");
            this.label_boostRange.Text = GS("label_boostDiapazon");

            this.groupBox_saveOptions.Text = GS("groupBox_saveOptions");

            this.radioButton1.Text = GS("radioButton1");
            this.radioButton2.Text = GS("radioButton2");


            this.labelResolution.Text = GS("labelResolution");
            this.label_pixels.Text = GS("dlg_exp_pixels");

            this.button_applyPreview.Text = GS("button_applyPreview");

            this.button_Abort1.Text = GS("Cancel");
            this.button_Abort.Text = GS("Cancel");

            this.label_NoteAboutOtherProducts.Text = GS("label_NoteAboutOtherProdusts");
            this.toolStripMenuItem_Gallery.Text = GS("toolStripMenuItem_Gallery");
            this.checkBox_donotShowAdsAgain.Text = GS("checkBox_donotShowAdsAgain");
            this.toolStripMenuItem_pageOfProduct.Text = GS("mmHomePageOfTheProduct");


            // The check box is the inverse of the stored advertisement flag.
            if (bool_ShowAdvertisementFromEvlalin)
            {
                this.checkBox_donotShowAdsAgain.Checked = false;
            }
            else
            {
                this.checkBox_donotShowAdsAgain.Checked = true;
            }

            this.label6.Text = GS("ep_NotifyUnregistered");



            // For the JP language pack the update menu item is hidden, and timer3_Tick skips its
            // update check for the same language.
            if (ML.strShortName.ToUpper() == "JP")
            {
                this.toolStripMenuItem8.Visible = false;
            }
            else
            {
                this.toolStripMenuItem8.Visible = true;
            }



            // Row 11 is given an absolute height of 0, which collapses it.
            this.tableLayoutPanel1.RowStyles[11].SizeType = System.Windows.Forms.SizeType.Absolute;
            this.tableLayoutPanel1.RowStyles[11].Height = 0;



            // The extra panel is hidden and the controls disabled until the layout calls further
            // down run.
            this.tableLayoutPanel6.Visible = false;
            DisableOrEnableElements(false);

            // The last opened source image is reused only if the file still exists; otherwise the
            // bundled welcome.jpg is tried.
            if (System.IO.File.Exists(global_strLastOpenedSourceImage))
            {
                strImageName = global_strLastOpenedSourceImage;
                // Load errors are swallowed: if GetImageFromFileName throws, MainImage_large keeps
                // its 1x1 bitmap and label1 keeps the "not selected" caption set earlier.
                try
                {
                    this.MainImage_large = GetImageFromFileName(strImageName,
                        System.IO.Path.GetExtension(strImageName));

                    this.initImage();

                    this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.label1.Text = strImageName;


                }
                catch
                {

                }

            }
            else
            {
                strImageName = "welcome.jpg";
                try
                {
                    this.MainImage_large = GetImageFromFileName(strImageName,
                        System.IO.Path.GetExtension(strImageName));

                    this.initImage();

                    this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.label1.Text = strImageName;


                }
                catch
                {

                }

            }

            {
                UpdateStatusBar(strImageName);
            }

            // Fits the view to whatever image is now loaded.
            this.drawingBoard1.fittoscreen();

            this.sourceWasLoadedFlag = 1;

            this.button1.Enabled = true;
            this.button1.Refresh();

            this.groupBox1.Enabled = true;
            this.groupBox1.Refresh();

            // Slider values are read into fields before the array of indexes is built, which
            // follows that read.
            GetCurrentParametersFromSliders();
            paintGraphic_CreateArrayWithIndexes();


            // The layout for the screen's mode comes first: the rows hidden below stay hidden.
            getmetrics();
            checkparams_SyncBfAndFf();
            checkparams_show_additional_options();



            UpdateResizeOptionsView();
            checkparams_resize_options();
            // Sync is applied once more after the resize options view has been updated.
            checkparams_SyncBfAndFf();

            // Bottom padding equal to a horizontal scroll bar's height keeps room for the bar
            // below the panel content.
            int scrollw = System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
            this.tableLayoutPanel6.Padding = new Padding(0, 0, 0, scrollw);


            // Setting Dock to None and back to Fill changes the value twice, which makes WinForms
            // lay the drawing board out again at its current size.
            this.drawingBoard1.Dock = System.Windows.Forms.DockStyle.None;

            this.drawingBoard1.Dock = System.Windows.Forms.DockStyle.Fill;



            // 21 bokeh previews, at indices 0 to 20.
            this.imageList3.Images.Clear();
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview01);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview02);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview03);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview04);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview05);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview06);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview07);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview08);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview09);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview10);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview11);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview12);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview13);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview14);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview15);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview16);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview17);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview18);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview19);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview20);
            this.imageList3.Images.Add(Evlalin.Resource.bokeh_preview21);

            this.imageComboBox2.Items.Clear();
            // One item per preview, 0 to 20, matching the 21 images above; the text is a single
            // space, so only the picture shows.
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(0, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(1, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(2, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(3, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(4, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(5, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(6, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(7, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(8, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(9, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(10, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(11, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(12, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(13, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(14, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(15, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(16, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(17, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(18, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(19, " ", 0));
            imageComboBox2.Items.Add(new ImageComboBox.ImageComboBoxItem(20, " ", 0));




            imageComboBox2.SelectedIndex = 0;


        }

        #endregion

        /// <summary>
        /// Runs on every timer3 tick in four steps: close when running is not allowed, check for
        /// updates at most once a session, then, during a save or preview run, step the waiting
        /// frame and show a percentage.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {

            if (!this.boolIsProgramCanRun)
            {
                if (MainForm.Instance != null)
                {
                    MainForm.Instance.Close();
                }
            }

            #region update



            if ((ML.strShortName.ToUpper() == "JP"))
            {

            }
            else
            {

                // bool_isUpdateAutoChecked is set before anything else, so the update block runs
                // once per process even when it finds nothing.
                if (bool_isUpdateAutoChecked == false)
                {
                    bool_isUpdateAutoChecked = true;

                    // Skipped on the first run, and when auto-update is off in Options.ini.
                    if (global_isAutoUpdate == true && (isTheProgramRunTheFirstTime == false))
                    {

                        int currentnweek = GetWeekNumber(System.DateTime.Now);

                        // The week is stored before the check runs, so a failed check is not
                        // retried that week; for example, stored 14 and now 15 writes 15 and
                        // checks, and later runs in week 15 skip.
                        if (currentnweek != intAutoUpdateWeek)
                        {
                            intAutoUpdateWeek = currentnweek;

                            iniFileWorker_Options.IniWriteValue(
                              "NumberOfRun", "AutoUpdateWeek",
                              String.Format("{0}", intAutoUpdateWeek));


                            // When no update XML is returned, the remote version is set to this
                            // assembly's own version, so the comparison below is equal and no
                            // dialog appears.
                            UpdateHistoryInformation uhi = new UpdateHistoryInformation("", "", "", "", "", "");

                            string strTextOfXML = GetUpdateXML();

                            if (strTextOfXML.Length > 0)
                            {
                                uhi = new UpdateHistoryInformation(strTextOfXML);
                            }
                            else
                            {
                                uhi.strVersionForAutomaticUpdate = Instance.AssemblyVersion;
                                uhi.strRealVersionNow = "-";
                            }

                           
                            // Only the last dot-separated number of each version is compared; a
                            // remote ending in .45 against a local ending in .40 opens the update
                            // dialog.
                            if (GetBuildIdFromString(uhi.strVersionForAutomaticUpdate) >
                            GetBuildIdFromString(Instance.AssemblyVersion))
                            {
                                ShowUpdateDialog();
                            }











                        }


                    }

                }

            }

            #endregion







            #region code



            isShowWaiting = false;
            // The indicator runs while either the save or the preview run is active.
            if (boolMainMethodRunning_save || boolMainMethodRunning_preview)
            {
                isShowWaiting = true;
            }




            if (isShowWaiting)
            {
                // The frame counter cycles 1 to 8: after 8 it becomes 9, which is reset to 1.
                this.waitingcounter++;
                if (this.waitingcounter > 8)
                {
                    this.waitingcounter = 1;
                }

                this.toolStripStatusLabel_NumberOfImages.Image = Instance.GetCurrentWaitingImage(this.waitingcounter);
                toolStripStatusLabel_NumberOfImages.Invalidate();






                // Avoids dividing by zero when the total line count has not been set yet.
                if (int_CurrentAllLines == 0)
                {
                    int_CurrentAllLines = 1;
                }



                double percent = 100 * (int_CurrentLine / (double)int_CurrentAllLines);


                // Index 00 is argument 0 with format "00.00", so 18.5 becomes "18.50%", 5.2
                // becomes "05.20%" and 100 becomes "100.00%".
                string percentText = String.Format("{00:00.00}", percent) + "%";

                // The same percent text goes to the status strip and to label4.
                MainForm.Instance.SetToolStripStatusLabelText(toolStripStatusLabel_percent, percentText);
                MainForm.Instance.SetLabelText(label4, percentText);
            }
            #endregion
        }

        /// <summary>
        /// Counters 1 to 8 return the matching frame; any other value, including 0 or a negative
        /// one, returns frame 8.
        /// </summary>
        public Image GetCurrentWaitingImage(int counter)
        {
            switch (counter)
            {
                case 1:
                    {
                        return Evlalin.Resource.waitinganimation1;
                    }

                case 2:
                    {
                        return Evlalin.Resource.waitinganimation2;
                    }

                case 3:
                    {
                        return Evlalin.Resource.waitinganimation3;
                    }

                case 4:
                    {
                        return Evlalin.Resource.waitinganimation4;
                    }

                case 5:
                    {
                        return Evlalin.Resource.waitinganimation5;
                    }
                case 6:
                    {
                        return Evlalin.Resource.waitinganimation6;
                    }
                case 7:
                    {
                        return Evlalin.Resource.waitinganimation7;
                    }
                case 8:
                    {
                        return Evlalin.Resource.waitinganimation8;
                    }
                default:
                    {
                        return Evlalin.Resource.waitinganimation8;
                    }
            }


        }


        /// <summary>
        /// Обработчик события для меню "About.."
        /// </summary>
        private void MenuItemAbout_Click(object sender, System.EventArgs e)
        {

            // Shown modally, so the main window waits until the box is closed.
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        /// <summary>
        /// Re-checked each time the Help menu opens, so the key entry item turns off as soon as the
        /// program is registered.
        /// </summary>
        private void helpToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (boolIsProgramRegistered)
            {
                this.toolStripMenuItem10.Enabled = false;
            }
            else
            {
                this.toolStripMenuItem10.Enabled = true;
            }




        }

        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            EnterRegistrationKey rk = new EnterRegistrationKey();
            // Modal dialog for entering the key.
            rk.ShowDialog();
        }


        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            Instance.Purchase();
        }

        private void MenuItemHelp_Click(object sender, System.EventArgs e)
        {
            RunHelp();
        
        
        }

        /// <summary>
        /// The help file name comes from GS, so each language can point to its own file under the
        /// executable folder; Process.Start opens it with the shell's associated program, and any
        /// failure such as a missing file is swallowed.
        /// </summary>
        public void RunHelp()
        {
            try
            {
                System.Diagnostics.Process.Start(strCurrentDirectoryOfEXELocation2 + "\\" + GS("HelpFileName"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// The domain suffix comes from GS("com"), so the language pack chooses it; the tracking
        /// query from GetSpecialSubstring is appended and the result is passed through
        /// GetSubStringForAffiliates before opening.
        /// </summary>
        private void evlalinHomePagewwwevlalincomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(
                    Instance.GetSubStringForAffiliates("http://www.photovendor." + Instance.GS("com")
                    + GetSpecialSubstring()));
            }
            catch
            {
            }
        }



        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both menu entries lead to the same image loading method.
        /// </summary>
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            LoadMasterImage();
        }

        private void addFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadMasterImage();
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewGallery();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Purchase();
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the tutorial through URL_follow.
        /// </summary>
        private void viewTheTutorialVideoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            URL_follow();
        }


        /// <summary>
        /// For the JP language this item goes to purchase; for any other language it opens the
        /// update dialog.
        /// </summary>
        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            if (ML.strShortName.ToUpper() == "JP")
            {
                Purchase();
            }
            else
            {
                ShowUpdateDialog();
            }
        }

        /// <summary>
        /// Uses the current culture's calendar with weeks starting on Monday, where week 1 is the
        /// first week with at least four days in the new year; with the Gregorian calendar the
        /// result is 1 to 53, and early January can still fall in week 52 or 53.
        /// </summary>
        public static int GetWeekNumber(System.DateTime dtPassed)
        {
            System.Globalization.CultureInfo ciCurr = CultureInfo.CurrentCulture;
            int weekNum = ciCurr.Calendar.GetWeekOfYear(dtPassed, CalendarWeekRule.FirstFourDayWeek,
            DayOfWeek.Monday);
            return weekNum;
        }

        /// <summary>
        /// Builds the tracking query "?V" + version + "_SR=" + SVer + "_r" + runs + "_" + R or N;
        /// for example, an unregistered copy on its 3rd run gives "?V" + version + "_SR=" + SVer +
        /// "_r3_N".
        /// </summary>
        public string GetSpecialSubstring()
        {
            string strIsThisRegistered = "N";
            if (Instance.boolIsProgramRegistered)
            {
                strIsThisRegistered = "R";
            }



            string ssubstring = "";

            try
            {
                // If building the string throws, the method returns the empty string it started
                // with.
                ssubstring +=
                "?V" + Instance.AssemblyVersion + "_SR=" +
                global_strSpecialVersion + "_r" + intnumberofRuns.ToString() +
                "_" + strIsThisRegistered;
            }
            catch
            {

            }

            return ssubstring;
        }

        /// <summary>
        /// Takes the text after the last dot and parses it as an integer: "x.y.27" gives 27, a
        /// string with no dot is parsed whole, and a trailing dot or a non-numeric tail gives 0.
        /// </summary>
        public int GetBuildIdFromString(string buildversion)
        {
            int id_of_data_buildnumber = buildversion.LastIndexOf(".");

            string strSuffix =
                buildversion.Substring(id_of_data_buildnumber + 1,
                buildversion.Length - id_of_data_buildnumber - 1);

            int buildId = 0;
            try
            {
                buildId = int.Parse(strSuffix);
            }
            catch
            {
            }

            return buildId;
        }


        private void timer6_progressbar_Tick(object sender, EventArgs e)
        {
        }

        public void Completed_CreatingCaches()
        {
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void radioButton_advanced_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void colorSlider1_ValueChanged(object sender, EventArgs e)
        {
           
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {

        }

        private void progressBar_Creation_Click(object sender, EventArgs e)
        {

        }

        private void checkBox9_CheckedChanged(object sender, EventArgs e)
        {
        }


        public void correctColorSlider_center()
        {
        }



    }




}
