/*
 * Publishes mark-dialog requests, handles the return to mark 0, records the screen as numbered PNG
 * frames, and forwards left-button presses to a shared handler. Both mark-dialog methods publish
 * the same ShowMarkDialog event but with different input: the full position and heading, or the
 * marks alone. Screen recording runs on a 100 ms DispatcherTimer that `StartScreenRecording` sets
 * up. Each tick saves one primary-screen frame until the frame counter passes 600, and then
 * `StopScreenRecording` halts the timer and calls `PackageFrames`. Each LeftButtonN method
 * resolves slot N of the active display at press time and passes that button to
 * `LeftButtonAction`.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Unity;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Events;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        #region Function

        private void SetMarkDialog()
        {
            // The dialog input bundles the current marks, the position read from the tracking
            // latitude and longitude `.Value`, and the recent heading average computed with the
            // configured tracking input.
            var versendData = new MarkDialogInputData(
                MainControlService.CurrentStatus.Marks,
                new LocationPoint(MainControlService.CurrentStatus.TrackingData.Latitude.Value, MainControlService.CurrentStatus.TrackingData.Longitude.Value),
                MainControlService.CurrentStatus.TrackingData.RecentHeadingAverage(ConfigManagerService.TrackingInput).UserValue
            );

            EventAggregator.GetEvent<ShowMarkDialog>().Publish(versendData);


        }

        private void ReturnMarkDialog()
        {
            if (MainControlService.CurrentStatus.Marks.Count > 0)
            {
                // Only the marks are sent here, with no position or heading, and the dialog is not
                // published at all when no marks exist.
                var versendData = new MarkDialogInputData(MainControlService.CurrentStatus.Marks);

                EventAggregator.GetEvent<ShowMarkDialog>().Publish(versendData);
            }
        }

        private void ReturnMark0()
        {
            // Success stops the job as JobStoped. On failure, a user-paused job gets a "mark not
            // exist" message and stays paused, while any other status is set back to Started.
            if (MainControlService.ReturnMark0())
                MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.JobStoped;
            else
            {
                if (MainControlService.CurrentStatus.MainJobStatus == E_MainJobStatus.PausedByUser)
                {
                    // The message text is formatted with mark number 0.
                    ShowMessageDialog(E_MessageDialogType.MarkNotExist,
                        new MessageDialogInputData(string.Format(StringTextClass.MarkNotExistMsg, 0), E_MessageDialogButtons.Default, "", false, false, E_MessageDialogType.Message));
                }
                else
                    MainControlService.CurrentStatus.MainJobStatus = E_MainJobStatus.Started;
            }
        }
        /// <summary>
        /// Leaves `path` as an empty, existing directory. The existence check is needed because
        /// `DirectoryInfo.Delete` throws on a missing directory, and `Delete(true)` removes the
        /// contents recursively.
        /// </summary>
        private void RefreshDirectory(string path)
        {
            if (System.IO.Directory.Exists(path))
            {
                DirectoryInfo info = new DirectoryInfo(path);
                info.Delete(true);
            }

            System.IO.Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Screen capture
        /// </summary>
        private void StartScreenRecording()
        {
            // While `_processingScreenRecord` is set, this returns without creating, resetting or
            // starting the timer.
            if (_processingScreenRecord)
                return;

            // The timer is created once and reused, so the Tick handler is attached only once no
            // matter how many recordings are started.
            if (_screenRecordTimer == null)
            {
                _screenRecordTimer = new System.Windows.Threading.DispatcherTimer();
                // A 100 ms interval aims at about 10 frames per second. Ticks run on the
                // dispatcher thread, so slow captures stretch the real duration.
                _screenRecordTimer.Interval = TimeSpan.FromMilliseconds(100);
                _screenRecordTimer.Tick += ScreenRecordTimer_Tick;
            }

            // A fresh recording wipes the raw frame folder and restarts numbering at 1. A call
            // while already recording keeps the existing frames and counter.
            if (!_screenRecordTimer.IsEnabled)
            {
                RefreshDirectory(_screenRecordRawPath);
                _screenFrameNumber = 1;
            }

            _screenRecordTimer.Start();
        }
        private void StopScreenRecording()
        {
            // Stopping only when the timer is running means a second call does not run
            // `PackageFrames` again.
            if (_screenRecordTimer != null && _screenRecordTimer.IsEnabled)
            {
                _screenRecordTimer.Stop();
                PackageFrames();
            }
        }

        private void ScreenRecordTimer_Tick(object sender, EventArgs e)
        {
            // Frames 1 through 600 are captured. After frame 600 is saved the counter reads 601,
            // so the next tick stops and packages.
            if (_screenFrameNumber <= 600)          // capture in the total 60 seconds
                CaptureScreenFrame();
            else
                StopScreenRecording();
        }

        public void CaptureScreenFrame()
        {
            // The directory is recreated here because this public method can run without
            // `StartScreenRecording` having prepared the folder.
            if (!Directory.Exists(_screenRecordRawPath))
                Directory.CreateDirectory(_screenRecordRawPath);

            // The capture copies from screen origin (0,0) at primary-screen size, so only the
            // primary monitor is recorded.
            var bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // The graphics object is disposed before saving, and the bitmap is disposed right
            // after its PNG is written, so one full-screen bitmap is alive at a time.
            using (var bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height))
            {
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(System.Drawing.Point.Empty, System.Drawing.Point.Empty, bounds.Size);
                }

                // D5 zero-pads the counter, so frame 7 becomes frame00007.png and names sort in
                // capture order.
                var filePath = string.Format("{0}\\frame{1:D5}.png", _screenRecordRawPath, _screenFrameNumber);
                bitmap.Save(filePath, System.Drawing.Imaging.ImageFormat.Png);
            }

            // The counter is raised after the save, so it always names the next frame and drives
            // the 600-frame limit in the tick handler.
            _screenFrameNumber++;
        }

        #endregion


        #region left action

        /// <summary>
        /// The active display is looked up on every press, so switching displays changes what each
        /// button does. The list must hold an entry at the index used.
        /// </summary>
        private void LeftButton0Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[0]);
        }
        private void LeftButton1Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[1]);
        }
        private void LeftButton2Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[2]);
        }
        private void LeftButton3Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[3]);
        }
        private void LeftButton4Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[4]);
        }
        private void LeftButton5Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[5]);
        }
        private void LeftButton6Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[6]);
        }
        private void LeftButton7Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[7]);
        }
        private void LeftButton8Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[8]);
        }
        private void LeftButton9Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[9]);
        }
        private void LeftButton10Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[10]);
        }
        private void LeftButton11Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[11]);
        }
        private void LeftButton12Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[12]);
        }
        private void LeftButton13Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[13]);
        }
        private void LeftButton14Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[14]);
        }
        private void LeftButton15Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[15]);
        }
        private void LeftButton16Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[16]);
        }
        private void LeftButton17Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[17]);
        }
        private void LeftButton18Method()
        {
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[18]);
        }
        private void LeftButton19Method()
        {
            // Index 19 is the highest slot dispatched, giving twenty left buttons, 0 through 19.
            LeftButtonAction(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[19]);
        }

        #endregion

    }

}
