/*
 * Holds helper code for the main form: zoom-ratio tables with nearest-match lookups, a folder scan
 * that filters files by extension, aspect-preserving image fitting, a registry lookup, status-bar
 * text, rotated guide-point geometry, and first-time setup of a newly loaded image. The zoom
 * lookups read ZoomValueStrings and ZoomValuesArray, so the two Init methods must run before them.
 * GetAllFilesFromFolder stores its arguments in the shared fields Recursive, Extensions and path,
 * which getFiles then reads. initImage ties the rest together: it fits the loaded image to the
 * drawing board, centres the guide point at X1/Y1, and then refreshes the UI from the sliders.
 */
using System;
using System.IO;
using System.Web;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ralmeria
{
	/// <summary>
	/// Class MainForm
	/// </summary>
	/// 
	public partial class MainForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Builds the named zoom presets in ascending order, from 1:20 up to 15:1, pairing each
		/// display name with its scale factor.
		/// </summary>
		private void InitZoomValueStrings()
		{

			ZoomValueStrings = new ArrayList();

		ZoomValueItem current0 = new ZoomValueItem();

		// Each long literal is the nearest double to 1/n; for example, 0.10000000000000001 is how
		// 1/10 prints at full precision.
		current0.value = 0.05d;
		current0.name = "1:20";

		ZoomValueStrings.Add(current0);

		current0.value = 0.066666666666666666d;
		current0.name = "1:15";

		ZoomValueStrings.Add(current0);

		current0.value = 0.071428571428571429d;
		current0.name = "1:14";

		ZoomValueStrings.Add(current0);

		current0.value = 0.076923076923076927d;
		current0.name = "1:13";

		ZoomValueStrings.Add(current0);

		current0.value = 0.083333333333333329d;
		current0.name = "1:12";

		ZoomValueStrings.Add(current0);

		current0.value = 0.090909090909090912d;
		current0.name = "1:11";

		ZoomValueStrings.Add(current0);

		current0.value = 0.10000000000000001d;
		current0.name = "1:10";

		ZoomValueStrings.Add(current0);

		current0.value = 0.11111111111111110d;
		current0.name = "1:9";

		ZoomValueStrings.Add(current0);

		current0.value = 0.125d;
		current0.name = "1:8";

		ZoomValueStrings.Add(current0);

		current0.value = 0.14285714285714285d;
		current0.name = "1:7";

		ZoomValueStrings.Add(current0);

		current0.value = 0.16666666666666666d;
		current0.name = "1:6";

		ZoomValueStrings.Add(current0);

		current0.value = 0.20000000000000001d;
		current0.name = "1:5";

		ZoomValueStrings.Add(current0);

		current0.value = 0.25d;
		current0.name = "1:4";

		ZoomValueStrings.Add(current0);

		current0.value = 0.33333333333333331d;
		current0.name = "1:3";

		ZoomValueStrings.Add(current0);

		current0.value = 0.5d;
		current0.name = "1:2";

		ZoomValueStrings.Add(current0);

		// This literal has no nearer double than 1.0, so the 1:1 entry holds exactly 1.0.
		current0.value = 0.99999999999999999d;
		current0.name = "1:1";

		ZoomValueStrings.Add(current0);


		current0.value = 2.0d;
		current0.name = "2:1";

		ZoomValueStrings.Add(current0);

		current0.value = 3.0d;
		current0.name = "3:1";

		ZoomValueStrings.Add(current0);

		current0.value = 4.0d;
		current0.name = "4:1";

		ZoomValueStrings.Add(current0);

		current0.value = 5.0d;
		current0.name = "5:1";

		ZoomValueStrings.Add(current0);

		current0.value = 6.0d;
		current0.name = "6:1";

		ZoomValueStrings.Add(current0);

		current0.value = 7.0d;
		current0.name = "7:1";

		ZoomValueStrings.Add(current0);

		current0.value = 8.0d;
		current0.name = "8:1";

		ZoomValueStrings.Add(current0);

		current0.value = 9.0d;
		current0.name = "9:1";

		ZoomValueStrings.Add(current0);

		current0.value = 10.0d;
		current0.name = "10:1";

		ZoomValueStrings.Add(current0);

		current0.value = 15.0d;
		current0.name = "15:1";

		ZoomValueStrings.Add(current0);

		}


		/// <summary>
		/// Returns the name of the preset whose factor lies nearest to currentvalue. For example,
		/// 0.3 is 0.033 away from 1:3 and 0.05 away from 1:4, so it yields "1:3".
		/// </summary>
		public string GetStringOfZoom(double currentvalue)
		{
			double prev_dif = 999.0d;
			int prev_dif_place = 0;

			for (int i = 0; i < ZoomValueStrings.Count; i++)
			{

				ZoomValueItem current = (ZoomValueItem)ZoomValueStrings[i];

				// The strict comparison keeps the earlier entry when two presets are equally
				// distant.
				if (Math.Abs(current.value - currentvalue) < prev_dif)
				{
					prev_dif = Math.Abs(current.value - currentvalue);
					prev_dif_place = i;
				}

			}

			// If no preset lies within 999 of the value, index 0 ("1:20") is returned; an empty
			// list makes this indexing throw.
			return ((ZoomValueItem)ZoomValueStrings[prev_dif_place]).name;

		}


		/// <summary>
		/// Fills ZoomValuesArray with a geometric series that starts at 0.05 and grows by 10% per
		/// step.
		/// </summary>
		private void InitZoomValuesArray()
		{
			ZoomValuesArray = new ArrayList();

			double curzoom = 1.0d / 20.0d;
			int icounter = 0;

			// The loop stops once the value would pass 16, which gives 61 entries (0.05·1.1^0
			// through 0.05·1.1^60, about 15.2).
			while (curzoom <= 16.0)
			{
				ZoomValuesArray.Add(curzoom);
				curzoom = curzoom * 1.1d;
				icounter++;
			}
			
		}

		/// <summary>
		/// Returns the index of the step in ZoomValuesArray nearest to currentvalue; index 0 is
		/// returned when nothing lies within 99.
		/// </summary>
		public int GetIndexOfCurrentValueFROMZoomValuesArray(double currentvalue)
		{
			double prev_dif = 99.0d;
			int prev_dif_place = 0;

			double current = 0.0d;

			for (int i = 0; i < ZoomValuesArray.Count; i++)
			{

				current = (double)ZoomValuesArray[i];

				if (Math.Abs(current - currentvalue) < prev_dif)
				{
					prev_dif = Math.Abs(current - currentvalue);
					prev_dif_place = i;
				}

			}

			return prev_dif_place;

		}


		public ENUM_ZOOM_MODES GetCurrentZoomType()
		{
			return CurrentZoomType;
		}

		public void SetCurrentZoomType(ENUM_ZOOM_MODES zt)
		{
			CurrentZoomType = zt;
		}


		public void SetZoomFactor(double zf)
		{
			doubleZoomFactor = zf;
		}

		public void ZoomImageToZoomFactor()
		{
			
		}


		public double GetZoomFactor()
		{
			return doubleZoomFactor;
		}


		/// <summary>
		/// Encodes a bool as "1" or "0", the form that StringToBool reads back.
		/// </summary>
		public String BoolToString(bool in_bool) 
		{
			String ret = "";
			if(in_bool)
			{
				ret = "1";
			}
			else
			{
				ret = "0";
			}

			return ret;
		}

		/// <summary>
		/// An empty string gives false, and so does any integer other than 1.
		/// </summary>
		public bool StringToBool(String in_str) 
		{
			bool ret = false;

			if(in_str.Length>0)
			{
				// int.Parse throws on text that is not a whole number.
				int u = int.Parse(in_str);
				
				if(u==1)
				{
					ret = true;
				}
				else
				{
					ret = false;
				}
			}
			
			return ret;
		}

		// Load all files into the file list
		public ArrayList GetAllFilesFromFolder(string strFolder, string[] strExtensions, bool boolRecursive) 
		{
			// These fields are shared state that getFiles reads, so they must be set before it
			// runs.
			Recursive = boolRecursive;
			Extensions = new ArrayList();
			
			if(strExtensions.Length > 0) 
			{
				for( int ii=0; ii<strExtensions.Length; ii++)
				{
					Extensions.Add(strExtensions[ii]);
				}
			}

			path = strFolder;
			
			return getFiles();
		}

		
		// Function that allows the file to be included in the list or not
		private bool checkFile(string strExtension) 
		{

			// Returns true only when strExtension matches an entry in Extensions, ignoring case;
			// an empty Extensions list therefore rejects every file.
			bool ret = true;
			int i = 0;

			while(i < Extensions.Count) 
			{
				
				if (Extensions[i].ToString().ToUpper() == strExtension.ToUpper())
				{
					ret = false;
				}
				
				i++;
			}

			if(ret)
			{
				return false;
			}
			else
			{
				return true;
			}
			

		}


		// Get the list of the files 
		public ArrayList getFiles() 
		{
			// Get the directory info
			DirectoryInfo dinfo = new DirectoryInfo(path);
			// Scans the folder currently stored in path, keeping files whose extension passes
			// checkFile, and adds files from subfolders when Recursive is set.
			FileInfo[] f;
			DirectoryInfo[] d;
			
			

			ArrayList files0 = new ArrayList();
			
			// A missing folder throws; inside a recursive call, the outer catch absorbs that throw
			// and the scan of the remaining subfolders stops.
			if (!dinfo.Exists) 
			{
				throw new Exception("Source directory doesn't exist: " + path);
			}
			
			// Errors while listing files are swallowed, so any files collected before the error
			// are still returned.
			try 
			{
				// Get all the files
				f = dinfo.GetFiles();
				// Loop through the files and add them to the list
				foreach(FileInfo fInfo in f) 
				{

					// A null Extensions list means no filter at all.
					if(null == Extensions) 
					{
						files0.Add(new FileData(fInfo.FullName, fInfo.Name, fInfo.Extension, fInfo.Length, fInfo.DirectoryName));
					
					} 
					else 
					{
						if(true==checkFile(fInfo.Extension)) 
						{
							files0.Add(new FileData(fInfo.FullName, fInfo.Name, fInfo.Extension, fInfo.Length, fInfo.DirectoryName));
						}
					}
				}
			} 
			catch 
			{
			}
			
			// Fre memory
			f=null;

			if(false==Recursive)
			{
				return files0;
			}

			// Get the directories if recursive
			try 
			{
				// The path field is overwritten for each subfolder and never restored, so after a
				// recursive scan it holds the last folder visited.
				d = dinfo.GetDirectories();
								
				// Loop trough sub directories
				foreach(DirectoryInfo dI in d) 
				{
					// Recursive call
					path = dI.FullName;
					
					// Create another arraylist that is a copy of the files
					ArrayList files1 = new ArrayList();
					// The recursive call reads the path value set just above, so that assignment
					// must come first.
					files1 = getFiles();
					int jj = 0;
					
					// Copy the files
					for(jj=0;jj<files1.Count;jj++) 
					{
						FileData curFI = (FileData)files1[jj];
						// Each entry is rebuilt from the fields of the entry returned by the
						// recursive call.
						files0.Add(new FileData(curFI.FullName, curFI.Name, curFI.Extension, curFI.Length, curFI.Folder));
					}
				}

			} 
			catch 
			{
			}

			// Fre memory
			d=null;
			dinfo=null;
			
			return files0;

		}



		//
		//	Resizing image to shink it
		//
		public Image GetResizedImage_EasyMethod2(Image inimage, int intBoxedFittedSize_x, int intBoxedFittedSize_y)
		{

			if (inimage != null)
			{
				int w2 = inimage.Width;
				int h2 = inimage.Height;

				int boxedWidth = intBoxedFittedSize_x;
				int boxedHeight = intBoxedFittedSize_y;

				// Scales by the smaller of the two ratios, so the image fits the box and keeps its
				// aspect ratio. For example, 1000×500 into 400×400 gives ratios 0.4 and 0.8, so
				// 0.4 is used and the result is 400×200. A box larger than the image enlarges it.
				double w_ratio = boxedWidth / (double)w2;
				double h_ratio = boxedHeight / (double)h2;
				double ratio = w_ratio <= h_ratio ? w_ratio : h_ratio;

				w2 = (int)(w2 * ratio);
				h2 = (int)(h2 * ratio);

				int newwidth = w2;
				int newheight = h2;

				// Very thin results are clamped so that neither side drops to zero pixels.
				if (newwidth < 1) newwidth = 1;
				if (newheight < 1) newheight = 1;




				Image thumbnailimage = Instance.GetResizedImageFromAnotherImage(inimage, newwidth, newheight, 6);

				return thumbnailimage;
			}
			else
			{
				return null;
			}
		}
		//
		// end of Resizing image to shink it
		//



		//
		//	Resizing image to shink it
		//
		public Image GetResizedImage_EasyMethod3_finalrender(Image inimage, int intBoxedFittedSize_x, int intBoxedFittedSize_y, int rr1_, int rr2_, int rr3_)
		{

			// Uses the same fit-to-box computation and resize call as GetResizedImage_EasyMethod2.
			if (inimage != null)
			{
				int w2 = inimage.Width;
				int h2 = inimage.Height;

				int boxedWidth = intBoxedFittedSize_x;
				int boxedHeight = intBoxedFittedSize_y;

				double w_ratio = boxedWidth / (double)w2;
				double h_ratio = boxedHeight / (double)h2;
				double ratio = w_ratio <= h_ratio ? w_ratio : h_ratio;

				w2 = (int)(w2 * ratio);
				h2 = (int)(h2 * ratio);

				int newwidth = w2;
				int newheight = h2;

				if (newwidth < 1) newwidth = 1;
				if (newheight < 1) newheight = 1;


				Image thumbnailimage = Instance.GetResizedImageFromAnotherImage(inimage, newwidth, newheight, 6);
				
				return thumbnailimage;

			}
			else
			{
				return null;
			}
		}
		//
		// end of Resizing image to shink it
		//


		public ImageCodecInfo GetEncoder(ImageFormat format)
		{

			// Scans the installed image decoders for one whose FormatID equals the format's Guid,
			// returning null when none matches.
			ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();

			foreach (ImageCodecInfo codec in codecs)
			{
				if (codec.FormatID == format.Guid)
				{
					return codec;
				}
			}
			return null;
		}

		

		/// <summary>
		/// Reads the BuyURL value under a vendor key built from publisher, appName and appVer,
		/// checking the machine-wide hive first and then the current user's hive.
		/// </summary>
		public string regGetBuyURL(string publisher, string appName, string appVer)
		{
			string theUrl = "";
			string keyName = Microsoft.Win32.Registry.LocalMachine.Name;

			keyName = keyName + @"\SOFTWARE\Digital River\SoftwarePassport\" + publisher + "\\" + appName + "\\" + appVer;
			// Registry.GetValue returns null when the key is absent and the "" default when only
			// the value is absent; both cases are turned into "".
			theUrl = (string)Registry.GetValue(keyName, "BuyURL", "");
			if (theUrl == null)
			{
				theUrl = "";
			}
			if (theUrl == "")
			{
				keyName = Microsoft.Win32.Registry.CurrentUser.Name;
				keyName = keyName + @"\SOFTWARE\Digital River\SoftwarePassport\" + publisher + "\\" + appName + "\\" + appVer;
				theUrl = (string)Registry.GetValue(keyName, "BuyURL", "");
				if (theUrl == null)
				{
					theUrl = "";
				}
			}
			return theUrl;
		}

		/// <summary>
		/// Returns the formatted size of the file, or "" when the name is empty or no such file
		/// exists.
		/// </summary>
		public string GetSizeByFileName(string filename)
		{
			string str1 = "";


			if (filename.Length > 0)
			{
				FileInfo fileInfo = new FileInfo(filename);
				if (fileInfo.Exists)
				{
					str1 = ConvertDoubleToKbMbGbFormat(fileInfo.Length);
				}
			}

			return str1;
		}

		public void UpdateStatusBar(string strCurrentFileName)
		{
			// The type and size labels are updated only while an image is loaded; the caption
			// below is set in every case.
			if (MainImage_large != null)
			{
				Image img = MainImage_large;

				string strImgExtensione = Path.GetExtension(strCurrentFileName).ToUpper();

				if (strImgExtensione.Length > 0)
				{
					// Drops the leading dot, so ".JPG" becomes "JPG"; a file with no extension
					// leaves the label empty.
					strImgExtensione = strImgExtensione.Substring(1, strImgExtensione.Length - 1);
				}

				SetToolStripStatusLabelText(toolStripStatusLabel_typeOfImage, strImgExtensione);

				string str2 = img.Width.ToString() + " x " + img.Height.ToString() + " (" + GetMegapixelSize(img.Width, img.Height) + ")";


				string str1 = GetSizeByFileName(strCurrentFileName);

				SetToolStripStatusLabelText(toolStripStatusLabel1_size, str2);
				SetToolStripStatusLabelText(toolStripStatusLabel_sizeinbytes, str1);

			}

			// The caption comes from the strImageName field, not from the argument.
			SetCaptionOfMainWindow(Path.GetFileName(strImageName));
		
		}


		public void MathFigures()
		{
			// Computes guide points around the centre X1/Y1 at angle current_grad in degrees, with
			// x using sine and y using cosine; nothing runs until an image width is known.
			if (new_ImageWidth > 0)
			{

				double dir0 = Instance.current_grad;
				double dir90 = dir0 + 90;

				double dir180 = dir0 + 180;

				// new_dir90 equals dir0 + 270, so the "bottom" and "top" points lie at half of
				// zero_length_in_pixels1 on opposite sides of the centre, perpendicular to dir0.
				double new_dir90 = dir90 + 180;

				Instance.new_x_shortToBottom = 0;
				Instance.new_y_shortToBottom = 0;
				Instance.new_x_shortToBottom = X1 + Math.Sin(new_dir90 * Math.PI / 180) * zero_length_in_pixels1 / 2;
				Instance.new_y_shortToBottom = Y1 + Math.Cos(new_dir90 * Math.PI / 180) * zero_length_in_pixels1 / 2;

				Instance.new_x_shortToTop = X1 + Math.Sin((new_dir90 - 180) * Math.PI / 180) * zero_length_in_pixels1 / 2;
				Instance.new_y_shortToTop = Y1 + Math.Cos((new_dir90 - 180) * Math.PI / 180) * zero_length_in_pixels1 / 2;

				// new_x1/new_y1 lie the same half-length from the centre, along dir0 itself.
				Instance.new_x1 = X1 + Math.Sin((dir0) * Math.PI / 180) * zero_length_in_pixels1 / 2;
				Instance.new_y1 = Y1 + Math.Cos((dir0) * Math.PI / 180) * zero_length_in_pixels1 / 2;

				double new_x2 = X1 + Math.Sin((current_grad - 90 + 180) * Math.PI / 180) * zero_length_in_pixels1 / 2;
				double new_y2 = Y1 + Math.Cos((current_grad - 90 + 180) * Math.PI / 180) * zero_length_in_pixels1 / 2;


				// Both arguments to Math.Min are the same, so k is a third of the image width; for
				// a width of 900, k is 300.
				int k = (int)(((float)(Math.Min(this.new_ImageWidth, this.new_ImageWidth))) / 3);

				// X2_0/X2_1 and X3_0/X3_1 extend k pixels along dir0 and along dir180 from the
				// bottom point and from new_x2/new_y2, forming two lines.
				X2_0 = Instance.new_x_shortToBottom + (Math.Sin((dir0) * Math.PI / 180) * k);
				Y2_0 = Instance.new_y_shortToBottom + (Math.Cos((dir0) * Math.PI / 180) * k);

				X2_1 = Instance.new_x_shortToBottom + (Math.Sin(dir180 * Math.PI / 180) * k);
				Y2_1 = Instance.new_y_shortToBottom + (Math.Cos(dir180 * Math.PI / 180) * k);

				X3_0 = new_x2 + Math.Sin(dir0 * Math.PI / 180) * k;
				Y3_0 = new_y2 + Math.Cos(dir0 * Math.PI / 180) * k;

				X3_1 = new_x2 + Math.Sin(dir180 * Math.PI / 180) * k;
				Y3_1 = new_y2 + Math.Cos(dir180 * Math.PI / 180) * k;
			}
		}


        public void init0()
		{

			// The handler only reads the exception object when the runtime is terminating; it does
			// not stop termination.
			AppDomain.CurrentDomain.UnhandledException +=
				delegate(object sender, UnhandledExceptionEventArgs e)
				{
					if (e.IsTerminating)
					{
						object ex = e.ExceptionObject;
					}
				};


			// Relative paths then resolve against the executable's folder rather than the launch
			// folder.
			Directory.SetCurrentDirectory(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
			strCurrentDirectoryOfEXELocation2 = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

		}

		public void collect_center_in_percents()
		{

			// X1 = 450 in an image 900 wide gives 50.
			// A zero size gives Infinity or NaN, not an exception.
			center_in_percents_y = 100d * (Y1 / new_ImageHeight);
			center_in_percents_x = 100d * (X1 / new_ImageWidth);
		}

		// this function is used to initialize Images and sliders when a new image is loaded
		public void initImage()
		{

			// Sets up the working image, centre point, timer and controls for a freshly loaded
			// image.
			bool_mustReInitImage = false;

			if (MainImage_large != null)
			{

				// Images one pixel wide or smaller skip all setup.
				if (MainImage_large.Width > 1)
				{


					Rectangle imgRectangle = new Rectangle(0, 0, MainImage_large.Width, MainImage_large.Height);
					// The cast requires MainImage_large to be a Bitmap; the clone converts it to
					// premultiplied 32-bit ARGB before it is resized.
					Image image2 = ((Bitmap)MainImage_large).Clone(imgRectangle, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

					// The target size is the drawing board minus the padding taken by the frame
					// shadow.
					this.imgWorkedImage = Instance.GetResizedImage_EasyMethod2(image2,
																					drawingBoard1.Width-ThumbnailFrameLargeSahdow.Instance.width_add,
																					drawingBoard1.Height-ThumbnailFrameLargeSahdow.Instance.height_add);

					// Only the temporary clone is disposed; imgWorkedImage holds the resized
					// result.
					image2.Dispose();
					
					UpdateCurrentWorkedImage(ENUM_SPEED_MODES.FAST);
					boolFirstTime = false;


					// The guide centre starts in the middle of the image, and its percentage form
					// is recomputed from it.
					X1 = new_ImageWidth/2;
					Y1 = new_ImageHeight/2;


					collect_center_in_percents();

					timer1.Enabled = true;
					timer1.Start();

					this.is1MasterImageLoaded = true;
					this.is3MosaicCreated = false;



					// free memory from previously created image
					if (imgWorkedImage_withtiltshift != null)
					{
						// The result left over from the previous image is disposed and cleared.
						imgWorkedImage_withtiltshift.Dispose();
						imgWorkedImage_withtiltshift = null;
					}
					// free memory from previously created image END




					drawingBoard1.fittoscreen();


					// The controls are enabled only after the image state above has been rebuilt.
					DisableOrEnableElements(true);


					GetCurrentParametersFromSliders();


					// Runs after the slider values have been read.
					paintGraphic_CreateArrayWithIndexes();

				}

			}
		}

	}
}
