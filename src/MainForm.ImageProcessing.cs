/*
 * Builds the tilt-shift preview from the working image and supplies the image, date,
 * camera-setting and registration helpers that the form uses. The preview path copies
 * imgWorkedImage and may run brightness/contrast and then saturation over it. It then passes the
 * result, with the form's focus and bokeh settings, to a filter built from a circle mask. Most
 * image helpers share one round trip: turn a managed Bitmap into a GDI bitmap handle, pass it to a
 * native routine, copy the returned handle back with Image.FromHbitmap, use a fallback image on
 * failure, then delete the handles and force a collection. File loading also rotates the decoded
 * image by an orientation value and serializes decoding on two lock objects.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace ralmeria
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Results leave only through fields. imgWorkedImage_withtiltshift and tiltShiftIsCreated
        /// are set when the filter runs, and boolMainMethodRunning_preview is cleared at the end.
        /// </summary>
        public void methodCreationOfTiltShiftPhoto_Preview(object objNewFileToAdd)
        { 
             
            // The progress counters are set to a single step, maximum 1 and current 0. This method
            // does not change them again.
            progressbarCreation_max = 1;
            progressbarCreation_current = 0;
            //main method Creation of Tilt Shift Effect                                  
            MainForm.Filter filter1_ = this.makeFilterfromMask(GetBitmapCircleMask(1f));
            // The clone rectangle covers the whole image, so the copy has the size of
            // imgWorkedImage. A null imgWorkedImage throws here at the Width read.
            Rectangle ClonedRect = new System.Drawing.Rectangle(0, 0, imgWorkedImage.Width, imgWorkedImage.Height);
            // A 32bpp premultiplied copy is made, so the Dispose below never touches
            // imgWorkedImage.
            Image imgNew_ = ((System.Drawing.Bitmap)imgWorkedImage).Clone(ClonedRect, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // When brightness and contrast are both 0, the plain premultiplied copy goes on
            // unchanged. If either is non-zero, the copy is replaced by a fresh adjusted image,
            // and a zero value there skips only its own filter.
            if (brightness != 0 || contrast != 0)
            {
                // This step reads imgWorkedImage, not the copy above. Saturation below must
                // therefore stay after it, so that it works on the adjusted image.
                imgNew_ = Instance.GetDarkerImageFromAnotherImage(imgWorkedImage, brightness, contrast);
            }
            // Saturation uses mode 2 and the native path. If that path fails,
            // GetSaturateImageFromAnotherImage returns the "Focusing_normal" resource image, and
            // that image is what the filter then works on.
            if (saturation != 0)
            {
                imgNew_ = Instance.GetSaturateImageFromAnotherImage(imgNew_, saturation, 2);                
            }
            // A full collection with finalizers runs before the filter, so bitmaps dropped by the
            // adjustment steps are released before the filter allocates its own.
            CollectAllResources();
            // An empty arrayb skips the filter entirely. imgWorkedImage_withtiltshift keeps
            // whatever it held before and tiltShiftIsCreated is not touched, so a true left from
            // an earlier run stays visible.
            if (arrayb.Length > 0)
            {
                imgWorkedImage_withtiltshift = filter1_.ApplyFilter(center_in_percents_x, center_in_percents_y, percent_of_zero_focus_length, (System.Drawing.Bitmap)imgNew_, arrayb, bokehSelectedType, int_boostStrength, int_boostRange);

                tiltShiftIsCreated = true;
            }

            imgNew_.Dispose();
            CollectAllResources();
            // The running flag is cleared only on this normal exit. An exception anywhere above
            // leaves it set.
            boolMainMethodRunning_preview = false;
        }
        //=========================================================================
        public string GetFullPathToApplicationDataFolder()
        {
            // Application.UserAppDataPath is built from the application's company name, product
            // name and version under the user's roaming application data folder. WinForms creates
            // that folder if it does not exist yet.
            return Application.UserAppDataPath;
        }
        //============================================
        public Int32 IsRegisteredFunction_()
        {
            // The integer from IsRegisteredFunction is passed through unchanged, and its value is
            // not interpreted here.
            Int32 NumInt = IsRegisteredFunction();
            return NumInt;
        }
        //============================================
        public Int32 IsValidKeyFunction_(string m_Key)
        {
            // m_Key is forwarded as given, and the callee's integer result is returned unchanged.
            Int32 NumInt = IsValidKeyFunction(m_Key);
            return NumInt;
        }
        //============================================
        public Int32 GetRegistrationInformationFunction_(ref string m_Key1, ref string m_Name1)
        {
            // Both strings are passed by reference, so whatever GetRegistrationInformationFunction
            // writes into them reaches this method's caller.
            Int32 NumInt = GetRegistrationInformationFunction(ref m_Key1, ref m_Name1);
            return NumInt;
        }
        //============================================
        public Int32 GetTrialDaysFunction_(ref Int32 Total, ref Int32 Left)
        {
            // Total and Left are filled through the ref parameters by GetTrialDaysFunction, and
            // its integer result is returned unchanged.
            Int32 NumInt = GetTrialDaysFunction(ref Total, ref Left);
            return NumInt;
        }
        public bool GetRegistrationCodeBoolValue()
        {
            // The code is collapsed to a flag. Only exactly 1 gives true, so 0, 2 or any negative
            // value all give false.
            int RegInt = GetRegistrationCode();
            if (RegInt == 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The input is treated as seconds since 1970-01-01 00:00. The DateTime has Kind
        /// Unspecified, so ToLocalTime treats it as UTC. For example, 86400 becomes
        /// 1970-01-02 00:00 UTC before conversion to local time.
        /// </summary>
        public DateTime GetDateTimeAfterFeaturedConversionFromFileTime(Int64 filetime)
        {
            DateTime NewDateTime = new DateTime(1970, 1, 1, 0, 0, 0);
            // AddSeconds accepts negative input, which gives moments before 1970. It throws
            // ArgumentOutOfRangeException if the result would pass DateTime.MaxValue.
            NewDateTime = NewDateTime.AddSeconds(filetime);

            // ToLocalTime applies the daylight saving of the converted moment itself.
            DateTime datetimeNEWdatetime = NewDateTime.ToLocalTime();
            return datetimeNEWdatetime;
        }
        public string GetStringFromDateTime(DateTime ddd)
        {
            // Produces fixed-width, colon-separated text. The year is padded to four digits and
            // month, day, hour, minute and second to two each, with one space between the date and
            // time parts. Hour comes from DateTime.Hour, so the clock is 24-hour. For example,
            // month 3 and hour 7 appear as "03" and "07". No culture date pattern is involved,
            // only integer padding.
            string ResultStringExR = string.Format("{0:D4}", ddd.Year) + ":" + string.Format("{0:D2}", ddd.Month) + ":" + string.Format("{0:D2}", ddd.Day) + " " + string.Format("{0:D2}", ddd.Hour) + ":" + string.Format("{0:D2}", ddd.Minute) + ":" + string.Format("{0:D2}", ddd.Second);
            return ResultStringExR;
        }
        public string GetStrFromFlashValue(int value)
        {
            // Each listed code is matched exactly. Any other value, including a combination not in
            // the list such as 0x0002, falls to the default and yields "reserved", so the empty
            // initial text is never returned.
            string flashtext = "";
            switch (value)
            {
                case 0x0000:
                    flashtext = "No Flash";
                    break;
                case 0x0001:
                    flashtext = "Fired";
                    break;
                case 0x0005:
                    flashtext = "Fired, Return not detected";
                    break;
                case 0x0007:
                    flashtext = "Fired, Return detected";
                    break;
                case 0x0008:
                    flashtext = "On, Did not fire";
                    break;
                case 0x0009:
                    flashtext = "On";
                    break;
                case 0x000d:
                    flashtext = "On, Return not detected";
                    break;
                case 0x000f:
                    flashtext = "On, Return detected";
                    break;
                case 0x0010:
                    flashtext = "Off";
                    break;
                case 0x0014:
                    flashtext = "Off, Did not fire, Return not detected";
                    break;
                case 0x0018:
                    flashtext = "Auto, Did not fire";
                    break;
                case 0x0019:
                    flashtext = "Auto, Fired";
                    break;
                case 0x001d:
                    flashtext = "Auto, Fired, Return not detected";
                    break;
                case 0x001f:
                    flashtext = "Auto, Fired, Return detected";
                    break;
                case 0x0020:
                    flashtext = "No flash function";
                    break;
                case 0x0030:
                    flashtext = "Off, No flash function";
                    break;
                case 0x0041:
                    flashtext = "Fired, Red-eye reduction";
                    break;
                case 0x0045:
                    flashtext = "Fired, Red-eye reduction, Return not detected";
                    break;
                case 0x0047:
                    flashtext = "Fired, Red-eye reduction, Return detected";
                    break;
                case 0x0049:
                    flashtext = "On, Red-eye reduction";
                    break;
                case 0x004d:
                    flashtext = "On, Red-eye reduction, Return not detected";
                    break;
                case 0x004f:
                    flashtext = "On, Red-eye reduction, Return detected";
                    break;
                case 0x0050:
                    flashtext = "Off, Red-eye reduction";
                    break;
                case 0x0058:
                    flashtext = "Auto, Did not fire, Red-eye reduction";
                    break;
                case 0x0059:
                    flashtext = "Auto, Fired, Red-eye reduction";
                    break;
                case 0x005d:
                    flashtext = "Auto, Fired, Red-eye reduction, Return not detected";
                    break;
                case 0x005f:
                    flashtext = "Auto, Fired, Red-eye reduction, Return detected";
                    break;
                default:
                    flashtext = "reserved";
                    break;
            }
            return flashtext;
        }
        
        /// <summary>
        /// Fills ShutterSpeedStrings with shutter times in seconds and their display names. The
        /// list is not sorted: 1/10000 down to 1/100000 come first, then 1/8000 up to 60 s. Lookup
        /// in GetStringOfShutterSpeed scans every entry, so order only matters for ties.
        /// </summary>
        private void InitShutterSpeedStrings()
        {
            // A new list replaces any earlier one, so calling this again rebuilds the list rather
            // than appending to it. GetStringOfShutterSpeed reads whichever list is current.
            ShutterSpeedStrings = new ArrayList();
            SutterSpeedValueItem SSV = new SutterSpeedValueItem();

            SSV.value = 1.0 / 10000.0;
            SSV.name = "1/10000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 12500.0;
            SSV.name = "1/12500";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 16000.0;
            SSV.name = "1/16000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 20000.0;
            SSV.name = "1/20000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 25000.0;
            SSV.name = "1/25000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 32000.0;
            SSV.name = "1/32000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 40000.0;
            SSV.name = "1/40000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 50000.0;
            SSV.name = "1/50000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 60000.0;
            SSV.name = "1/60000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 80000.0;
            SSV.name = "1/80000";
            ShutterSpeedStrings.Add(SSV);

            // Written as 1 / (80000 × 1.25), which equals 1 / 100000 and matches its name.
            SSV.value = 1.0 / (80000.0 * 1.25);
            SSV.name = "1/100000";
            ShutterSpeedStrings.Add(SSV);
            //---------------------------            
            SSV.value = 1.0 / 8000.0;
            SSV.name = "1/8000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 6400.0;
            SSV.name = "1/6400";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 5000.0;
            SSV.name = "1/5000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 4000.0;
            SSV.name = "1/4000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 3200.0;
            SSV.name = "1/3200";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 2500.0;
            SSV.name = "1/2500";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 2000.0;
            SSV.name = "1/2000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 1600.0;
            SSV.name = "1/1600";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 1250.0;
            SSV.name = "1/1250";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 1000.0;
            SSV.name = "1/1000";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 800.0;
            SSV.name = "1/800";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 640.0;
            SSV.name = "1/640";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 500.0;
            SSV.name = "1/500";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 400.0;
            SSV.name = "1/400";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 320.0;
            SSV.name = "1/320";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 250.0;
            SSV.name = "1/250";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 200.0;
            SSV.name = "1/200";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 160.0;
            SSV.name = "1/160";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 125.0;
            SSV.name = "1/125";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 100.0;
            SSV.name = "1/100";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 80.0;
            SSV.name = "1/80";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 60.0;
            SSV.name = "1/60";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 50.0;
            SSV.name = "1/50";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 40.0;
            SSV.name = "1/40";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 30.0;
            SSV.name = "1/30";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 25.0;
            SSV.name = "1/25";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 20.0;
            SSV.name = "1/20";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 15.0;
            SSV.name = "1/15";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 13.0;
            SSV.name = "1/13";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 10.0;
            SSV.name = "1/10";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 8.0;
            SSV.name = "1/8";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 6.0;
            SSV.name = "1/6";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 5.0;
            SSV.name = "1/5";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0 / 4.0;
            SSV.name = "1/4";
            ShutterSpeedStrings.Add(SSV);

            // From 0.3 s on, names switch to a quote-mark notation. Tenths are written as 0"3 or
            // 1"3, whole seconds 1 and 2 as "1 and "2, and from 4 s the quote follows the number,
            // as 4".
            SSV.value = 0.3;
            SSV.name = "0\"3";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 0.4;
            SSV.name = "0\"4";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 0.5;
            SSV.name = "0\"5";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 0.6;
            SSV.name = "0\"6";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 0.8;
            SSV.name = "0\"8";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.0;
            SSV.name = "\"1";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.3;
            SSV.name = "1\"3";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 1.6;
            SSV.name = "1\"6";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 2.0;
            SSV.name = "\"2";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 2.5;
            SSV.name = "2\"5";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 3.2;
            SSV.name = "3\"2";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 4.0;
            SSV.name = "4\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 5.0;
            SSV.name = "5\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 6.0;
            SSV.name = "6\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 8.0;
            SSV.name = "8\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 10.0;
            SSV.name = "10\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 13.0;
            SSV.name = "13\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 15.0;
            SSV.name = "15\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 20.0;
            SSV.name = "20\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 25.0;
            SSV.name = "25\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 30.0;
            SSV.name = "30\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 40.0;
            SSV.name = "40\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 50.0;
            SSV.name = "50\"";
            ShutterSpeedStrings.Add(SSV);

            SSV.value = 60.0;
            SSV.name = "60\"";
            ShutterSpeedStrings.Add(SSV);
        }
        /// <summary>
        /// Returns the name of the list entry whose value in seconds is nearest to currentvalue.
        /// For example, 0.007 is 0.00075 from 1/160 and 0.001 from 1/125, so it returns "1/160".
        /// Anything above 60 returns "60\"". InitShutterSpeedStrings must have run first: an empty
        /// list throws at the index-0 read, and a null list throws in the loop.
        /// </summary>
        public string GetStringOfShutterSpeed(double currentvalue)
        {
            // The search starts from a distance of 1e6, and the strict less-than keeps the earlier
            // entry on a tie. If no entry is closer than 1e6, as for currentvalue 2e6, or if
            // currentvalue is NaN so every comparison is false, curindex0 stays 0 and "1/10000" is
            // returned.
            Double MinimalVal = 1e6;
            int curindex0 = 0;
            for (int SS = 0; SS < ShutterSpeedStrings.Count; SS++)
            {
                // The cast expects every element to be a SutterSpeedValueItem, which holds for
                // lists built by InitShutterSpeedStrings.
                SutterSpeedValueItem SSV = (SutterSpeedValueItem)ShutterSpeedStrings[SS];
                if (Math.Abs(SSV.value - currentvalue) < MinimalVal)
                {
                    MinimalVal = Math.Abs(SSV.value - currentvalue);
                    curindex0 = SS;
                }
            }
            return ((SutterSpeedValueItem)ShutterSpeedStrings[curindex0]).name;
        }
        //-------------------------------------------
        public Image GetUnsharpMaskImageFromAnotherImage(Image inImage, float radius,
         float amount, int threshold)
        {

            // A null image returns null. Every other outcome returns a Bitmap, either the native
            // result or the "Focusing_normal" resource, so a native failure cannot be detected by
            // checking for null.
            if (inImage != null)
            {
                Bitmap bitmap1_ = (Bitmap)inImage;
                // GetHbitmap creates a separate GDI bitmap. It must be freed with DeleteObject, as
                // done below.
                System.IntPtr INTHBitmap1 = bitmap1_.GetHbitmap();
                // The 1×1 bitmap supplies a Graphics and a device context. It is always replaced
                // by the result or the fallback and is never returned itself.
                Bitmap newbitmap = new Bitmap(1, 1);
                Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                IntPtr INTDESTHBMGhdc = g.GetHdc();
                // The native routine receives the source handle and the three sharpening settings
                // unchanged. It signals failure with a zero handle, which skips FromHbitmap and
                // leaves istrue false.
                System.IntPtr INTResHBitmap = GetUnsharpMaskImageFromEnother(INTHBitmap1, radius, amount, threshold);
                bool istrue = false;
                if (INTResHBitmap.ToInt64() != 0)
                {
                    // FromHbitmap can throw for a handle it cannot read. That is caught and
                    // handled like a zero handle.
                    try
                    {
                        // FromHbitmap copies the pixels, so the native result can be deleted
                        // below while the returned Bitmap stays valid.
                        newbitmap = Image.FromHbitmap(INTResHBitmap);
                        istrue = true;
                    }
                    catch { istrue = false; }
                }
                if (istrue == false) { newbitmap = Instance.GetImageByLanguageAndName("Focusing_normal"); }               
                PlatformInvokeGDI32.DeleteObject(INTResHBitmap);               
                PlatformInvokeGDI32.DeleteObject(INTHBitmap1);                
                // The device context must be released before g is disposed. While the context from
                // GetHdc is held, the Graphics cannot be used for drawing.
                g.ReleaseHdc(INTDESTHBMGhdc);
                PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                g.Dispose();
                System.GC.Collect();
                return newbitmap;
            }
            return null;
        }
        public Image GetDarkerImageFromAnotherImage(Image inImage, int brightness, int contrast)
        {

            if (inImage != null)
            {
                // The 32bpp premultiplied copy keeps both filters off inImage. Brightness runs
                // before contrast, each filter is skipped at 0, and with both at 0 the untouched
                // copy is returned.
                Rectangle ClonedRect = new System.Drawing.Rectangle(0, 0, inImage.Width, inImage.Height);
                Image newImage = ((System.Drawing.Bitmap)(inImage)).Clone(ClonedRect, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                EasyDigitalPhotoEditor.EffectFactories.BrightnessFilterFactory BrightnessFilterFactory_ = new EasyDigitalPhotoEditor.EffectFactories.BrightnessFilterFactory(brightness);
                EasyDigitalPhotoEditor.EffectFactories.ContrastFilterFactory ContrastFilterFactory_ = new EasyDigitalPhotoEditor.EffectFactories.ContrastFilterFactory(contrast);
                if (brightness != 0) 
                {
                    // Each filter's result replaces newImage, so the contrast step sees the
                    // brightened pixels.
                    newImage = BrightnessFilterFactory_.CreateImageAfterTransparentFilter1((Bitmap)(newImage));
                }
                if (contrast != 0)
                {
                    newImage = ContrastFilterFactory_.CreateImageAfterTransparentFilter1((Bitmap)(newImage));
                }
                // A full collection runs before returning, so images replaced by the filter steps
                // are reclaimed now.
                CollectAllResources();
                return newImage;
            }
            return null;
        }
        public Image GetSaturateImageFromAnotherImage(Image inImage, int saturate, int type)
        {

            if (inImage != null)
            {
                // Uses the same handle round trip as the unsharp-mask helper. saturate and type go
                // straight to the native routine, a zero handle or failed copy gives the
                // "Focusing_normal" image, and a null input gives null.
                Bitmap bitmap1_ = (Bitmap)inImage;
                System.IntPtr INTHBitmap1 = bitmap1_.GetHbitmap();
                Bitmap newbitmap = new Bitmap(1, 1);
                Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                IntPtr INTDESTHBMGhdc = g.GetHdc();
                System.IntPtr INTResHBitmap = GetSaturateImageFromEnother(INTHBitmap1, saturate, type);
                bool istrue = false;
                if (INTResHBitmap.ToInt64() != 0)
                {
                    try
                    {
                        newbitmap = Image.FromHbitmap(INTResHBitmap);
                        istrue = true;
                    }
                    catch { istrue = false; }
                }
                if (istrue == false) { newbitmap = Instance.GetImageByLanguageAndName("Focusing_normal"); }
                PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
                PlatformInvokeGDI32.DeleteObject(INTHBitmap1);
                g.ReleaseHdc(INTDESTHBMGhdc);
                PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                g.Dispose();
                System.GC.Collect();
                return newbitmap;
            }
            return null;
        }
        public Image GetCroppedImageFromAnotherImage(Image inImage, int left, int top, int right, int bottom)
        {

            if (inImage != null)
            {
                Bitmap bitmap1_ = (Bitmap)inImage;
                System.IntPtr INTHBitmap1 = bitmap1_.GetHbitmap();
                Bitmap newbitmap = new Bitmap(1, 1);
                Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                IntPtr INTDESTHBMGhdc = g.GetHdc();
                // Unlike the saturation and sharpening calls, the crop routine also receives the
                // 1×1 bitmap's device context alongside the source handle. left, top, right and
                // bottom are forwarded as given, with no range check here.
                System.IntPtr INTResHBitmap = GetCroppedHbitmapFromEnotherImage(INTDESTHBMGhdc, INTHBitmap1, left, top, right, bottom);
                bool istrue = false;
                if (INTResHBitmap.ToInt64() != 0)
                {
                    try
                    {
                        newbitmap = Image.FromHbitmap(INTResHBitmap);
                        istrue = true;
                    }
                    catch { istrue = false; }
                }
                if (istrue == false) { newbitmap = Instance.GetImageByLanguageAndName("Focusing_normal"); }
                PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
                PlatformInvokeGDI32.DeleteObject(INTHBitmap1);
                g.ReleaseHdc(INTDESTHBMGhdc);
                PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                g.Dispose();
                System.GC.Collect();
                return newbitmap;
            }
            return null;
        }
        public Image GetResizedImageFromAnotherImage(Image inImage, int intX, int intY, int type)
        {

            // Type 2 never reaches native code. It scales with GDI+ bilinear interpolation, with
            // pixel offset and smoothing turned off, into a new bitmap of intX by intY.
            if (type == 2)
            {
                Image bitmapResized;
                // new Bitmap throws ArgumentException when intX or intY is 0 or negative.
                bitmapResized = new Bitmap(intX, intY);
                var graph = Graphics.FromImage(bitmapResized);
                graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                graph.DrawImage(inImage, 0, 0, intX - 1, intY - 1);
                graph.Dispose();
                return bitmapResized;
            }

            // Every other type goes through the native resize with the same handle round trip.
            // This path has no null check, so a null inImage throws at GetHbitmap.
            Bitmap bitmap1_ = (Bitmap)inImage;
            System.IntPtr INTHBitmap1 = bitmap1_.GetHbitmap();
            Bitmap newbitmap = new Bitmap(1, 1);
            Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
            IntPtr INTDESTHBMGhdc = g.GetHdc();
            System.IntPtr INTResHBitmap = GetResizedHbitmapOfImage(INTDESTHBMGhdc, INTHBitmap1, intX, intY, type);
            bool istrue = false;
            // A zero handle from the native resize, or an exception in FromHbitmap, leads to the
            // "Focusing_normal" fallback in the next step.
            if (INTResHBitmap.ToInt64() != 0)
            {
                try
                {
                    newbitmap = Image.FromHbitmap(INTResHBitmap);
                    istrue = true;
                }
                catch { istrue = false; }
            }
            if (istrue == false) { newbitmap = Instance.GetImageByLanguageAndName("Focusing_normal"); }
            PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
            PlatformInvokeGDI32.DeleteObject(INTHBitmap1);
            g.ReleaseHdc(INTDESTHBMGhdc);
            PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
            g.Dispose();
            System.GC.Collect();
            return newbitmap;
        }

        public Image GetResizedImageFromAnotherImage_finalRender(Image inImage, int intX, int intY, int type, int rr1_, int rr2_, int rr3_)
        {

            // Only type 6 reaches the native final render. Any other type, and any native failure,
            // yields a blank bitmap of intX by intY rather than the fallback image used elsewhere,
            // so failure still gives an image of the requested size.
            if (type == 6)
            {
                Bitmap bitmap1_ = (Bitmap)inImage;
                System.IntPtr INTHBitmap1 = bitmap1_.GetHbitmap();
                Bitmap newbitmap = new Bitmap(1, 1);
                Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                IntPtr INTDESTHBMGhdc = g.GetHdc();
                // rr1_, rr2_ and rr3_ are forwarded untouched together with the size and type.
                // This method does not interpret them.
                System.IntPtr INTResHBitmap = GetFinalTiltShiftedImage(INTDESTHBMGhdc, INTHBitmap1, intX, intY, type, rr1_, rr2_, rr3_);
                bool istrue = false;
                if (INTResHBitmap.ToInt64() != 0)
                {
                    try
                    {
                        newbitmap = Image.FromHbitmap(INTResHBitmap);
                        istrue = true;
                    }
                    catch { istrue = false; }
                }
                if (istrue == false) { newbitmap = new Bitmap(intX, intY); }
                PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
                PlatformInvokeGDI32.DeleteObject(INTHBitmap1);
                g.ReleaseHdc(INTDESTHBMGhdc);
                PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                g.Dispose();
                System.GC.Collect();
                return newbitmap;
            }

            return new Bitmap(intX, intY);
        }
        public Image GetImageFromFileName(string strCurrentFullNameOfFile, string strExtType)
        {
            // A path that does not exist returns null at once, without taking either lock.
            if (File.Exists(strCurrentFullNameOfFile))
            {
                // The branch is chosen from the path's own extension, but the format handed to the
                // decoder comes from strExtType, so the two can differ if the caller passes
                // another type.
                ENUM_CXIMAGE_FORMATS CXIMAGE_FORMATS_ = GetFileTypeByExtension(System.IO.Path.GetExtension(strCurrentFullNameOfFile));
                if (CXIMAGE_FORMATS_ == ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAW)
                {

                    // RAW loads are serialized on countLock2 and other formats on countLock_JPG. A
                    // RAW load and a non-RAW load can still run at the same time. Each branch
                    // exits its lock in a finally, so a throwing decoder or orientation reader
                    // does not leave it held.
                    System.Threading.Monitor.Enter(countLock2);
                    try
                    {
                        // Orientation is read from the file before decoding and applied after
                        // conversion, inside the same lock.
                        Int32 oo1 = GetOrientationFromExif(strCurrentFullNameOfFile);
                        Bitmap newbitmap = new Bitmap(1, 1);
                        Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                        IntPtr INTDESTHBMGhdc = g.GetHdc();
                        // This decode call is not wrapped in try. An exception from it reaches the
                        // caller after the finally has released countLock2.
                        System.IntPtr INTResHBitmap = GetHbitmapOfFile(INTDESTHBMGhdc, strCurrentFullNameOfFile, GetFileTypeByExtension(strExtType));
                        bool istrue = false;
                        if (INTResHBitmap.ToInt64() != 0)
                        {
                            try
                            {
                                newbitmap = Image.FromHbitmap(INTResHBitmap);
                                istrue = true;
                            }
                            catch { istrue = false; }
                        }


                        // Orientation 0 or 1 keeps the image as decoded. 3 rotates it 180°, 6
                        // rotates it 90° clockwise and 8 rotates it 270° clockwise, so 6 and 8
                        // swap width and height. Any other value leaves the image unrotated.
                        if ((oo1 == 0) || (oo1 == 1))
                        {

                        }
                        else
                        {
                            if (oo1 == 3)
                            {
                                newbitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            }
                            else
                            {
                                if (oo1 == 6)
                                {
                                    newbitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                }
                                else
                                {
                                    if (oo1 == 8)
                                    {
                                        newbitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                    }
                                }
                            }
                        }

                        // On failure the rotation above has acted only on the initial 1×1 bitmap,
                        // which is dropped here so that null is returned.
                        if (istrue == false) { newbitmap = null; }
                        // No source handle exists on this path, so the decoder's result is the
                        // only bitmap handle deleted.
                        PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
                        g.ReleaseHdc(INTDESTHBMGhdc);
                        PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                        g.Dispose();
                        System.GC.Collect();


                        return newbitmap;
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(countLock2);
                    }
                }
                else
                {                    

                    System.Threading.Monitor.Enter(countLock_JPG);
                    try
                    {
                        Int32 orientation = GetOrientationFromExif(strCurrentFullNameOfFile);
                        Bitmap newbitmap = new Bitmap(1, 1);
                        Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                        IntPtr INTDESTHBMGhdc = g.GetHdc();
                        System.IntPtr INTResHBitmap = IntPtr.Zero; bool istrue = false;
                        // Here the decode call is wrapped. A throwing decoder leaves a zero handle
                        // and istrue false, so the method returns null instead of letting the
                        // exception through.
                        try { INTResHBitmap = GetHbitmapOfFile(INTDESTHBMGhdc, strCurrentFullNameOfFile, GetFileTypeByExtension(strExtType)); istrue = true; } catch { istrue = false; }


                        if (INTResHBitmap.ToInt64() != 0)
                        {
                            try
                            {
                                newbitmap = Image.FromHbitmap(INTResHBitmap);
                                istrue = true;
                            }
                            catch { istrue = false; }
                        }


                        if ((orientation == 0) || (orientation == 1))
                        {

                        }
                        else
                        {
                            if (orientation == 3)
                            {
                                newbitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            }
                            else
                            {
                                if (orientation == 6)
                                {
                                    newbitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                }
                                else
                                {
                                    if (orientation == 8)
                                    {
                                        newbitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                    }
                                }
                            }
                        }

                        if (istrue == false) { newbitmap = null; }

                        if (newbitmap != null)
                        {
                            // A width of 1 is treated as a failed load. This catches the case where
                            // the decoder call above returned without throwing but gave a zero
                            // handle: istrue is still true and newbitmap is still the 1×1 bitmap. It
                            // also rejects a real image that is one pixel wide.
                            if (newbitmap.Width == 1)
                            {
                                newbitmap.Dispose();
                                newbitmap = null;
                                istrue = false;
                            }
                        }

                        // As in the RAW branch, no source handle was created, so only the
                        // decoder's result handle needs deleting.
                        PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
                        g.ReleaseHdc(INTDESTHBMGhdc);
                        PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                        g.Dispose();
                        System.GC.Collect();

                        return newbitmap;
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(countLock_JPG);
                    }
                }
            }

            return null;
        }

        public Image GetAdaptationHbitmapOfImage_EM(Bitmap inImage, int koeff, int rotation, string Name1)
        {
            // Uses the same handle round trip, with koeff, rotation and Name1 forwarded unchanged.
            // A failure returns a blank 10×10 bitmap, and a null input returns null.
            if (inImage != null)
            {
                Bitmap bitmap1_ = inImage;
                System.IntPtr INTHBitmap1 = bitmap1_.GetHbitmap();
                Bitmap newbitmap = new Bitmap(1, 1);
                Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                IntPtr INTDESTHBMGhdc = g.GetHdc();
                System.IntPtr INTResHBitmap = GetAdaptationHbitmapOfImage(INTDESTHBMGhdc, INTHBitmap1, koeff, rotation, Name1);

                bool istrue = false;
                if (INTResHBitmap.ToInt64() != 0)
                {
                    try
                    {
                        newbitmap = Image.FromHbitmap(INTResHBitmap);
                        istrue = true;
                    }
                    catch { istrue = false; }
                }
                // Unlike the crop and resize helpers, failure here yields an empty 10×10 bitmap
                // rather than the "Focusing_normal" resource.
                if (istrue == false) { newbitmap = new Bitmap(10, 10); }
                PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
                PlatformInvokeGDI32.DeleteObject(INTHBitmap1);
                g.ReleaseHdc(INTDESTHBMGhdc);
                PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                g.Dispose();
                System.GC.Collect();
                return newbitmap;
            }
            return null;
        }
        //=================================================================
        public Image GetImageFromFileName2_(string strCurrentFullNameOfFile, string strExtType)
        {
            // Works like GetImageFromFileName, but it decodes through GetHbitmapOfFile2, rejects
            // ICO files before decoding and locks only the RAW branch.
            if (File.Exists(strCurrentFullNameOfFile))
            {
               ENUM_CXIMAGE_FORMATS CXIMAGE_FORMATS_ = GetFileTypeByExtension(System.IO.Path.GetExtension(strCurrentFullNameOfFile));
                // An ICO file returns null here, even when it exists, before any orientation read
                // or lock.
                if (CXIMAGE_FORMATS_ == ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_ICO) { return null; }

                if (CXIMAGE_FORMATS_ == ENUM_CXIMAGE_FORMATS.CXIMAGE_FORMAT_RAW)
                {
                    // This RAW branch shares countLock2 with GetImageFromFileName's, so RAW loads
                    // through either method wait for each other. Its decode call is likewise not
                    // wrapped in try.
                    System.Threading.Monitor.Enter(countLock2);
                    try
                    {
                        Int32 oo1 = GetOrientationFromExif(strCurrentFullNameOfFile);
                        Bitmap newbitmap = new Bitmap(1, 1);
                        Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                        IntPtr INTDESTHBMGhdc = g.GetHdc();
                        System.IntPtr INTResHBitmap = GetHbitmapOfFile2(INTDESTHBMGhdc, strCurrentFullNameOfFile, GetFileTypeByExtension(strExtType));
                        bool istrue = false;
                        if (INTResHBitmap.ToInt64() != 0)
                        {
                            try
                            {
                                newbitmap = Image.FromHbitmap(INTResHBitmap);
                                istrue = true;
                            }
                            catch { istrue = false; }
                        }


                        if ((oo1 == 0) || (oo1 == 1))
                        {

                        }
                        else
                        {
                            if (oo1 == 3)
                            {
                                newbitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            }
                            else
                            {
                                if (oo1 == 6)
                                {
                                    newbitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                }
                                else
                                {
                                    if (oo1 == 8)
                                    {
                                        newbitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                    }
                                }
                            }
                        }

                        if (istrue == false) { newbitmap = null; }
                        PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
                        g.ReleaseHdc(INTDESTHBMGhdc);
                        PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                        g.Dispose();
                        System.GC.Collect();


                        return newbitmap;
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(countLock2);
                    }
                }
                else
                {
                    // This branch takes no lock, so non-RAW decodes through this method can
                    // overlap each other and can overlap loads holding countLock_JPG.
                    Int32 orientation = GetOrientationFromExif(strCurrentFullNameOfFile);
                    Bitmap newbitmap = new Bitmap(1, 1);
                    Graphics g = System.Drawing.Graphics.FromImage(newbitmap);
                    IntPtr INTDESTHBMGhdc = g.GetHdc();
                    System.IntPtr INTResHBitmap = IntPtr.Zero; bool istrue = false;
                    try { INTResHBitmap = GetHbitmapOfFile2(INTDESTHBMGhdc, strCurrentFullNameOfFile, GetFileTypeByExtension(strExtType)); } catch { istrue = false; }


                    // istrue is set only by a decoded bitmap, so a zero handle returns null.
                    if (INTResHBitmap.ToInt64() != 0)
                    {
                        try
                        {
                            newbitmap = Image.FromHbitmap(INTResHBitmap);
                            istrue = true;
                        }
                        catch { istrue = false; }
                    }


                    if ((orientation == 0) || (orientation == 1))
                    {

                    }
                    else
                    {
                        if (orientation == 3)
                        {
                            newbitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        }
                        else
                        {
                            if (orientation == 6)
                            {
                                newbitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            }
                            else
                            {
                                if (orientation == 8)
                                {
                                    newbitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                }
                            }
                        }
                    }

                    // A zero handle or a failed copy ends here as null. The orientation step above
                    // may already have rotated the initial 1×1 bitmap, which is then discarded.
                    if (istrue == false) { newbitmap = null; }
                    PlatformInvokeGDI32.DeleteObject(INTResHBitmap);
                    g.ReleaseHdc(INTDESTHBMGhdc);
                    PlatformInvokeGDI32.DeleteObject(INTDESTHBMGhdc);
                    g.Dispose();
                    System.GC.Collect();
                    return newbitmap;
                }
            }

            return null;
        }
        //=================================================================
        public void CollectAllResources()
        {
            // Runs a collection, waits for finalizers, then collects again. The second pass
            // reclaims objects whose finalizers only ran during the wait, such as image wrappers
            // that free native memory when finalized. Any exception from these calls is swallowed.
            try
            {
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
            } 
            catch
            {

            }
            
        }
    }
}
