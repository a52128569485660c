/*
 * Handles the main window's control events, turning slider, checkbox and menu changes into updated
 * parameters, a rebuilt graph and a refit of drawingBoard1. Most value handlers run three steps in
 * order. GetCurrentParametersFromSliders reads the controls into fields,
 * paintGraphic_CreateArrayWithIndexes rebuilds from those fields, and updateView_recollect refits
 * the view and marks a redraw as pending. A preview run starts on a background thread, and
 * timer4_progressbar_Tick polls the shared run flags and progress fields until it calls
 * Completed_MainMethod, which shows the result and re-enables the controls. Several boolean fields
 * guard against re-entry while code writes control values itself, settings persist through
 * SaveIniParams, and a tablet-mode switch rescales sliders, rows, fonts and paddings.
 */
namespace ralmeria
{
	using System;
	using System.Threading;
	using System.Diagnostics;
	using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

	public partial class MainForm : Form
    {
        /// <summary>
        /// While a preview or save run is active, a resize only records that the image must be
        /// re-initialised. Completed_MainMethod checks bool_mustReInitImage after the run ends and
        /// calls initImage then, so initImage is not called while the worker thread is running.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if ((boolMainMethodRunning_preview == true) || (boolMainMethodRunning_save == true))
            {
                bool_mustReInitImage = true;
                return;
            }
 
            initImage();
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
        }
        private void button2_Click(object sender, EventArgs e)
        {
            // Rebuilds from the current fields without reading the sliders first, so slider values
            // not yet read by GetCurrentParametersFromSliders are not picked up here.
            paintGraphic_CreateArrayWithIndexes();
        }

		/// <summary>
		/// The angle slider runs the same three steps as redraw2: read the sliders into fields,
		/// rebuild the graph from them, then refit and flag a redraw.
		/// </summary>
		private void colorSlider_grad_ValueChanged(object sender, EventArgs e)
		{
            GetCurrentParametersFromSliders();
            paintGraphic_CreateArrayWithIndexes();
            updateView_recollect();
		}

        /// <summary>
        /// flag_notRefreshingLabels is false while GetValuesFromControlsAndRefreshLabels runs,
        /// which blocks re-entry from control events. Otherwise the redraw is only marked as pending, and the count of
        /// ticks since the last change goes back to zero.
        /// </summary>
        public void updateView_recollect()
        {
            // The refit runs on every call, even while labels are being refreshed. Only the redraw
            // flag and the tick reset below are gated.
            drawingBoard1.fittoscreen();
            if (flag_notRefreshingLabels != false)
            {
                GetValuesFromControlsAndRefreshLabels();
                parametersChanged_MustRedraw = true;
                intCounterOfTicksAfterChanges = 0;
            }
        }

        /// <summary>
        /// Refits the view only, with no parameters read and no redraw flagged.
        /// </summary>
        public void updateView2()
        {
            drawingBoard1.fittoscreen();
        }

        /// <summary>
        /// This is the shared step order: the fields must be read before the graph is rebuilt from
        /// them, and the view is refit last.
        /// </summary>
        public void redraw2()
        {
            GetCurrentParametersFromSliders();
            paintGraphic_CreateArrayWithIndexes();
            updateView_recollect();
        }
		
		/// <summary>
		/// The zero-length slider goes through redraw2, which runs the same steps the other slider
		/// handlers write out inline.
		/// </summary>
		private void colorSlider_zerolength_ValueChanged(object sender, EventArgs e)
		{
            redraw2();
        }

        private void colorSlider_graph_ValueChanged(object sender, EventArgs e)
        {
            GetCurrentParametersFromSliders();
            paintGraphic_CreateArrayWithIndexes();
            updateView_recollect();
        }

        private void colorSlider_strong_ValueChanged(object sender, EventArgs e)
        {
            GetCurrentParametersFromSliders();
            paintGraphic_CreateArrayWithIndexes();
            updateView_recollect();
        }

        /// <summary>
        /// Does nothing until an image is loaded. It also does nothing while flag_controlsrecurrent
        /// is false, which is how the write-back below keeps the sliders' ValueChanged handlers
        /// from re-entering this method.
        /// </summary>
        public void GetCurrentParametersFromSliders()
        {
            if ( (imgWorkedImage != null) && (flag_controlsrecurrent == true) ) {
                label_angle.Text = GS("Angle") + ": " + colorSlider_grad.Value.ToString() + "°";

                current_speed_front = colorSlider_graph_front.Value;
                current_speed = colorSlider_graph.Value;

                // With flag_controls true, the sliders are the source, and current_grad is stored
                // as 90 minus the slider, so a slider at 30 gives current_grad 60. Otherwise the
                // fields are the source and are written back into the sliders through the reverse
                // mapping, so current_grad 60 puts the slider at 30 again.
                if (flag_controls == true)
                { //if controls
                    current_grad = 90 - colorSlider_grad.Value;
                    percent_of_zero_focus_length = colorSlider_zerolength.Value;
                }
                else
                {//if % value
                    // Clearing flag_controlsrecurrent makes the ValueChanged calls raised by these
                    // assignments return at the top of this method. It must be set back to true
                    // afterwards, or every later read would be skipped.
                    flag_controlsrecurrent = false;
                    colorSlider_grad.Value = 90 - current_grad;
                    // The cast truncates toward zero, so a stored 37.8 puts the slider at 37.
                    colorSlider_zerolength.Value = (int)percent_of_zero_focus_length;
                    flag_controlsrecurrent = true;
                }

                // X1 and Y1 become percentages of new_ImageWidth and new_ImageHeight. For example,
                // Y1 = 300 with a height of 600 gives 50.
                center_in_percents_y = 100 * Y1 / new_ImageHeight;  //in percents
                center_in_percents_x = 100 * X1 / new_ImageWidth;  //in percents
                // The slider value is divided by 1000 in total, so a slider at 250 gives 0.25.
                value2_strong = (colorSlider_strong.Value / 10.0) / 100.0;
                value2_strong_front = (colorSlider_strong_front.Value / 10.0) / 100.0;
                // flag_notSyncingFrontSliders is cleared while the front sliders are copied from the
                // back ones. This makes the front ValueChanged handlers skip their own recompute during the copy,
                // so the copied values are taken over here.
                if (checkBox_syncBfAndFf.Checked == true)
                {
                    flag_notSyncingFrontSliders = false;
                    colorSlider_graph_front.Value = colorSlider_graph.Value;
                    colorSlider_strong_front.Value = colorSlider_strong.Value;
                    current_speed_front = current_speed;
                    value2_strong_front = value2_strong;
                    flag_notSyncingFrontSliders = true;
                }
            }
        }

