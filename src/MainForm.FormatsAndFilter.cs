using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using Microsoft.Win32;
using ralmeria;
using Goheer.EXIF;

namespace ralmeria 
{
	/// <summary>
	/// Главная форма программы
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		public static readonly object localLockerForThumbNailCreation = new object();
		public static readonly object localLockerForArrayList = new object();
		public static readonly object local1dbLocker=new object();
		public static readonly object tndbLocker=new object();
		
		[NonSerialized]
		private static readonly object countLock2 = new Object();
		[NonSerialized]
		private static readonly object countLock_JPG = new Object();
		[NonSerialized]
		private static readonly object countLock7 = new Object();
		[NonSerialized]
		private static readonly object locker_forResizer = new Object();

		// Области поддерживаемые программой форматов файлов
		public static IList ext_ALLSUPPORTEDFORMATS= new string[]{
			"BMP","DIB","RLE",
			"GIF",
			"JPG","JPEG","JPE","JIF","JFIF","THM",
			"PNG",
			"ICO","CUR","ANI",
			"TIF","TIFF","XIF","APD",
			"TGA","VDA","ICB","VST",
			"PCX",
			"WBM","WBMP",
			"WMF",
			"JP2","JPX","JPK","J2K","JPC","J2C",
			"PGX",
			"PBM","PGM","PPM","PNM","PFM","PAM",
			"RAS",
			"MNG",
			"SKA",
			"CR2","CRW","DCR","ERF","MRW","NEF","ORF","PEF","032","MOS","FFF","CS1","BAY","SRF","SR2","RAF","RAW","DNG","X3F","KDC","MFW","MEF","ARW"
		};
		// Области форматов файлов
		public static IList ext_BMP= new string[]{"BMP","DIB","RLE"};
		public static IList ext_GIF= new string[]{"GIF"};
		public static IList ext_JPG= new string[]{"JPG","JPEG","JPE","JIF","JFIF","THM"};
		public static IList ext_PNG= new string[]{"PNG"};
		public static IList ext_ICO= new string[]{"ICO","CUR","ANI"};
		public static IList ext_TIF= new string[]{"TIF","TIFF","XIF","APD"};
		public static IList ext_TGA= new string[]{"TGA","VDA","ICB","VST"};
		public static IList ext_PCX= new string[]{"PCX"};
		public static IList ext_WBMP= new string[]{"WBM","WBMP"};
		public static IList ext_WMF= new string[]{"WMF"};
		public static IList ext_JP2= new string[]{"JP2","JPX","JPK","J2K"};
		public static IList ext_JPC= new string[]{"JPC","J2C"};
		public static IList ext_PGX= new string[]{"PGX"};
		public static IList ext_PNM= new string[]{"PBM","PGM","PPM","PNM","PFM","PAM"};
		public static IList ext_RAS= new string[]{"RAS"};
		public static IList ext_MNG= new string[]{"MNG"};
		public static IList ext_SKA= new string[]{"SKA"};
		public static IList ext_RAW= new string[]{"CR2","CRW","DCR","ERF","MRW","NEF","ORF","PEF","032","MOS","FFF","CS1","BAY","SRF","SR2","RAF","RAW","DNG","X3F","KDC","MFW","MEF","ARW"};

		public abstract class BaseEditingParameterSet
		{
			private System.Xml.XmlDocument doc;
			
			private string progVer;
			private string paramName;
			private string paramType;
			private string paramVer;
			
			private string ProgVerForAutomaticUpdate;
			private string ProgVerRealNow;

			public BaseEditingParameterSet()
			{
			}
			
			public BaseEditingParameterSet(string xmlString)
			{
				// With XmlResolver set to null, no external DTDs or entities are fetched while
				// parsing.
				this.doc =  new XmlDocument();
				this.doc.XmlResolver = null;
				this.doc.LoadXml(xmlString);

				XmlNode rootNode = doc.DocumentElement;
				
				XmlNodeList nodeList;

				// Only the first EditingSet under the root is read. If there is none, XMLnode is
				// null and the next line throws. Missing attributes come back as empty strings.
				nodeList= rootNode.SelectNodes("EditingSet");
				
				XmlElement XMLnode=(XmlElement)nodeList.Item(0);
				this.ProgVer=XMLnode.GetAttribute("progVer");
				this.ProgVerForAutomaticUpdate=XMLnode.GetAttribute("ProgVerForAutomaticUpdate");
				this.ProgVerRealNow=XMLnode.GetAttribute("ProgVerRealNow");
				this.ParamName=XMLnode.GetAttribute("paramName");
				this.ParamType=XMLnode.GetAttribute("paramType");
				this.ParamVer=XMLnode.GetAttribute("paramVer");
				// This virtual call runs from the base constructor. A derived class's field
				// initializers have already run, so its defaults are in place and get overwritten
				// here. A derived constructor body runs afterwards and would override anything
				// loaded.
				LoadParams(XMLnode.ChildNodes);

			}
			
