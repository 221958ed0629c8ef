/*
 * Manages the sensor lift-off height, a numeric value paired with a calibration Status, and
 * switches the sensor between calibrated and dynamic modes. Calibrated mode opens a modal dialog
 * on the UI thread while a background thread sends a calibration command and polls the device once
 * per second. A Calibrated status applies the result and closes the dialog. A failed or unknown
 * status shows an error and falls back to dynamic mode. Dynamic mode sends a calibration Reset
 * command, writes the settings back and persists them. The thread and the UI share the dialog, the
 * cancel event and the dispatcher.
 */
using System;
using System.Threading;
using System.Windows;
using RAT4.Models.Device.Commands;
using RAT4.Models.Device.Settings;
using Zalvazo.Branding.Mainstream;
using Zalvazo.Branding.Mainstream.Models.Device;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Branding.Mainstream.ViewModels;
using static Zalvazo.Devices.Sensors.PMW3310.LiftDetection;
using Zalvazo.WPF_ControlLib.MVVM;

namespace RAT4.ViewModels.Settings
{
    public class LiftHeightItemViewModel : SettingItemViewModelBase
    {
        ISettingsAccess m_access;
        /// <summary>
        /// Created and shown on the UI thread; the polling thread changes it only through
        /// m_dispatcher.
        /// </summary>
        Zalvazo.Branding.Mainstream.MessageBox m_calibrationDialog;
        double m_localValue;
        /// <summary>
        /// Status paired with m_localValue from the last device exchange.
        /// </summary>
        Status m_localStatus;

        public LiftHeightItemViewModel() : this(new HidSettingAccess())
        {
        }

        public LiftHeightItemViewModel(ISettingsAccess access)
        {
            m_access = access;

            Apply = new DelegateCommand(a => Command_Apply(), p => IsDifferentFromHardware);
            Reset = new DelegateCommand(a => Command_Reset(), p => IsDifferentFromHardware);
            // These commands have no CanExecute predicate, so pending edits never disable them.
            SetCalibrated = new DelegateCommand(a => Command_Calibrated());
            SetDynamic = new DelegateCommand(a => Command_Dynamic());


            Settings = new LiftHeightSetting();
            Settings.ValueChanged += Event_ValueChanged;
            Settings.FactoryDefault();
            Command = new DynamicLiftDetection();

            Name = "LiftOffHeight";
        }

        public bool IsDifferentFromHardware
        {
            // Example: snapshot 2.0 with status Calibrated and setting 2.5 with status Calibrated
            // gives true; 2.5 with a different status gives false, which keeps Apply and Reset
            // disabled.
            get { return (Math.Abs(Settings.Value - m_localValue) > 0.001) && (Settings.Status == m_localStatus); }
        }

        public LiftHeightSetting Settings { get; private set; }


        public DynamicLiftDetection Command { get; private set; }

        public DelegateCommand SetCalibrated { get; private set; }

        public DelegateCommand SetDynamic { get; private set; }

        public override bool DeviceAvailable
        {
            get { return m_access.HardwareAvailable; }
        }

        /// <summary>
        /// Auto-reset event set by the Cancel handler and consumed by the polling thread's
        /// one-second wait.
        /// </summary>
        AutoResetEvent m_cancelCalibration = new AutoResetEvent(false);
        /// <summary>
        /// Captured when the object is constructed, so a WPF Application must already be running.
        /// </summary>
        System.Windows.Threading.Dispatcher m_dispatcher = System.Windows.Application.Current.Dispatcher;

        public override void GetLatestValues()
        {
            OnPropertyChanged("DeviceAvailable");
            m_access.Read(Settings);
            m_localValue = Settings.Value;
            m_localStatus = Settings.Status;
            RaiseCanExecuteOnCommands();
        }

        public override void ResetToFactoryDefaults()
        {
            Settings.FactoryDefault();

            // The calibration Reset command goes out before the defaults are written, and the
            // readback makes the snapshot hold the device's own value and status.
            var setting = new LiftCalibrationCommandSetting(Commands.Reset);
            m_access.Write(setting);
            m_access.Write(Settings);
            m_access.Read(Settings);
            
            m_localValue = Settings.Value;
            m_localStatus = Settings.Status;
            RaiseCanExecuteOnCommands();
        }

        void Command_Dynamic()
        {
            m_access.Read(Settings);
            var setting = new LiftCalibrationCommandSetting(Commands.Reset);
            m_access.Write(setting);
            m_access.Read(Settings);
            // Dispatcher.Invoke is synchronous and runs inline when already on the UI thread, so
            // the refresh completes before the settings are written back.
            m_dispatcher.Invoke(new Action(() =>
                {
                    GetLatestValues();
                    RaiseCanExecuteOnCommands();
                }));            
            m_access.Write(Settings);
            m_access.SaveCurrentHardware();
            m_localValue = Settings.Value;
            m_localStatus = Settings.Status;
        }