        private void label22_Click(object sender, EventArgs e)
        {
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // The click only calls IsRegisteredFunction_. Any result it returns is not used here.
            IsRegisteredFunction_();
        }

        /// <summary>
        /// Callers pass false when a run starts and true when it ends. All settings controls switch
        /// together, while the progress bar and percent label are shown only when controls are
        /// disabled.
        /// </summary>
        public void DisableOrEnableElements(bool bool_EnFlag)
        {
            // label4 is hidden first and shown again below only if a run flag is set, so a stale
            // label from an earlier run is cleared.
            label4.Visible = false;
            checkparams_ShowAdvertisementFromEvlalin();
            if (bool_EnFlag == true)
            {
                button_Abort.Visible = false;
                button_Abort1.Visible = false;
                this.Cursor = Cursors.Arrow;
            }
            else
            {
                // The abort button that appears depends on the kind of run: button_Abort1 for a
                // preview, button_Abort for a save.
                if (bool_is_MakingPreview == true)
                {
                    button_Abort1.Visible = true;
                }

                if (bool_is_MakingSaved == true)
                {
                    button_Abort.Visible = true;
                }

                if ((boolMainMethodRunning_save == true) || (boolMainMethodRunning_preview == true))
                {
                    this.Cursor = Cursors.WaitCursor;
                    label4.Visible = true;
                }
            }
            // This check runs after both branches. Even with bool_EnFlag true, the wait cursor and
            // label4 remain while a run flag is still set. Completed_MainMethod calls this only
            // once both flags are false.
            if ((boolMainMethodRunning_save == true) || (boolMainMethodRunning_preview == true))
            {
                this.Cursor = Cursors.WaitCursor;
                label4.Visible = true;
            }

            colorSlider_grad.Enabled = bool_EnFlag;
            groupBox3.Enabled = bool_EnFlag;
            groupBox5.Enabled = bool_EnFlag;
            colorSlider_zerolength.Enabled = bool_EnFlag;
            button1.Enabled = bool_EnFlag;
            button_applyPreview.Enabled = bool_EnFlag;
            progressBar_Creation.Enabled = !bool_EnFlag;
            checkBox_syncBfAndFf.Enabled = bool_EnFlag;

            label_bokehtype.Enabled = bool_EnFlag;
            imageComboBox2.Enabled = bool_EnFlag;
            tableLayoutPanel42.Enabled = bool_EnFlag;
            colorSlider_bokehBoostStrength.Enabled = bool_EnFlag;
            colorSlider_bokehBoostRange.Enabled = bool_EnFlag;

            groupBox_saveOptions.Enabled = bool_EnFlag;
            // During a preview, bSave keeps whatever enabled state it had. bSave_Click separately
            // ignores clicks while the preview flag is set.
            if (boolMainMethodRunning_preview == false)
            {
                bSave.Enabled = bool_EnFlag;
            }

            progressBar_Creation.Visible = !bool_EnFlag;
            addFolderToolStripMenuItem.Enabled = bool_EnFlag;
            toolStripStatusLabel_percent.Visible = !bool_EnFlag;
            // The line counters are reset on every call, both when enabling and when disabling.
            int_CurrentLine = 0;
            int_CurrentAllLines = 0;
        }

        /// <summary>
        /// The previous result is disposed first. Completed_MainMethod then shows a new image only
        /// if the worker has produced one, and otherwise leaves drawingBoard1's current image in
        /// place.
        /// </summary>
        private void button_applyPreview_Click(object sender, EventArgs e)
        {
            if (imgWorkedImage_withtiltshift != null)
            {
                imgWorkedImage_withtiltshift.Dispose();
                imgWorkedImage_withtiltshift = null;
            }

            // bool_is_MakingPreview and the ini save happen even if a preview is already running.
            // In that case no further steps follow.
            bool_is_MakingPreview = true;
            SaveIniParams();
            // This guard keeps a second preview worker from starting while one is running.
            if (boolMainMethodRunning_preview == false)
            {
                GetCurrentParametersFromSliders();
                paintGraphic_CreateArrayWithIndexes();
                // The run flag is set before DisableOrEnableElements so the wait cursor and label4
                // appear. The latch is set so the timer tracks this run even if it finishes before
                // the next tick.
                boolMainMethodRunning_preview = true;
                bool_firstStart_MainMethod = true;
                DisableOrEnableElements(false);
                // A background thread does not keep the process alive when the form closes.
                // Start(0) passes 0 as the thread argument to
                // methodCreationOfTiltShiftPhoto_Preview.
                thread_mainCreation = new Thread(methodCreationOfTiltShiftPhoto_Preview);
                thread_mainCreation.IsBackground = true;
                thread_mainCreation.Priority = ThreadPriority.Lowest;
                thread_mainCreation.Start(0);
            }
        }