			public BaseEditingParameterSet(string ProgVer, string ParamName, string ParamType, string ParamVer
			                               , string ProgVerRealNow_, string ProgVerForAutomaticUpdate_)
			{
				this.ProgVer=ProgVer;
				this.ParamName=ParamName;
				this.ParamType=ParamType;
				this.ParamVer=ParamVer;
				this.ProgVerForAutomaticUpdate=ProgVerForAutomaticUpdate_;
				this.ProgVerRealNow=ProgVerRealNow_;
			}
			
			//сохраняет все параметры в xml
			public  virtual void SaveParams(XmlDocument doc,XmlElement el)
			{
			}
			
			//загружает все параметры из xml. 
			//загружает процедура из принятого параметра xmlNodeList
			public virtual void LoadParams(XmlNodeList xmlNodeList)
			{
			}
			
			public string GetFormattedStringOfXML()
			{
				// A fresh document is built on every call and replaces Doc. The attribute names
				// must match those read by the string constructor so the output can be parsed
				// back.
				this.doc =  new XmlDocument();
				XmlElement elRoot;
				XmlElement el;
				elRoot=doc.CreateElement("root");
				el=doc.CreateElement("EditingSet");
				el.SetAttribute("progVer",this.ProgVer);
				el.SetAttribute("paramName",this.ParamName);
				el.SetAttribute("paramType",this.ParamType);
				el.SetAttribute("paramVer",this.ParamVer);
				el.SetAttribute("ProgVerRealNow",this.ProgVerRealNow);
				el.SetAttribute("ProgVerForAutomaticUpdate",this.ProgVerForAutomaticUpdate);
				
				SaveParams(doc,el);
				
				elRoot.AppendChild(el);
				
				doc.AppendChild(elRoot);
				
				MemoryStream ms2 = new MemoryStream();
				doc.Save(ms2);
				ms2.Seek(0, SeekOrigin.Begin);
				// GetBuffer returns the whole internal array, which can be longer than the data.
				// Length limits the decode to the bytes actually written.
				String XmlString2 = System.Text.Encoding.UTF8.GetString(
					ms2.GetBuffer(), 0, (int)ms2.Length) ;
				ms2.Dispose();		
				return XmlString2;
			}
			
			
			#region Properties
			public System.Xml.XmlDocument Doc
			{
				get  {return this.doc;}
				set  {this.doc = value;}
			}
			
			
			public string ProgVer
			{
				get  {return this.progVer;}
				set  {this.progVer = value;}
			}
			public string ParamName
			{
				get  {return this.paramName;}
				set  {this.paramName = value;}
			}
			public string ParamType
			{
				get  {return this.paramType;}
				set  {this.paramType = value;}
			}
			public string ParamVer
			{
				get  {return this.paramVer;}
				set  {this.paramVer = value;}
			}
			#endregion
		}
		
		public class UpdateHistoryInformation: BaseEditingParameterSet
		{
			public string strRealVersionNow="0.0.0";
			public string strVersionForAutomaticUpdate="0.0.0";
			public string strMustUpdate="0";
			
			public UpdateHistoryInformation(string ProgVer, string ParamName, string ParamType, string ParamVer
			                                , string ProgVerRealNow, string ProgVerForAutomaticUpdate):
				base( ProgVer,  ParamName,  ParamType,  ParamVer,  ProgVerRealNow, ProgVerForAutomaticUpdate)
			{
			}
			
			public UpdateHistoryInformation(string xmlString):base(xmlString)
			{
			}
			
			//сохраняет все параметры в xml
			public override void SaveParams(XmlDocument doc,XmlElement el)
			{
				XmlElement el1;
				el1=doc.CreateElement("UpdateHistoryInformation");
				el1.SetAttribute("ver_now",this.strRealVersionNow);
				el1.SetAttribute("ver_autoapdate",this.strVersionForAutomaticUpdate);
				el1.SetAttribute("mustupdatenow",this.strMustUpdate);
				el.AppendChild(el1);
			}
			
			//загружает все параметры из xml. 
			//загружает процедура из принятого параметра xmlNodeList
			public override void LoadParams(XmlNodeList xmlNodeList)
			{
				// If several UpdateHistoryInformation children exist, the last one wins. If there
				// are none, the "0.0.0" and "0" defaults stay. If the element exists but lacks an
				// attribute, that field becomes an empty string.
				for(int cnodes = 0; cnodes < xmlNodeList.Count; ++cnodes)
				{
					if(xmlNodeList.Item(cnodes).Name=="UpdateHistoryInformation")
					{
						XmlElement XMLelement=(XmlElement)xmlNodeList.Item(cnodes);
						this.strRealVersionNow=XMLelement.GetAttribute("ver_now");
						this.strVersionForAutomaticUpdate=XMLelement.GetAttribute("ver_autoapdate");
						this.strMustUpdate=XMLelement.GetAttribute("mustupdatenow");
					}
				}
			}
			
		}
		
		
		