        void Command_Calibrated()
        {
            // Display UI to user to given them updates as to the stage of the calibration process
            m_calibrationDialog = new Zalvazo.Branding.Mainstream.MessageBox();
            m_calibrationDialog.Title = "Calibrating sensor";
            m_calibrationDialog.Text = "The calibration process takes about 1 second.";
            // Cancel starts visible and OK hidden; the failure branches swap them so the user can
            // dismiss the dialog.
            m_calibrationDialog.CancelVisibility = Visibility.Visible;
            m_calibrationDialog.OkVisibility = Visibility.Collapsed;
            m_calibrationDialog.Visibility = Visibility.Collapsed;

            // Owned by the application's first window, so at least one window must be open.
            m_calibrationDialog.Owner = Application.Current.Windows[0];
            m_calibrationDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Event for use when user decides to stop polling the device
            m_calibrationDialog.CancelClick += Event_CalibrationDialog_Canceled;
            // Thread for determining result of ground calibration
            var calibrationThread = new Thread(Thread_DetectCalibration);
            // The thread starts before ShowDialog because ShowDialog blocks here until the dialog
            // closes.
            calibrationThread.Start();
            m_calibrationDialog.ShowDialog();
            m_calibrationDialog.CancelClick -= Event_CalibrationDialog_Canceled;
            // Refreshes from the device after the dialog closes, whether calibration succeeded,
            // failed or was cancelled.
            m_dispatcher.Invoke(new Action(() =>
            {
                GetLatestValues();
                RaiseCanExecuteOnCommands();
            }));
        }

        void Command_Apply()
        {
            m_access.Write(Settings);
            m_access.SaveCurrentHardware();
            m_localValue = Settings.Value;
            m_localStatus = Settings.Status;

            RaiseCanExecuteOnCommands();
        }

        void Command_Reset()
        {
            m_access.Read(Settings);
            m_localValue = Settings.Value;
            m_localStatus = Settings.Status;
            RaiseCanExecuteOnCommands();
        }

        void Event_CalibrationDialog_Canceled(object sender, RoutedEventArgs e)
        {
            // stop polling the device for its progress
            m_cancelCalibration.Set();
            // Cancelling stops the poll loop and also reverts the sensor to dynamic mode on the UI
            // thread.
            Command_Dynamic();
        }

        void Event_ValueChanged(object sender, EventArgs e)
        {
            // Reads on the polling thread may raise ValueChanged there, so the command refresh is
            // marshalled to the UI thread.
            m_dispatcher.Invoke(new Action(() =>
                {
                    RaiseCanExecuteOnCommands();
                }));
        }

        void Thread_DetectCalibration()
        {
            Thread.CurrentThread.Name = "Thread_DetectCalibration";
            // As a background thread it does not keep the process alive after the windows close.
            Thread.CurrentThread.IsBackground = true;
            // Kicks off a calibration check
            var setting = new LiftCalibrationCommandSetting(Commands.DetectCalibration);
            m_access.Write(setting);

            var complete = false;
            // Need to poll the device with a command asking it for its calibration status.
            while (complete == false)
            {
                // wait for 1s or for the calibration to be cancelled.
                if (m_cancelCalibration.WaitOne(1000))
                {
                    // the calibration thread was cancelled
                    break;
                }

                // A cancel during the wait returns from WaitOne at once and ends the loop without
                // this read.
                m_access.Read(Settings);

                switch (Settings.Status)
                {
                    case Status.Failed:
                        m_dispatcher.Invoke(new Action(() =>
                        {
                            m_calibrationDialog.Text = "Sensor calibration failed";
                            m_calibrationDialog.OkVisibility = Visibility.Visible;
                            m_calibrationDialog.CancelVisibility = Visibility.Collapsed;
                            // Runs Command_Dynamic on the UI thread. The dialog stays open with OK
                            // shown, so Command_Calibrated's final refresh follows its dismissal.
                            SetDynamic.Execute(null);
                        }));
                        complete = true;
                        break;

                    case Status.Calibrated: // device has completed the calibration process

                        m_dispatcher.Invoke(new Action(() =>
                            {
                                // Apply writes, persists and snapshots the calibrated value;
                                // closing the dialog releases ShowDialog in Command_Calibrated.
                                Command_Apply();
                                m_calibrationDialog.Close();
                            }));
                        complete = true;
                        break;

                    // The loop keeps waiting and polling, and leaves only on cancel or on a status
                    // other than this one.
                    case Status.AwaitingCalibration: // device is still processing
                        
                        break;

                    default: // unknown or new data type which out main application does not support
                        m_dispatcher.Invoke(new Action(() =>
                        {
                            // The message includes the Status value's name through string.Format.
                            m_calibrationDialog.Text = string.Format("Sensor calibration failed. {0}", Settings.Status);
                            m_calibrationDialog.OkVisibility = Visibility.Visible;
                            m_calibrationDialog.CancelVisibility = Visibility.Collapsed;
                            Command_Dynamic();
                        }));
                        complete = true;
                        break;
                }
            }
        }

    }
}