        /// <summary>
        /// Polls the worker's run flags and progress values from the UI thread.
        /// bool_firstStart_MainMethod latches when a run starts (or once a run has been seen). So
        /// Completed_MainMethod fires only after a run that actually started has ended, even one
        /// that ended before the first tick, and only once per run, because it clears the latch.
        /// </summary>
        private void timer4_progressbar_Tick(object sender, EventArgs e)
        {
                if (bool_firstStart_MainMethod == false)
                {
                    if ( (Instance.boolMainMethodRunning_preview == true) || (Instance.boolMainMethodRunning_save == true) )
                    {
                        bool_firstStart_MainMethod = true;
                    }
                }
                if (bool_firstStart_MainMethod == true)
                {
                    try
                    {
                        // The worker updates progressbarCreation_max and
                        // progressbarCreation_current. The empty catch absorbs the exception a
                        // ProgressBar throws when Value is outside 0 to Maximum, for example when
                        // current briefly exceeds max.
                        progressBar_Creation.Maximum = progressbarCreation_max;
                        progressBar_Creation.Value = progressbarCreation_current;
                    }
                    catch{} 
                    if ( (Instance.boolMainMethodRunning_preview == false) && (Instance.boolMainMethodRunning_save == false) )
                    {
                        Completed_MainMethod();
                    }
                }
        }