		/// <summary>
		/// фильтр. Матрица для фильтра + некоторые методы.
		/// </summary>
		public partial class Filter
		{
			//====================
			//1. Example of how to construct a 3x3 kernel:
			//a11 a12 a13
			//a21 a22 a23
			//a31 a32 a33
			//A 3x3 identity kernel would be:
			//0 0 0
			//0 1 0 
			//0 0 0
			//Applying this kernel to the image above would be the same as applying no filter at all, as each pixels color will become equal to the color of itself, therefore no change will occur.
			//A 3x3 mean kernel would be:
			//1/9 1/9 1/9
			//1/9 1/9 1/9
			//1/9 1/9 1/9
			//Applying this kernel to the image above would give you a blurred image.
			//A 3x3 laplace kernel would be:
			//-1/8 -1/8 -1/8
			//-1/8  1.0 -1/8
			//-1/8 -1/8 -1/8
			//Applying this kernel to the image above would give you an edge-detected image.
			//A 3x3 sharpen kernel would be:
			//0.0 -0.5  0.0
			//-0.5 3.0 -0.5
			//0.0 -0.5  0.0
			//Applying this kernel to the image above would give you a sharpened image.

			//2. Just an example for a 3x3 kernel. Matrix is normalized. //Example only horizontal direction
			//0.025 0.049 0.025 
			//0.049 0.095 0.049 
			//0.025 0.049 0.025 
			//====================
			
			private float[,] _FilterMatrix;  // матрица фильтра
			private int _Width=3; // / ширина матрицы фильтра
			private int _Height=3; // / высота матрицы фильтра
			
			private int _Offset;
			private int counter4;
            public System.Collections.ArrayList PreparedMasks_BACKFocus = new System.Collections.ArrayList();
            public System.Collections.ArrayList PreparedMasks_FRONTFocus = new System.Collections.ArrayList();
			
			public Filter()
			{
				this._FilterMatrix=new  float[3, 3];
			}
			
			public Filter(int Width, int Height)
			{
				this._FilterMatrix=new  float[Width, Height];
				this.Width = Width;
				this.Height = Height;
			}
			
			/// <summary>
			/// Получаем-устанавливаем матрицу фильтра
			/// </summary>
			public float[,] FilterMatrix1
			{
				// The setter does not update Width or Height. Whoever assigns a matrix must set
				// both to its dimensions, or ApplyFilter indexes past it or skips part of it.
				get { return _FilterMatrix; }
				set { _FilterMatrix = value; }
			}
			/// <summary>
			/// Получаем-устанавливаем ширину матрицы фильтра
			/// </summary>
			public int Width
			{
				get { return _Width; }
				set { _Width = value; }
			}
			/// <summary>
			/// Получаем-устанавливаем высоту матрицы фильтра
			/// </summary>
			public int Height
			{
				get { return _Height; }
				set { _Height = value; }
			}
			/// <summary>
			/// Получаем-устанавливаем смещение
			/// </summary>
			public int Offset
			{
				get { return _Offset; }
				set { _Offset = value; }
			}
			
