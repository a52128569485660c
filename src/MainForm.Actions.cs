using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ralmeria
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The largest blur radius, at full strength, as a share of the worked picture's longer side.
		/// </summary>
		public const double MaxBlurRadiusFraction = 0.05;

		/// <summary>
		/// The current language's text for the key; "" before any language is loaded.
		/// </summary>
		public string GS(string key)
		{
			return ML == null ? "" : ML.GS(key);
		}

		public string GetCurrentApplicationDataFolder()
		{
			return GetFullPathToApplicationDataFolder();
		}

		/// <summary>
		/// Makes the user's data folder and copies the two initial ini files there when missing.
		/// </summary>
		public void testConfigurationFolders_FirstStart()
		{
			string folder = GetCurrentApplicationDataFolder();
			Directory.CreateDirectory(folder);
			foreach (string name in new string[] { "Options.ini", "InitParams.ini" })
			{
				string source = Path.Combine(Path.Combine(strCurrentDirectoryOfEXELocation2, "InitialFiles"), name);
				string target = Path.Combine(folder, name);
				if (!File.Exists(target) && File.Exists(source))
				{
					File.Copy(source, target);
				}
			}
		}

		/// <summary>
		/// A remembered folder that no longer exists falls back to the user's Pictures folder.
		/// </summary>
		public void testConfigurationFolders()
		{
			string pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			if (!Directory.Exists(global_strLastSelectedFolder)) global_strLastSelectedFolder = pictures;
			if (!Directory.Exists(global_strLastSelectedFolderOther)) global_strLastSelectedFolderOther = pictures;
			if (!Directory.Exists(global_strLastSelectedFolderForExport)) global_strLastSelectedFolderForExport = pictures;
			if (!Directory.Exists(global_strLastOpenedFolderWithSourceImages)) global_strLastOpenedFolderWithSourceImages = pictures;
			if (!Directory.Exists(global_LastOpenedImagesFolder)) global_LastOpenedImagesFolder = pictures;
		}

		/// <summary>
		/// "x,y,width,height,state" of the window's normal bounds.
		/// </summary>
		public string GeometryToString(Form form)
		{
			Rectangle r = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", r.X, r.Y, r.Width, r.Height, form.WindowState);
		}

		public void GeometryFromString(string geometry, Form form)
		{
			string[] parts = geometry.Split(',');
			if (parts.Length != 5) return;
			form.StartPosition = FormStartPosition.Manual;
			form.Bounds = new Rectangle(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture),
				int.Parse(parts[2], CultureInfo.InvariantCulture), int.Parse(parts[3], CultureInfo.InvariantCulture));
			FormWindowState state = (FormWindowState)Enum.Parse(typeof(FormWindowState), parts[4]);
			form.WindowState = state == FormWindowState.Minimized ? FormWindowState.Normal : state;
		}

		/// <summary>
		/// Reads the trial's days; the program may run while days are left.
		/// </summary>
		public void GetTrialInformationAboutTrialLimitations()
		{
			GetTrialDaysFunction_(ref intTrialDaysTotal, ref intTrialDaysLeft);
			boolIsProgramCanRun = intTrialDaysLeft > 0;
			if (!boolIsProgramCanRun && IsRegisteredFunction_() == 0)
			{
				UserMessages.Message(GS("msg_TrialExpired"), AssemblyProduct);
			}
		}

		public void SetUserInterfaceToRegister()
		{
			boolIsProgramRegistered = IsRegisteredFunction_() != 0;
			label6.Visible = !boolIsProgramRegistered;
			pictureBox6.Visible = !boolIsProgramRegistered;
			linkLabel1.Visible = !boolIsProgramRegistered;
			SetCaptionOfMainWindow(Path.GetFileName(strImageName));
		}

		public void SetCaptionOfMainWindow(string fileName)
		{
			string caption = AssemblyProduct;
			if (fileName != null && fileName.Length > 0)
			{
				caption = fileName + " - " + caption;
			}
			if (!boolIsProgramRegistered)
			{
				caption = caption + " (" + string.Format(GS("caption_Unregistered"), intTrialDaysLeft) + ")";
			}
			SetFormText(this, caption);
		}

		/// <summary>
		/// File > Browse: the user picks a photo, and it becomes the working picture.
		/// </summary>
		public void LoadMasterImage()
		{
			string patterns = "";
			foreach (string ext in allSupportedExtensions)
			{
				patterns += (patterns.Length > 0 ? ";" : "") + "*" + ext.ToLower() + ";*" + ext;
			}
			openFileDialog1.Filter = GS("dlg_SupportedImages") + "|" + patterns + "|" + GS("dlg_AllFiles") + "|*.*";
			openFileDialog1.InitialDirectory = global_strLastOpenedFolderWithSourceImages;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				OpenMasterImage(openFileDialog1.FileName);
			}
		}

		/// <summary>
		/// Loads the file as the working picture and remembers it; a file that does not load
		/// leaves the current picture and says so.
		/// </summary>
		public bool OpenMasterImage(string fileName)
		{
			Image img = null;
			try
			{
				img = GetImageFromFileName(fileName, Path.GetExtension(fileName));
			}
			catch (Exception)
			{
			}
			if (img == null)
			{
				UserMessages.Message(GS("msg_CannotOpenImage") + "\n" + fileName, AssemblyProduct);
				return false;
			}
			MainImage_large = img;
			strImageName = fileName;
			initImage();
			label1.TextAlign = ContentAlignment.MiddleLeft;
			label1.Text = fileName;
			UpdateStatusBar(fileName);
			global_strLastOpenedSourceImage = fileName;
			global_strLastOpenedFolderWithSourceImages = Path.GetDirectoryName(fileName);
			SaveIniParams();
			return true;
		}

		public void UpdateCurrentWorkedImage(ENUM_SPEED_MODES mode)
		{
			new_ImageWidth = imgWorkedImage.Width;
			new_ImageHeight = imgWorkedImage.Height;
			drawingBoard1.Image = imgWorkedImage;
		}

		public double MaximalBlurRadius()
		{
			return Math.Max(new_ImageWidth, new_ImageHeight) * MaxBlurRadiusFraction;
		}

		/// <summary>
		/// The blur radius at each distance beyond the band's edge, on both sides, from the band
		/// and the strength and growth sliders.
		/// </summary>
		public void paintGraphic_CreateArrayWithIndexes()
		{
			zero_length_in_pixels1 = (int)(percent_of_zero_focus_length * new_ImageHeight / 100.0);
			MathFigures();
			double half = zero_length_in_pixels1 / 2.0;
			double d = current_grad * Math.PI / 180, nx = -Math.Cos(d), ny = Math.Sin(d);
			double farBack = 0, farFront = 0;
			for (int corner = 0; corner < 4; corner++)
			{
				double s = ((corner & 1) * new_ImageWidth - X1) * nx + ((corner >> 1) * new_ImageHeight - Y1) * ny;
				farBack = Math.Max(farBack, -s - half);
				farFront = Math.Max(farFront, s - half);
			}
			bool hasImage = new_ImageWidth > 0 && new_ImageHeight > 0;
			arrayb = GrowthCurve(hasImage ? (int)Math.Ceiling(farBack) + 1 : 0, value2_strong, current_speed);
			arrayb_2 = GrowthCurve(hasImage ? (int)Math.Ceiling(farFront) + 1 : 0, value2_strong_front, current_speed_front);
			k1 = 0;
			k2 = arrayb.Length - 1;
			k1_2 = 0;
			k2_2 = arrayb_2.Length - 1;
		}

		/// <summary>
		/// Rises from 0 at the band's edge to strong × the largest radius at the farthest pixel;
		/// a higher speed rises sooner.
		/// </summary>
		private double[] GrowthCurve(int length, double strong, int speed)
		{
			double[] a = new double[length];
			double max = strong * MaximalBlurRadius();
			for (int i = 0; i < length; i++)
			{
				double t = length > 1 ? i / (double)(length - 1) : 0;
				a[i] = max * Math.Pow(t, 4.0 / Math.Max(1, speed));
			}
			return a;
		}

		public MainForm.Filter makeFilterfromMask(Bitmap mask)
		{
			Filter filter = new Filter();
			filter.FilterMatrix1 = filter.makeGaussianArrayKernelFromMask_(mask);
			filter.Width = filter.FilterMatrix1.GetLength(0);
			filter.Height = filter.FilterMatrix1.GetLength(1);
			return filter;
		}

		public Bitmap GetBitmapCircleMask(float floatradius)
		{
			return new Filter().GetBitmap_FromCircleMask(floatradius);
		}

		/// <summary>
		/// Save as: asks for the file, then renders the result on the worker thread.
		/// </summary>
		public void SaveImage()
		{
			saveFileDialog1.Filter = "JPEG (*.jpg)|*.jpg|PNG (*.png)|*.png|BMP (*.bmp)|*.bmp|TIFF (*.tif)|*.tif";
			saveFileDialog1.InitialDirectory = global_strLastSelectedFolderForExport;
			saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(strImageName) + "_tiltshift";
			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			global_strLastSelectedFolderForExport = Path.GetDirectoryName(saveFileDialog1.FileName);
			GetCurrentParametersFromSliders();
			paintGraphic_CreateArrayWithIndexes();
			GetValuesFromControlsAndRefreshLabels();
			bool_is_MakingSaved = true;
			boolMainMethodRunning_save = true;
			bool_firstStart_MainMethod = true;
			DisableOrEnableElements(false);
			thread_mainCreation = new Thread(methodCreationOfTiltShiftPhoto_Save);
			thread_mainCreation.IsBackground = true;
			thread_mainCreation.Priority = ThreadPriority.Lowest;
			thread_mainCreation.Start(saveFileDialog1.FileName);
		}

		/// <summary>
		/// Renders the full picture, or the picture fitted into the custom size, with the preview's
		/// steps and writes it in the kind its extension names.
		/// </summary>
		public void methodCreationOfTiltShiftPhoto_Save(object objFileName)
		{
			string fileName = (string)objFileName;
			try
			{
				Image source = bool_useOriginalSizeToSave ? MainImage_large
					: GetResizedImage_EasyMethod3_finalrender(MainImage_large, (int)numericUpDown1.Value, (int)numericUpDown2.Value, rr1, rr2, rr3);
				Image img = ((Bitmap)source).Clone(new Rectangle(0, 0, source.Width, source.Height), PixelFormat.Format32bppPArgb);
				if (brightness != 0 || contrast != 0)
				{
					img = GetDarkerImageFromAnotherImage(img, brightness, contrast);
				}
				if (saturation != 0)
				{
					img = GetSaturateImageFromAnotherImage(img, saturation, 2);
				}
				if (arrayb.Length > 0)
				{
					img = makeFilterfromMask(GetBitmapCircleMask(1f)).ApplyFilter(center_in_percents_x, center_in_percents_y, percent_of_zero_focus_length,
						(Bitmap)img, arrayb, bokehSelectedType, int_boostStrength, int_boostRange);
				}
				string ext = Path.GetExtension(fileName).ToLower();
				if (ext == ".png") img.Save(fileName, ImageFormat.Png);
				else if (ext == ".bmp") img.Save(fileName, ImageFormat.Bmp);
				else if (ext == ".tif" || ext == ".tiff") img.Save(fileName, ImageFormat.Tiff);
				else
				{
					EncoderParameters parameters = new EncoderParameters(1);
					parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, intOutputJPEGQuality);
					img.Save(fileName, GetEncoder(ImageFormat.Jpeg), parameters);
				}
				img.Dispose();
				CollectAllResources();
			}
			catch (Exception ex) when (!(ex is ThreadAbortException))
			{
				// A failed write is told on the UI thread; Cancel (an abort) passes by this.
				Invoke((MethodInvoker)delegate { UserMessages.Message(GS("msg_CannotSaveImage") + "\n" + fileName, AssemblyProduct); });
			}
			finally
			{
				boolMainMethodRunning_save = false;
			}
		}

		private void menuItemSelectLanguage_Click(object sender, EventArgs e)
		{
			iniFileWorker_InitParams.IniWriteValue("Language", "Name", (string)((ToolStripMenuItem)sender).Tag);
			UserMessages.Message(GS("msg_LanguageNextStart"), AssemblyProduct);
		}

		public void Purchase()
		{
			try
			{
				Process.Start(GetPurchaseURLString());
			}
			catch { }
		}

		public string GetEvlalinSiteLink()
		{
			return GetSubStringForAffiliates("http://www.vendor-site.example/");
		}

		public void GoToEvlalinSiteLink()
		{
			try
			{
				Process.Start(GetEvlalinSiteLink() + GetSpecialSubstring());
			}
			catch { }
		}

		public void ViewGallery_apcm()
		{
			try
			{
				Process.Start(GetSubStringForAffiliates("http://www.vendor-site.example/PhotoCollage/" + GetSpecialSubstring()));
			}
			catch { }
		}

		public void URL_follow()
		{
			try
			{
				Process.Start(GetSubStringForAffiliates("http://www.product-site.example/video.php" + GetSpecialSubstring()));
			}
			catch { }
		}

		/// <summary>
		/// The update XML from the address that Options.ini's [Update] URL names; "" when none.
		/// </summary>
		public string GetUpdateXML()
		{
			string url = iniFileWorker_Options.ReadValue("Update", "URL");
			return url.Length > 0 ? GetStringFromURL(url) : "";
		}

		/// <summary>
		/// Fetches the update information and says whether a newer version is out; returns what
		/// it said.
		/// </summary>
		public string ShowUpdateDialog()
		{
			UpdateHistoryInformation uhi = null;
			try
			{
				uhi = new UpdateHistoryInformation(GetUpdateXML());
			}
			catch (Exception)
			{
			}
			string text;
			if (uhi == null)
			{
				text = GS("msg_UpdateCheckFailed");
				UserMessages.Message(text, AssemblyProduct);
			}
			else if (GetBuildIdFromString(uhi.strVersionForAutomaticUpdate) > GetBuildIdFromString(AssemblyVersion))
			{
				text = string.Format(GS("msg_NewVersion"), uhi.strRealVersionNow);
				if (MessageBox.Show(text, AssemblyProduct, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					try
					{
						Process.Start(GetSubStringForAffiliates("http://www.product-site.example/download.php" + GetSpecialSubstring()));
					}
					catch { }
				}
			}
			else
			{
				text = GS("msg_UpToDate");
				UserMessages.Message(text, AssemblyProduct);
			}
			return text;
		}
	}
}