        /// <summary>
        /// Clears the latch first so later timer ticks do not call this again. It then shows the
        /// result if there is one, refits, re-enables the controls, clears both making flags and
        /// resets the progress bar to 0.
        /// </summary>
        public void Completed_MainMethod()
        {
            bool_firstStart_MainMethod = false;
            if (imgWorkedImage_withtiltshift != null)
            {
                drawingBoard1.Image = imgWorkedImage_withtiltshift;
            }
            drawingBoard1.fittoscreen();
            DisableOrEnableElements(true);
            bool_is_MakingPreview = false;
            bool_is_MakingSaved = false;
            progressBar_Creation.Maximum = progressbarCreation_max;
            progressBar_Creation.Value = 0;
            // A resize that arrived during the run is applied here, after the controls are enabled
            // again.
            if (bool_mustReInitImage == true)
            {
                initImage();
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings, including window geometry, are saved on every close.
            SaveIniParams();
        }

        /// <summary>
        /// Writes each setting to the options ini file under fixed section and key names. Booleans
        /// go through BoolToString and numbers are formatted as text.
        /// </summary>
        public void SaveIniParams()
        {
            // The window geometry is stored as a single string produced by GeometryToString.
            string strWindowGeometry = GeometryToString(this);
            iniFileWorker_Options.IniWriteValue("Options", "strWindowGeometry", strWindowGeometry);

            iniFileWorker_Options.IniWriteValue("MinBase", "Value", string.Format("{0}", max150));
            iniFileWorker_Options.IniWriteValue("Options", "AutoUpdate", BoolToString(global_isAutoUpdate));
            iniFileWorker_Options.IniWriteValue("Options", "ShowBokehMask", BoolToString(checkBox1.Checked));
            iniFileWorker_Options.IniWriteValue("LastOpenedFolder", "Value", global_strLastSelectedFolder);
            iniFileWorker_Options.IniWriteValue("LastOpenedFolderOther", "Value", global_strLastSelectedFolderOther);
            iniFileWorker_Options.IniWriteValue("LastOpenedFolderWithSourceImages", "Value", global_strLastOpenedFolderWithSourceImages);
            iniFileWorker_Options.IniWriteValue("LastOpenedSourceImage", "Value", global_strLastOpenedSourceImage);
            iniFileWorker_Options.IniWriteValue("LastOpenedImagesFolder", "Value", global_LastOpenedImagesFolder);
            iniFileWorker_Options.IniWriteValue("LastSelectedFolderForExport", "Value", global_strLastSelectedFolderForExport);
            // This writes intnumberofRuns plus one without changing the field. With
            // intnumberofRuns at 4, every call in the session writes 5, so repeated saves do not
            // add more.
            iniFileWorker_Options.IniWriteValue("NumberOfRun", "Value", string.Format("{0}", intnumberofRuns + 1));
            iniFileWorker_Options.IniWriteValue("NumberOfRun", "AutoUpdateWeek", string.Format("{0}", intAutoUpdateWeek));
            iniFileWorker_Options.IniWriteValue("BaseOfImages", "intOutputJPEGQuality", intOutputJPEGQuality.ToString());
            iniFileWorker_Options.IniWriteValue("Options", "bool_ShowAdvertisementFromEvlalin", BoolToString(bool_ShowAdvertisementFromEvlalin));
        }
        
        public void drawingBoard1Focus()
        {
            // Setting ActiveControl moves focus to drawingBoard1 so it receives keyboard input.
            this.ActiveControl = drawingBoard1;
        }

        public void redraw()
        {
            drawingBoard1.fittoscreen();
        }

        /// <summary>
        /// Hovering a back slider sets bool_IsToShowTheGraph1 and refits to repaint, and leaving
        /// clears it again.
        /// </summary>
        private void colorSlider_back_MouseEnter(object sender, EventArgs e)
        {
            bool_IsToShowTheGraph1 = true;

            drawingBoard1.fittoscreen();
        }
        
        /// <summary>
        /// The front sliders also set bool_showgraphics1 on hover and clear both flags on leave.
        /// </summary>
        private void colorSlider_front_MouseEnter(object sender, EventArgs e)
        {
            bool_IsToShowTheGraph1 = true;
            bool_showgraphics1 = true;
            drawingBoard1.fittoscreen();
        }

        private void colorSlider_front_MouseLeave(object sender, EventArgs e)
        {
            bool_showgraphics1 = false;
            bool_IsToShowTheGraph1 = false;

            drawingBoard1.fittoscreen();
        }

        private void colorSlider_back_MouseLeave(object sender, EventArgs e)
        {
            bool_IsToShowTheGraph1 = false;

            drawingBoard1.fittoscreen();
        }

        /// <summary>
        /// When syncing, groupBox5 is collapsed and hidden and groupBox3 gets the combined title.
        /// Otherwise both groups get their own titles and groupBox5 auto-sizes again.
        /// bool_syncBfAndFf mirrors the checkbox, while GetCurrentParametersFromSliders reads the
        /// checkbox itself.
        /// </summary>
        public void checkparams_SyncBfAndFf()
        {
            if (checkBox_syncBfAndFf.Checked == true)
            {
                groupBox3.Text = GS("ralmeria_gefocus1");

                // AutoSize is turned off before the height is set to zero, and turned back on in
                // the other branch to restore the size.
                groupBox5.AutoSize = false;
                groupBox5.Height = 0;
                groupBox5.Visible = false;
                bool_syncBfAndFf = true;

            }
            else
            {
                groupBox3.Text = GS("ralmeria_gefocus_back");

                groupBox5.Text = GS("ralmeria_gefocus_front");
                groupBox5.AutoSize = true;
                groupBox5.Visible = true;
                bool_syncBfAndFf = false;
            }

        }

        /// <summary>
        /// A change here only updates the layout and the flag. The copy of the back values onto the
        /// front sliders happens on the next call to GetCurrentParametersFromSliders.
        /// </summary>
        private void checkBox_syncBfAndFf_CheckedChanged(object sender, EventArgs e)
        {
            checkparams_SyncBfAndFf();
        }

        private void colorSlider3_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Shows or hides rows 2 to 12 of tableLayoutPanel_additOptions. Shown content rows
        /// auto-size and spacing rows get fixed heights of 25, 8 or 14, while hiding sets every one
        /// of these rows to an absolute height of 0.
        /// </summary>
        public void checkparams_show_additional_options()
        {
            if ( bool_show_additional_options == true)
            {
                label_ShowHideAdditionalOptions.Text = "      " + Instance.GS("dlg_exp_Hide") + "...<<";

                // Rows 3, 6 and 9 are also sized by update_interface, at 25 or 44. The heights set
                // here are what those rows hold after this call.
                tableLayoutPanel_additOptions.RowStyles[2].SizeType = SizeType.AutoSize;

                tableLayoutPanel_additOptions.RowStyles[3].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[3].Height = 25;
                
                tableLayoutPanel_additOptions.RowStyles[4].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[4].Height = 8;
                
                tableLayoutPanel_additOptions.RowStyles[5].SizeType = SizeType.AutoSize;

                tableLayoutPanel_additOptions.RowStyles[6].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[6].Height = 25;
                
                tableLayoutPanel_additOptions.RowStyles[7].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[7].Height = 8;

                tableLayoutPanel_additOptions.RowStyles[8].SizeType = SizeType.AutoSize;

                tableLayoutPanel_additOptions.RowStyles[9].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[9].Height = 25;
                
                tableLayoutPanel_additOptions.RowStyles[10].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[10].Height = 14;

                tableLayoutPanel_additOptions.RowStyles[11].SizeType = SizeType.AutoSize;
                tableLayoutPanel_additOptions.RowStyles[12].SizeType = SizeType.AutoSize;

            }
            else
            {
                // The label text acts as the toggle caption, switching between the show and hide
                // strings.
                label_ShowHideAdditionalOptions.Text = ">> " + Instance.GS("dlg_exp_Show") + "...";

                tableLayoutPanel_additOptions.RowStyles[2].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[2].Height = 0;

                tableLayoutPanel_additOptions.RowStyles[3].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[3].Height = 0;
                
                tableLayoutPanel_additOptions.RowStyles[4].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[4].Height = 0;
                
                tableLayoutPanel_additOptions.RowStyles[5].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[5].Height = 0;

                tableLayoutPanel_additOptions.RowStyles[6].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[6].Height = 0;
                
                tableLayoutPanel_additOptions.RowStyles[7].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[7].Height = 0;

                tableLayoutPanel_additOptions.RowStyles[8].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[8].Height = 0;

                tableLayoutPanel_additOptions.RowStyles[9].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[9].Height = 0;
                
                tableLayoutPanel_additOptions.RowStyles[10].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[10].Height = 0;

                tableLayoutPanel_additOptions.RowStyles[11].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[11].Height = 0;
                tableLayoutPanel_additOptions.RowStyles[12].SizeType = SizeType.Absolute;
                tableLayoutPanel_additOptions.RowStyles[12].Height = 0;
            }

            // Re-applies the sync layout so groupBox5 stays collapsed while syncing. Unlike
            // checkparams_SyncBfAndFf, the unsynced branch leaves both group titles unchanged.
            if (checkBox_syncBfAndFf.Checked == true)
            {
                groupBox3.Text = GS("ralmeria_gefocus1");

                groupBox5.AutoSize = false;
                groupBox5.Height = 0;
                groupBox5.Visible = false;
                bool_syncBfAndFf = true;

            }
            else
            {
                groupBox5.AutoSize = true;
                groupBox5.Visible = true;
                bool_syncBfAndFf = false;
            }
        }

        /// <summary>
        /// With ML.strShortName equal to JP this returns at once and leaves the panel as it is.
        /// </summary>
        public void checkparams_ShowAdvertisementFromEvlalin()
        {
            if (Instance.ML.strShortName.ToUpper() == "JP")
            {
                return;
            }

            // Row 11 of tableLayoutPanel1 and tableLayoutPanel6 are shown only during a save run,
            // and only while bool_ShowAdvertisementFromEvlalin is true. Every other case collapses
            // the row to height 0. DisableOrEnableElements calls this, so the panel is
            // re-evaluated at each start and end of a run.
            if ((boolMainMethodRunning_save == true))
            {
                if (bool_ShowAdvertisementFromEvlalin == true)
                {
                    tableLayoutPanel1.RowStyles[11].SizeType = SizeType.AutoSize;
                    tableLayoutPanel6.Visible = true;
                }
                else
                {
                    tableLayoutPanel1.RowStyles[11].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.RowStyles[11].Height = 0;
                    tableLayoutPanel6.Visible = false;
                }
            }
            else
            {
                tableLayoutPanel1.RowStyles[11].SizeType = SizeType.Absolute;
                tableLayoutPanel1.RowStyles[11].Height = 0;
                tableLayoutPanel6.Visible = false;
            }
        }

        /// <summary>
        /// Row 2 of tableLayoutPanel44 collapses to 0 when the original size is used and auto-sizes
        /// otherwise.
        /// </summary>
        public void UpdateResizeOptionsView()
        {
            if (bool_useOriginalSizeToSave == true)
            {
                tableLayoutPanel44.RowStyles[2].SizeType = SizeType.Absolute;
                tableLayoutPanel44.RowStyles[2].Height = 0;
            }
            else
            {
                tableLayoutPanel44.RowStyles[2].SizeType = SizeType.AutoSize;
            }
        }

        /// <summary>
        /// bool_useOriginalSizeToSave follows radioButton1 alone. radioButton2 is never read, and
        /// any state other than radioButton1 checked counts as resizing.
        /// </summary>
        public void checkparams_resize_options()
        {
            if (radioButton1.Checked == true)
            {
                bool_useOriginalSizeToSave = true;
            }
            else
            {
                bool_useOriginalSizeToSave = false;
            }

            UpdateResizeOptionsView();
        }


        /// <summary>
        /// A radio button's CheckedChanged also fires when it becomes unchecked because another
        /// button in its group is chosen, so this one handler covers both directions.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            checkparams_resize_options();
        }