			// применение данного фильтра к указанному изображению
			public Bitmap ApplyFilter(Bitmap Input)
			{
				Bitmap TempInput = Input; // временная копия исходного изображения
				Bitmap Output = new Bitmap(TempInput.Width, TempInput.Height); // возвращаемое изображение
				using (Graphics Graph = Graphics.FromImage(Output))
				{
					// рисуем на результирующем изображении исходное для очистки его содержимого
					Graph.DrawImage(TempInput, new Rectangle(0, 0, TempInput.Width, TempInput.Height), new Rectangle(0, 0, TempInput.Width, TempInput.Height), GraphicsUnit.Pixel);
				}
				// временные переменные для подсчета
				float SumR = 0, SumG = 0, SumB = 0, SumDiv = 0;
				int R = 0, G = 0, B = 0, SumDivInt = 0;
				// производим фильтрацию
				for (int x = 0; x < Input.Width; x++)
				{
					for (int y = 0; y < Input.Height; y++)
					{
						// сбрасываем переменные
						SumR = 0;
						SumG = 0;
						SumB = 0;
						SumDiv = 0;
						// применяем матрицу фильтра
						for (int x_filter = -this.Width/2, i = 0; i < this.Width; x_filter++, i++)
						{
							if (x_filter + x >= Input.Width || x_filter + x < 0) continue;
							for (int y_filter = -this.Height/2, j = 0; j < this.Height; y_filter++, j++)
							{
								if (y_filter + y >= Input.Height || y_filter + y < 0) continue;
								// суммируем пиксы
								SumR += this.FilterMatrix1[i, j] * TempInput.GetPixel(x_filter + x, y_filter + y).R;
								SumG += this.FilterMatrix1[i, j] * TempInput.GetPixel(x_filter + x, y_filter + y).G;
								SumB += this.FilterMatrix1[i, j] * TempInput.GetPixel(x_filter + x, y_filter + y).B;
								SumDiv += this.FilterMatrix1[i, j];
							}
						}
						// сбрасываем переменные
						R = 0;
						G = 0;
						B = 0;
						SumDivInt = 0;
						/*
						 * Есть две проблемы, которые вы должны решить:
						 * - Что делать, когда процесс свертки, создает значение вне диапазона 0 - 255 (значения которые не могут быть использованы в фотографии).
						 * Вы можете например, решить проблему этих значений отрезанием их до ближайших границ (0 или 255).
						 * Другой альтернативой было бы принять абсолютное значение результата (то есть значения которые < 0 была превращены в значения >= 0).
						 * Это был бы более хороший метод когда Вы используете фильтры, которые дают отрицательные значения,
						 * например, определение границ или контраст (хотя они могут также создать значение >255).
						 * Для улучшенной обработки можно перепроверить и нормализовать маску.
						 * Например, перенормируем её так, чтобы её сумма была 1 и используйте абсолютное значение, когда получаетесь результат <0 или >255.
						 * - Уклонение свертки.
						 * У нас есть фильтры, способные произвести значения, которые будут ниже 0 (-1 например)
						 * и значения которые будут выше 255 (256 например).
						 * Проблема в том, что как только мы искали результаты маскировки, мы должны принять решение
						 * как мы помещаем этот результат в серединный пиксель.
						 * В данном примере есть три возможности.
						 * Нулевое уклонение: результат преобразованный (в диапазон 0 – 255) поставец в серединный пиксель.
						 * Положительное уклонение: Вы можете добавить 128 (середину от 0 до 255) к результату.
						 * Так -1 будет 127, а результат 256 будет 384.
						 * В этом случае вы должны нормализовать ваши результаты (затухание каждого результата на 255)
						 * для отображения в изображении.
						 * Отрицательное уклонение: Вы можете добавить 255 (максимальный размер) к результату.
						 * Так -1 будет 254, a будет результат 256. 
						 * В этом случае на вашем изображении большие части могут быть неяркими, и вы получитесь изображения с большой областью
						 * изображения более темной.
						*/
						SumDivInt = (int)SumDiv;
						// корректируем значения, если необходимо
						if (SumDivInt == 0)
						{
							SumDivInt = 1;
						}
						Color pixel_tmp=new Color();
						// The weighted sums are divided by SumDivInt, the truncated weight sum
						// raised to 1 when it is 0. So a kernel whose weights sum to 0, such as
						// the laplace example, keeps its sums as they are, and a normalized
						// kernel, whose sum truncates to 0 or 1, is divided by 1.
						if ( SumDivInt > 0 )
						{
							// Offset is added after normalizing and before clamping, so it shifts
							// the final 0..255 value and not the weighted sum. The alpha channel
							// is dropped, and the result is opaque.
							R = ( ( int ) ( SumR / SumDivInt ) ) + this.Offset;
							if ( R < 0 )
							{
								R = 0;
							}
							else if ( R > 255 )
							{
								R = 255;
							}
							
							G = ( ( int ) ( SumG / SumDivInt ) ) + this.Offset;
							if ( G < 0 )
							{
								G = 0;
							}
							else if ( G > 255 )
							{
								G = 255;
							}
							
							B = ( ( int ) ( SumB / SumDivInt ) ) + this.Offset;
							if ( B < 0 )
							{
								B = 0;
							}
							else if ( B > 255 )
							{
								B = 255;
							}
							pixel_tmp = Color.FromArgb(R,G,B);
						}
						else
						{
							// Reached only when the in-bounds weights sum to -1 or less. The
							// source pixel is then copied unchanged.
							pixel_tmp=Input.GetPixel(x,y);
						}
						
						// окончательный цвет пиксела
						Output.SetPixel(x, y, pixel_tmp);
					}
				}
				return Output;
			}
			
			//делает нормализованный массив. сумма элементов = 1. Для умерения яркости возвращаемого bitmap
			public float[,] makeGaussianArrayKernelFromMask_(Bitmap maskbmp)
			{
				float[,] GaussianArray;
				// Masks narrower than 3 pixels, such as the 1x1 bitmap the mask builders return
				// for a radius of 0 or less, become a 3x3 identity kernel. Only the width is
				// checked.
				if(maskbmp.Width<3)
				{
					float[,] GaussianArray1 = new float[3,3];
					GaussianArray1[1,1]=1;
					GaussianArray=GaussianArray1;
				}
				else
				{
					GaussianArray =new float[maskbmp.Width,maskbmp.Height];
					
					float sumOfAllpixels=0;
					for(int d1=0;d1<maskbmp.Width;d1++)
					{
						for(int d2=0;d2<maskbmp.Height;d2++)
						{
							Color cl;
							cl=maskbmp.GetPixel(d1,d2);
							// Dark mask pixels give weight and white pixels give none. Only the
							// red channel is read. The weights are then divided by their total so
							// they sum to 1. A 3x3 mask that is white except for a black centre
							// yields 1 at [1,1] and 0 elsewhere.
							GaussianArray[d1,d2]=(255-cl.R);
							sumOfAllpixels=sumOfAllpixels+GaussianArray[d1,d2];
						}
					}
					
					for(int d1=0;d1<maskbmp.Width;d1++)
					{
						for(int d2=0;d2<maskbmp.Height;d2++)
						{
							GaussianArray[d1,d2]=GaussianArray[d1,d2]/sumOfAllpixels;
						}
					}
				}
				
				// The mask is disposed here, so callers must not use the bitmap they passed in
				// after this call.
				maskbmp.Dispose();
				
				return GaussianArray;
			}

