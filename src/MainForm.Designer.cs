using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using EXIFextractor;
using ColorSlider;
using ImageComboBox;
using System.Reflection;
namespace ralmeria
{
public partial class MainForm : System.Windows.Forms.Form
{
	public System.Drawing.Bitmap GetImageByLanguageAndName(string strNameOfImage)
	{
		System.Drawing.Bitmap bmp = new Bitmap(1, 1);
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