        /// <summary>
        /// The front sliders are also changed by the sync copy. flag_notSyncingFrontSliders is
        /// false during that copy, so this handler skips the recompute then.
        /// </summary>
        private void colorSlider_strong_front_ValueChanged(object sender, EventArgs e)
        {
            if (flag_notSyncingFrontSliders == true)
            {
                GetCurrentParametersFromSliders();
                paintGraphic_CreateArrayWithIndexes();
                updateView_recollect();
            }
        }

        private void colorSlider_graph_front_ValueChanged(object sender, EventArgs e)
        {
            if (flag_notSyncingFrontSliders == true)
            {
                GetCurrentParametersFromSliders();
                paintGraphic_CreateArrayWithIndexes();
                updateView_recollect();
            }
        }

        private void label_ShowHideAdditionalOptions_Click(object sender, EventArgs e)
        {
            // The flag is flipped before the layout is re-applied, so one click both changes the
            // state and updates the rows and caption.
            bool_show_additional_options = !bool_show_additional_options;
            checkparams_show_additional_options();
        }

        /// <summary>
        /// Saturation does not read the sliders or rebuild the graph. It only reads the colour
        /// values and flags a redraw, using the same gate as updateView_recollect but without the
        /// refit.
        /// </summary>
        private void colorSlider_saturation_ValueChanged(object sender, EventArgs e)
        {
            if (flag_notRefreshingLabels != false)
            {
                GetValuesFromControlsAndRefreshLabels();
                parametersChanged_MustRedraw = true;
                intCounterOfTicksAfterChanges = 0;
            }
        }