			//используется для теста. Программно создает маску. Задумывалась для моделирования различных эффектов боке)
			public Bitmap GetBitmapCircleMask_old_exp1(float floatradius)
			{
				floatradius=17;
				
				counter4++;
				Bitmap bmp8 = new Bitmap(1,1);
				if(floatradius>0)
				{
					int size=(int)(Math.Ceiling((double)floatradius));
					if(size%2==0)
					{
						size=size+1;
					}

					bmp8 = new Bitmap(size, size);
					Graphics gr2 = Graphics.FromImage(bmp8);

					gr2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
	                gr2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
	                gr2.PixelOffsetMode=System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
	                gr2.CompositingQuality=System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                	gr2.FillRectangle(new SolidBrush(Color.FromArgb(150, 250, 150)), 0, 0, size, size);
					
					float deltax=((size-floatradius) /2);
					float deltay=((size-floatradius) /2);

					gr2.DrawImage(new Bitmap("c:\\t1.png"),deltax+counter4/20f,deltay+counter4/20f,floatradius,floatradius);
					gr2.Dispose();


				}
				return bmp8;
			}

			public Bitmap GetBokehBitmap(int index)
			{
				// Indexes outside 1..20 fall back to bokeh01, which is the same image index 0
				// gives.
				Bitmap bmp;
				bmp = Resource.bokeh01;
				if(index==1){bmp = Resource.bokeh02;}
				if(index==2){bmp = Resource.bokeh03;}
				if(index==3){bmp = Resource.bokeh04;}
				if(index==4){bmp = Resource.bokeh05;}
				if(index==5){bmp = Resource.bokeh06;}
				if(index==6){bmp = Resource.bokeh07;}
				if(index==7){bmp = Resource.bokeh08;}
				if(index==8){bmp = Resource.bokeh09;}
				if(index==9){bmp = Resource.bokeh10;}
				if(index==10){bmp = Resource.bokeh11;}
				if(index==11){bmp = Resource.bokeh12;}
				if(index==12){bmp = Resource.bokeh13;}
				if(index==13){bmp = Resource.bokeh14;}
				if(index==14){bmp = Resource.bokeh15;}
				if(index==15){bmp = Resource.bokeh16;}
				if(index==16){bmp = Resource.bokeh17;}
				if(index==17){bmp = Resource.bokeh18;}
				if(index==18){bmp = Resource.bokeh19;}
				if(index==19){bmp = Resource.bokeh20;}
				if(index==20){bmp = Resource.bokeh21;}
				
				// The shape is rotated 180 degrees. ApplyFilter does not flip its kernel, so with
				// this rotation each source pixel spreads into the shape in its upright
				// orientation.
				bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
				
				return bmp;
			}
			
			//делает маску из другой маски
			public Bitmap GetBitmap_FromOtherMask(float floatradius, int maskIndex)
			{
				floatradius=floatradius;
				Bitmap bmp8 = new Bitmap(1,1);
				if(floatradius>0)
				{
					int size=(int)(Math.Ceiling((double)floatradius));
					if(size%2==0)
					{
						size=size+1;
					}
					
					//this is for big size and AA
					size*=2;
					
					bmp8 = new Bitmap(size, size);
					Graphics gr2 = Graphics.FromImage(bmp8);

					gr2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
					gr2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					gr2.PixelOffsetMode=System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
					gr2.CompositingQuality=System.Drawing.Drawing2D.CompositingQuality.HighQuality;
					
					gr2.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255)), 0, 0, size, size);
					
					float deltax=(size-floatradius*2) /2;
					float deltay=(size-floatradius*2) /2;

					gr2.DrawImage(GetBokehBitmap(maskIndex),deltax,deltay,floatradius*2,floatradius*2);
					gr2.Dispose();

					bmp8=(Bitmap) MainForm.Instance.GetResizedImageFromAnotherImage(bmp8, size / 2, size / 2, 6);

				}

				CollectAllResources();

				return bmp8;
			}
			
			//делает простую круглую  bitmap маску (пепата) для дальнейшего создания матрицы из размытия
			public Bitmap GetBitmap_FromCircleMask(float floatradius)
			{
				floatradius=floatradius;
				Bitmap bmp8 = new Bitmap(1,1);
				if(floatradius>0)
				{
					// The canvas is ceil(floatradius) rounded up to odd: 4.2 gives 5 and 4 gives
					// 5. The ellipse is floatradius across and is centred by the offsets below.
					// For 4.2 on a 5-pixel canvas the offset is 0.4.
					int size=(int)(Math.Ceiling((double)floatradius));
					if(size%2==0)
					{
						size=size+1;
					}

					bmp8 = new Bitmap(size, size);
					Graphics gr2 = Graphics.FromImage(bmp8);

					gr2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					gr2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					gr2.PixelOffsetMode=System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
					gr2.CompositingQuality=System.Drawing.Drawing2D.CompositingQuality.HighQuality;
					
					gr2.FillRectangle(new SolidBrush(Color.FromArgb(255, 255, 255)), 0, 0, size, size);
					
					float deltax=((size-floatradius) /2);
					float deltay=((size-floatradius) /2);

					gr2.FillEllipse(new SolidBrush(Color.FromArgb(0, 0, 0)), deltax, deltay, floatradius, floatradius);

					gr2.Dispose();

				}

				CollectAllResources();
				
				return bmp8;
			}
			
			public void CollectAllResources()
			{
				try
				{
					// The second Collect reclaims objects whose finalizers ran during
					// WaitForPendingFinalizers. Any exception is swallowed.
					GC.Collect();
					GC.WaitForPendingFinalizers();
					GC.Collect();
				}
				catch
				{
				}
			}

			//Проверяет наличин в системе установленного Net Framework 2.0.
			public bool isFramework20sp1installed()
			{
				bool _thisVersionInstalled = false;
				try
				{
					
					// If the NDP key is missing, ndpKey is null and the resulting exception is
					// caught, so the method returns false. Any registry error also yields false.
					using(var ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
					{
						string _SPINS=("");
						foreach(string versionKeyName in ndpKey.GetSubKeyNames())
						{
							if(versionKeyName.StartsWith("v"))
							{
								RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
								string _VERS = (string)versionKey.GetValue("Version", "");
								string _SP = versionKey.GetValue("SP","").ToString();
								
								if(_VERS.Length>4)
								{
									// SP is taken from a key whose Version is longer than four
									// characters and starts with "2.0". If several qualify, the
									// last one scanned wins. Only SP 1 through 4 returns true.
									if((_VERS.Substring(0,3).Contains("2.0"))&&(_SP!=""))
									{
										_SPINS=_SP;
									}
								}
								string _INST = versionKey.GetValue("Install", "").ToString();
								
								if((_VERS==""))
								{
									foreach(string subKeyName in versionKey.GetSubKeyNames())
									{
										RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
										_VERS = (string)subKey.GetValue("Version", "");
										if(_VERS!="")
										{
											_SP = subKey.GetValue("SP","").ToString();
										}
										_INST = subKey.GetValue("Install", "").ToString();
										subKey.Close();
									}
								}
								versionKey.Close();
								
							}
						}
						
						if((_SPINS=="1")||(_SPINS=="2")||(_SPINS=="3")||(_SPINS=="4"))
						{
							_thisVersionInstalled=true;
						}
					}
				}
				catch
				{
				}
				
				return _thisVersionInstalled;
			}			
		}
		
		public ENUM_CXIMAGE_FORMATS GetFileTypeByExtension(string strExt)
		{
			ENUM_CXIMAGE_FORMATS imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_UNKNOWN;
			
			if (strExt != null && strExt.Length > 0)
			{
				// The input is uppercased and one leading dot is stripped, so ".jpg", "JPG" and
				// "jpg" all match. A null or empty extension returns UNKNOWN.
				strExt = strExt.ToUpper();
				if (strExt[0] == '.')
				{
					strExt = strExt.Substring(1);
				}
				
				// Each match overwrites imgType, so if two lists ever shared an extension the
				// later check would win. The lists are currently disjoint.
				if (ext_BMP.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_BMP;
				}
				if (ext_GIF.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_GIF;
				}
				if (ext_ICO.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_ICO;
				}
				if (ext_JP2.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JP2;
				}
				if (ext_JPC.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPC;
				}
				if (ext_JPG.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPG;
				}
				if (ext_MNG.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_MNG;
				}
				if (ext_PCX.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PCX;
				}
				if (ext_PGX.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PGX;
				}
				if (ext_PNG.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PNG;
				}
				if (ext_PNM.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_PNM;
				}
				if (ext_RAS.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAS;
				}
				if (ext_RAW.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAW;
				}
				if (ext_SKA.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_SKA;
				}
				if (ext_TGA.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_TGA;
				}
				if (ext_TIF.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_TIF;
				}
				if (ext_WBMP.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_WBMP;
				}
				if (ext_WMF.Contains(strExt))
				{
					imgType = ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_WMF;
				}
			}
			
			return imgType;
		}

		

		
		public int GetOrientationFromExif(string strFullFileName)
		{
			int orientation=0;			
			ENUM_CXIMAGE_FORMATS curFormat=GetFileTypeByExtension(Path.GetExtension(strFullFileName));
					
			// Only JPG and JP2 files that exist are read. Otherwise, or when there is no
			// Orientation tag, the result is 0, which lies outside the EXIF orientation range
			// 1..8. A non-numeric tag value makes int.Parse throw.
			if ((curFormat==ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JP2)||(curFormat==ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_JPG))
			{

				if (System.IO.File.Exists(strFullFileName))
				{			
					EXIFextractor exif = new EXIFextractor(strFullFileName, "", "");
					foreach (System.Web.UI.Pair items in exif)
					{
						if(((string)items.First).Equals("Orientation"))
						{
							orientation=int.Parse((string)items.Second);
							break;
						}
					}
				}
			}
			
			return orientation;
		}



		void MainForm_Activated(object sender, EventArgs e)
		{
			CheckLocksStatus();
		}

		void MainForm_KeyUp(object sender, KeyEventArgs e)
		{

			if (e.KeyCode == System.Windows.Forms.Keys.Insert)
			{
				isInsertOn=!isInsertOn;
				CheckLocksStatus();
				return;
			}

			if ((e.KeyCode==System.Windows.Forms.Keys.NumLock)||(e.KeyCode==System.Windows.Forms.Keys.Scroll)||(e.KeyCode==System.Windows.Forms.Keys.Capital))
			{
				CheckLocksStatus();
				return;
			}

		}
		
		void toolStripStatusKeyboardIndicator_Click(object sender, System.EventArgs e)
		{
			ToolStripStatusLabel tsl=(sender as ToolStripStatusLabel);
			// The label's Tag must be "0" to "3". Any other Tag does nothing, and a null Tag
			// throws.
			switch(tsl.Tag.ToString())
			{
				case "0":
					Reestr.Keyboard.CapsLockState=!(Reestr.Keyboard.CapsLockState);
					break;
				case "1":
					Reestr.Keyboard.NumLockState=!(Reestr.Keyboard.NumLockState);
					break;
				case "2":
					Reestr.Keyboard.ScrollLockState=!(Reestr.Keyboard.ScrollLockState);
					break;
				case "3":
					isInsertOn=!isInsertOn;
					CheckLocksStatus();
					break;
			}
		}

		void CheckLocksStatus()
		{
		}

		/// <summary>
		/// Получение параметра из ini файла. 
		/// </summary>
		/// <param name="strCategory">имя категории значения</param>
		/// <param name="strNameOfParam">имя параметра</param>
		/// <returns>String value of Param</returns>
		public string  GetStrParameterFromIni(string strCategory,string strNameOfParam)
		{
			return iniFileWorker_Options.IniReadValue(strCategory,strNameOfParam);
		}
		/// <summary>
		/// Получение параметра из ini файла. 
		/// </summary>
		/// <param name="strCategory">имя категории значения</param>
		/// <param name="strNameOfParam">имя параметра</param>
		/// <returns>Int value of Param</returns>
		public  int  GetintParameterFromIni(string strCategory,string strNameOfParam)
		{
			String strParam=iniFileWorker_Options.IniReadValue(strCategory,strNameOfParam);
			
			int param1=-1;
			
			// An empty value returns -1, so a stored -1 cannot be told apart from an empty entry.
			// Non-numeric text throws FormatException.
			if (strParam.Length==0)
			{
				param1=-1;
			}
			else
			{
				param1=Int32.Parse(strParam);
			}
			
			return param1;
		}
		/// <summary>
		/// Сохранение строкового параметра в ini файл
		/// </summary>
		/// <param name="strCategory">имя категории значения</param>
		/// <param name="strNameOfParam">имя параметра</param>
		/// <param name="str">сам параметр</param>
		public void  SetStrParameterToIni(string strCategory,string strNameOfParam,string str)
		{
			iniFileWorker_Options.IniWriteValue(strCategory,strNameOfParam,str);
		}
		/// <summary>
		/// Сохранение цифрового параметра в ini файл
		/// </summary>
		/// <param name="strCategory">имя категории значения</param>
		/// <param name="strNameOfParam">имя параметра</param>
		/// <param name="param">сам параметр</param>
		public void  SetintParameterToIni(string strCategory,string strNameOfParam,int param)
		{
			iniFileWorker_Options.IniWriteValue(strCategory,strNameOfParam,String.Format("{0}",param));
		}
		
		/// <summary>
		/// Сигнатура файла
		/// </summary>
		public string GetMD5FromFileName(string filename)
		{
			string md5string="";
			try
			{
				FileStream fs1 = new FileStream(filename, FileMode.Open, FileAccess.Read);
				md5string=GetMD5FromStream(fs1);
				fs1.Close();
				fs1.Dispose();
			}
			catch
			{
			}
			// Any failure, such as a missing or locked file, returns an empty string.
			return md5string;
		}
		
		/// <summary>
		/// Сигнатура потока
		/// </summary>
		public string GetMD5FromStream(System.IO.FileStream fs1)
		{
			MD5 md5 = MD5.Create();
			// The position is reset so the whole file is hashed no matter what was read before.
			// The stream passed in is closed by this method. The result is 32 lowercase hex
			// characters.
			fs1.Position=0;
			// подсчитываем хэш файла
			byte[] hash = md5.ComputeHash(fs1);
			// составляем md5-стоку
			StringBuilder stringBuilder = new StringBuilder();
			// ToString() для каждого элемента - чтобы получить шеснадцатеричое значение
			for (int i = 0; i < hash.Length; ++i)
			{
				stringBuilder.Append(hash[i].ToString("x2"));
			}
			
			if(fs1!=null)
			{
				fs1.Close();
				fs1.Dispose();
			}
			
			md5.Clear();
			return stringBuilder.ToString();
		}
		
		
		public string  GetMegapixelSize(int width, int height)
		{
			string megapixelText="";
			
			double doubwidth=width;
			double doubheight=height;
			
			// Megapixels are decimal: 4000 x 3000 gives "12.00" followed by the localized unit.
			double dc0=doubwidth*doubheight/1000000.0;
			megapixelText=megapixelText+String.Format("{0:F2}",dc0)+" "+GS("sizevalue_MP");
			
			return megapixelText;
		}		
		
		/// <summary>
		/// This method returns string representation of given double-precision floating point number
		/// (representing number of bytes) in highest range of the form string:
		/// <para>bytes / kilobytes / megabytes / gigabytes;</para>
		/// and value of coefficient of this number on the corresponded memory-size measure.
		/// </summary>
		/// <param name="bytes">Double-precision floating point number that will be converted into memory-size string.</param>
		public static string ConvertDoubleToKbMbGbFormat(double bytes)
		{
			if (bytes <= 999) { return bytes.ToString() + " " + Instance.GS("sizevalue_bytes") ; }
			// Each unit switches at 999 of itself, so the integer part never shows four digits.
			// 999 x 1024 = 1,022,976 bytes prints as "999 KB", and 1,023,000 bytes prints as "0.98
			// MB". Values up to 999 bytes, including fractions and negatives, are printed raw.
			if (bytes <= 1024 * 999) { return ThreeNonZeroDigits(bytes / 1024) + " " + Instance.GS("sizevalue_KB"); }
			if (bytes <= 1048576 * 999) { return ThreeNonZeroDigits(bytes / (1024 * 1024)) +" " + Instance.GS("sizevalue_MB"); }
			// From here on the thresholds are computed in double. 1073741824 * 999 does not fit in
			// an int.
			if (bytes <= 1073741824 * 999.0) { return ThreeNonZeroDigits(bytes / (1024 * 1024 * 1024)) +" " + Instance.GS("sizevalue_GB"); }
			if (bytes <= 1099511627776 * 999.0) { return ThreeNonZeroDigits(bytes / (1024.0 * 1024 * 1024 * 1024)) +" " + Instance.GS("sizevalue_TB"); }

			if (bytes <= 1125899906842624 * 999.0) { return ThreeNonZeroDigits(bytes / (1024.0 * 1024 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_PB"); }
			if (bytes <= 1152921504606846976 * 999.0) { return ThreeNonZeroDigits(bytes / (1024.0 * 1024 * 1024 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_EB"); }
			if (bytes <= 1180591620717411303424.0 * 999) { return ThreeNonZeroDigits(bytes / (1024.0 * 1024 * 1024 * 1024 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_ZB"); }

			return ThreeNonZeroDigits(bytes / (1024.0 * 1024 * 1024 * 1024 * 1024 * 1024 * 1024 * 1024)) + " " + Instance.GS("sizevalue_YB");
		}
		
		/// <summary>
		/// This method formats the given number to make sure it has three non-zero digits. If there are more or equal than three digits
		/// in the integer part of the number, no digits are displayed after the decimal point. If there are two digits in the integer
		/// part, one digit after the point is displayed. If there is single non-zero digit in the integer part, two digits after the
		/// decimal point are displayed.
		/// </summary>
		/// <param name="value">Double-precision floating point number to be formatted.</param>
		/// <returns>Formatted string representation of the given number.</returns>
		private static string ThreeNonZeroDigits(double value)
		{
			// From 100 upward the value is truncated, not rounded: 512.9 gives "512". Below 100
			// the format string rounds, and the decimal separator follows the current culture.
			if (value >= 100) { return ((Int32)(value)).ToString(); }
			else if (value >= 10) { return value.ToString("0.0"); }
			else { return value.ToString("0.00"); }
		}		


		public string GetFullStrOfDate(DateTime indatetime)
		{
			// TimeOfDay is a TimeSpan, so a nonzero fraction of a second prints in full, as in
			// "14:05:09.1234567". The weekday name follows the current culture.
			return indatetime.ToLongDateString()+" "+indatetime.TimeOfDay+" ("+indatetime.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture)+")";
		}
	}

}