        /// <summary>
        /// flag_notRefreshingLabels is cleared for the duration of this method, so value-changed
        /// handlers raised meanwhile skip their redraw request. The boost labels show a number
        /// only when the value is nonzero.
        /// </summary>
        public void GetValuesFromControlsAndRefreshLabels()
        {
            flag_notRefreshingLabels = false;

            contrast = colorSlider_contrast.Value;
            brightness = colorSlider_brightness.Value;
            saturation = colorSlider_saturation.Value;

            int_boostStrength = colorSlider_bokehBoostStrength.Value;
            int_boostRange = colorSlider_bokehBoostRange.Value;

            // Both labels are reset to their base text first, so a value returning to 0 drops the
            // number shown before. A strength of 5 shows the base text followed by 5, and a
            // strength of 0 shows the base text only.
            label_boostRange.Text = GS("label_boostDiapazon");
            label_boostStrength.Text = GS("label_boostStrength");
            if (int_boostStrength != 0)
            {
                label_boostStrength.Text = GS("label_boostStrength") + " " + int_boostStrength.ToString();
            }

            if (int_boostRange != 0)
            {
                label_boostRange.Text = GS("label_boostDiapazon") + " " + int_boostRange.ToString();
            }

            flag_notRefreshingLabels = true;
        }

        private void imageComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the index is stored here, and no redraw is requested.
            bokehSelectedType = imageComboBox2.SelectedIndex;
        }

        /// <summary>
        /// The menu item's Tag holds the number as text. A null Tag, text that does not parse, or a
        /// value outside numericUpDown2's Minimum to Maximum throws, and the empty catch leaves the
        /// value unchanged.
        /// </summary>
        private void toolStripMenuItem20_Click(object sender, EventArgs e)
        {
            try
            {                int intValue = int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
                numericUpDown2.Value = intValue;
            }
            catch
            { }
        }

        /// <summary>
        /// This uses the same Tag parsing as the other menu handler, but targets numericUpDown1,
        /// and the same failures leave it unchanged.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
                int intValue = int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
                numericUpDown1.Value = intValue;
            }
            catch
            { }
        }

        private void toolStripMenuItem1_Click_(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the options dialog modally. Only an OK result copies colorSlider2's value into
        /// intOutputJPEGQuality and persists it.
        /// </summary>
        public void RunOptions()
        {
            Options f = new Options();
            f.ShowDialog();
            if (DialogResult.OK == f.DialogResult)
            {
                intOutputJPEGQuality = f.colorSlider2.Value;
                SaveIniParams();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            f.Dispose();
        }

        private void tableLayoutPanel19_Paint(object sender, PaintEventArgs e)
        {
   
        }

        /// <summary>
        /// Saving is ignored while a preview run is active.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            if (boolMainMethodRunning_preview == false)
            {
                SaveImage();
            }
        }

        /// <summary>
        /// Does nothing if no worker thread was ever created. Otherwise it aborts the worker and
        /// waits for it to end before clearing both run flags.
        /// </summary>
        public void abort1()
        {
            if (thread_mainCreation != null)
            {
                thread_mainCreation.Abort();
                thread_mainCreation.Join();
                // The flags are cleared only after Join returns, so the timer sees both false
                // after the thread has ended and then calls Completed_MainMethod.
                boolMainMethodRunning_preview = false;
                boolMainMethodRunning_save = false;
            }
        }

        private void button_Abort_Click(object sender, EventArgs e)
        {
            abort1();
        }

        private void button_Abort1_Click(object sender, EventArgs e)
        {
        }
        private void toolStripMenuItem_Gallery_Click(object sender, EventArgs e)
        {
            ViewGallery();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void linkLabel2_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GoToEvlalinSiteLink();
        }

        private void pictureBox8_Click(object sender, EventArgs e)
        {
            ViewGallery_apmw();
        }

        private void pictureBox8_Click_apcm(object sender, EventArgs e)
        {
            ViewGallery_apcm();
        }

        private void pictureBox7_Click_apmw(object sender, EventArgs e)
        {
            ViewGallery_apmw();
        }
        
        /// <summary>
        /// The checkbox value is stored inverted. It is saved immediately and the panel is
        /// re-evaluated, so the choice applies without waiting for a run.
        /// </summary>
        private void checkBox_donotShowAdsAgain_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_donotShowAdsAgain.Checked == true)
            {
                bool_ShowAdvertisementFromEvlalin = false;
            }
            else
            {
                bool_ShowAdvertisementFromEvlalin = true;
            }
            
            SaveIniParams();
            checkparams_ShowAdvertisementFromEvlalin();
        }
        
        /// <summary>
        /// When the short name is JP, Purchase is called. Otherwise the product page opens through
        /// the default handler, with its host passed through GetSubStringForAffiliates, and launch
        /// failures are ignored.
        /// </summary>
        private void toolStripMenuItem_pageOfProduct_Click(object sender, EventArgs e)
        {
            if (Instance.ML.strShortName.ToUpper() == "JP")
            {
                try
                {

                    Instance.Purchase();
                }
                catch { }
            }
            else
            {
                try
                {
                    Process.Start(Instance.GetSubStringForAffiliates("http://www.product-site.example"));
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens specialpurchasestring followed by GetSpecialSubstring, and ignores any failure to
        /// launch.
        /// </summary>
        public void GOTDLinkToPurchaseWithDiscount()
        {
            try
            {
                Process.Start(Instance.specialpurchasestring + GetSpecialSubstring());
            }
            catch { }
        }

        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            RunOptions();
        }

        /// <summary>
        /// This checkBox1 handler applies the sync layout, while checkBox1_CheckedChanged_2 drives
        /// the bokeh mask. SaveIniParams stores checkBox1 under ShowBokehMask.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            checkparams_SyncBfAndFf();
        }

        /// <summary>
        /// Second handler for checkBox1, which updates the bokeh mask state.
        /// </summary>
        private void checkBox1_CheckedChanged_2(object sender, EventArgs e)
        {
            checkparams_ShowBokehMask();
        }

        /// <summary>
        /// bool_showBokehMask follows checkBox1, then the graph is rebuilt and the view refit.
        /// Unlike the slider path, this does not set parametersChanged_MustRedraw.
        /// </summary>
        public void checkparams_ShowBokehMask()
        {
            if (checkBox1.Checked == true)
            {
                bool_showBokehMask = true;
            }
            else
            {
                bool_showBokehMask = false;
            }

            GetCurrentParametersFromSliders();
            paintGraphic_CreateArrayWithIndexes();
            drawingBoard1.fittoscreen();
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void MainForm_DragEnter(object sender, DragEventArgs de)
        {
        }

        private void pictureBox9_Click(object sender, EventArgs e)
        {
            GOTDLinkToPurchaseWithDiscount();
        }

        private void pictureBox9_Click_1(object sender, EventArgs e)
        {
            GOTDLinkToPurchaseWithDiscount();
        }

        private void numericUpDown2_ValueChanged_1(object sender, EventArgs e)
        {
        }

        private void drawingBoard1_MouseEnter(object sender, EventArgs e)
        {
        }

        private void drawingBoard1_MouseLeave(object sender, EventArgs e)
        {
        }
        private void pictureBox9_Click_2(object sender, EventArgs e)
        {
            GOTDLinkToPurchaseWithDiscount();
        }

        private void pictureBox9_Click_3(object sender, EventArgs e)
        {
            GOTDLinkToPurchaseWithDiscount();
        }

        private void drawingBoard1_Load(object sender, EventArgs e)
        {
        }

        private void colorSlider_grad_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On message 0x001A the convertible slate metric is read: a nonzero value sets
        /// b_tablet_mode false, and zero sets it true. The base WndProc is always called
        /// afterwards, so normal message processing continues.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Other messages pass straight to the base handler.
            if (m.Msg == 0x001A)
            {  
                if (Convert.ToBoolean(GetSystemMetrics(DeviceMode.SM_CONVERTIBLESLATEMODE)) == true)
                {
                    b_tablet_mode = false;
                    update_interface();
                }
                else
                {
                    b_tablet_mode = true;
                    update_interface();
                }
            }
            base.WndProc(ref m);
        }
        
        /// <summary>
        /// Acts only when b_tablet_mode differs from b_tablet_mode_old. It records the new mode
        /// first, so repeated messages with the same mode change nothing.
        /// </summary>
        public void update_interface()
        {
            // Tablet mode sets slider thumbs to 25, row heights to 44, Tahoma 11, wider paddings
            // and a 436 column. The other mode uses 10, 25, Tahoma 8, narrower paddings and 336.
            if (b_tablet_mode_old != b_tablet_mode)
            {
                b_tablet_mode_old = b_tablet_mode;

                if (b_tablet_mode == true)
                {
                    int size = 25;
                    colorSlider_grad.ThumbSize = size;
                    colorSlider_zerolength.ThumbSize = size;
                    colorSlider_strong.ThumbSize = size;
                    colorSlider_graph.ThumbSize = size;
                    colorSlider_strong_front.ThumbSize = size;
                    colorSlider_graph_front.ThumbSize = size;
                    colorSlider_brightness.ThumbSize = size;
                    colorSlider_contrast.ThumbSize = size;
                    colorSlider_saturation.ThumbSize = size;

                    colorSlider_bokehBoostStrength.ThumbSize = size;
                    colorSlider_bokehBoostRange.ThumbSize = size;

                    // These rows of tableLayoutPanel_additOptions are also sized by
                    // checkparams_show_additional_options.
                    size = 44;
                    tableLayoutPanel39.RowStyles[1].Height = size;
                    tableLayoutPanel39.RowStyles[3].Height = size;
                    tableLayoutPanel32.RowStyles[1].Height = size;
                    tableLayoutPanel32.RowStyles[4].Height = size;
                    tableLayoutPanel40.RowStyles[1].Height = size;
                    tableLayoutPanel40.RowStyles[4].Height = size;
                    tableLayoutPanel_additOptions.RowStyles[3].Height = size;
                    tableLayoutPanel_additOptions.RowStyles[6].Height = size;
                    tableLayoutPanel_additOptions.RowStyles[9].Height = size;

                    // A new Font is created on each mode change and shared by all the controls
                    // below.
                    Font controlFont = new Font("Tahoma", 11);

                    radioButton1.Font = controlFont;
                    radioButton2.Font = controlFont;
                    checkBox1.Font = controlFont;
                    checkBox_syncBfAndFf.Font = controlFont;

                    button1.Padding = new Padding(17, 19, 15, 19);
                    Padding buttonPadding = new Padding(16, 19, 16, 19);
                    
                    button_applyPreview.Padding = buttonPadding;
                    button_Abort1.Padding = buttonPadding;
                    bSave.Padding = buttonPadding;
                    button_Abort.Padding = buttonPadding;

                    button1.Font = controlFont;
                    button_applyPreview.Font = controlFont;
                    button_Abort1.Font = controlFont;
                    bSave.Font = controlFont;
                    button_Abort.Font = controlFont;
                    
                    menuStripMain.Font = controlFont;
                    // Column 2 of tableLayoutPanel1 widens to fit the larger thumbs, fonts and
                    // paddings.
                    tableLayoutPanel1.ColumnStyles[2].Width = 436;
                }
                else
                {
                    int size = 10;
                    colorSlider_grad.ThumbSize = size;
                    colorSlider_zerolength.ThumbSize = size;
                    colorSlider_strong.ThumbSize = size;
                    colorSlider_graph.ThumbSize = size;
                    colorSlider_strong_front.ThumbSize = size;
                    colorSlider_graph_front.ThumbSize = size;
                    colorSlider_brightness.ThumbSize = size;
                    colorSlider_contrast.ThumbSize = size;
                    colorSlider_saturation.ThumbSize = size;

                    colorSlider_bokehBoostStrength.ThumbSize = size;
                    colorSlider_bokehBoostRange.ThumbSize = size;

                    size = 25;
                    tableLayoutPanel39.RowStyles[1].Height = size;
                    tableLayoutPanel39.RowStyles[3].Height = size;
                    tableLayoutPanel32.RowStyles[1].Height = size;
                    tableLayoutPanel32.RowStyles[4].Height = size;
                    tableLayoutPanel40.RowStyles[1].Height = size;
                    tableLayoutPanel40.RowStyles[4].Height = size;
                    tableLayoutPanel_additOptions.RowStyles[3].Height = size;
                    tableLayoutPanel_additOptions.RowStyles[6].Height = size;
                    tableLayoutPanel_additOptions.RowStyles[9].Height = size;

                    Font controlFont = new Font("Tahoma", 8);

                    radioButton1.Font = controlFont;
                    radioButton2.Font = controlFont;
                    checkBox1.Font = controlFont;
                    checkBox_syncBfAndFf.Font = controlFont;

                    button1.Padding = new Padding(7, 9, 5, 9);
                    Padding buttonPadding = new Padding(6, 9, 6, 9);
                    
                    button_applyPreview.Padding = buttonPadding;
                    button_Abort1.Padding = buttonPadding;
                    bSave.Padding = buttonPadding;
                    button_Abort.Padding = buttonPadding;

                    button1.Font = controlFont;
                    button_applyPreview.Font = controlFont;
                    button_Abort1.Font = controlFont;
                    bSave.Font = controlFont;
                    button_Abort.Font = controlFont;

                    menuStripMain.Font = controlFont;
                    tableLayoutPanel1.ColumnStyles[2].Width = 336;
                }
            }
        }

        /// <summary>
        /// Uses the same slate-metric test as WndProc and can be called directly to set the layout
        /// without waiting for a message.
        /// </summary>
        public void getmetrics()
        {
            {
                if (Convert.ToBoolean(GetSystemMetrics(DeviceMode.SM_CONVERTIBLESLATEMODE)) == true)
                {
                    b_tablet_mode = false;
                    update_interface();
                }
                else
                {
                    b_tablet_mode = true;
                    update_interface();
                }
            }
        }
        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }
        
        /// <summary>
        /// The isForRegNow check comes before the language check. A null or empty result from
        /// GetRegNewAffiliateURL falls back to the purchase page, with the host rewritten by
        /// GetSubStringForAffiliates.
        /// </summary>
        public string GetPurchaseURLString()
        {
            if (isForRegNow == true)
            {
                string reg = GetRegNewAffiliateURL();
                if ((reg == null) || (reg == ""))
                {
                    return GetSubStringForAffiliates("http://www.product-site.example/purchase.php" + GetSpecialSubstring());
                }
                return reg;
            }

            if (ML.strShortName.ToUpper() == "JP")
            {
                return ("http://www.reseller-site.example/modules/shareware/view_shareware.php?lid=20141226-002&gid=3");
            }

            // Without isForRegNow and outside JP, the plain purchase page is returned, with no
            // GetSpecialSubstring suffix and no host rewrite.
            return ("http://www.product-site.example/purchase.php");
        }

        /// <summary>
        /// Asks regGetBuyURL using strPublishername, strApplicationname and "0", and returns its
        /// result.
        /// </summary>
        public string GetRegNewAffiliateURL()
        {
            string buyUrl = regGetBuyURL(strPublishername, strApplicationname, "0");
            if (buyUrl == "")
            {
                buyUrl =  "";
            }
            return buyUrl;
        }

        /// <summary>
        /// With isForRegNow, replaces the www host prefix with the alternate prefix in the Replace
        /// call. Otherwise the string comes back unchanged.
        /// </summary>
        public string GetSubStringForAffiliates(string instring)
        {
            if (isForRegNow == true)
            {
                return instring.Replace("www.product-site.", "regnow.product-site.");
            }
            return instring;
        }

        /// <summary>
        /// Opens the gallery page with GetSpecialSubstring appended and the host passed through
        /// GetSubStringForAffiliates. Launch failures are ignored.
        /// </summary>
        public void ViewGallery()
        {
            try
            {
                Process.Start(GetSubStringForAffiliates("http://www.product-site.example/gallery.php" + GetSpecialSubstring()));
            }
            catch { }
        }

        /// <summary>
        /// Opens a second gallery page the same way, with the suffix appended, the host rewritten
        /// when needed and launch failures ignored.
        /// </summary>
        public void ViewGallery_apmw()
        {
            try
            {
                Process.Start(GetSubStringForAffiliates("http://www.vendor-site.example/PhotoMosaicWizard/" + GetSpecialSubstring()));
            }
            catch { }
        }
    }
}
