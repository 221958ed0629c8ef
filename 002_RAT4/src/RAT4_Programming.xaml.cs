/*
 * Supplies the device-specific Apply and Reset buttons for the programming page and forwards their
 * clicks to the parent Programming control. Apply is enabled only while a DPI device is set.
 */
using System.Windows;
using System.Windows.Controls;
using Pr0fileEditorForms;
using Zalvazo;
using Zalvazo.Branding.Mainstream;
using Zalvazo.Devices;
using Zalvazo.ProfileControl;

namespace RAT4
{
	/// <summary>
	/// Interaction logic for RAT4_Programming.xaml
	/// </summary>
	public partial class RAT4_Programming : UserControl
	{
		public RAT4_Programming()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Write-only. Each assignment re-evaluates the Apply button, so setting a null device
		/// disables it.
		/// </summary>
		public DpiDevice Device
		{
			set
			{
				m_device = value;
				UpdateApplyStatus();
			}
		}

		/// <summary>
		/// The getter is private: only the click handlers read it, and they do nothing while it is
		/// null.
		/// </summary>
		public Programming ProgrammingParent
		{
			private get;
			set;
		}

		public void Initialize()
		{
			ApplyLocalizationStrings();

			UpdateApplyStatus();
		}

		public void Uninitialize()
		{

		}

		public void ApplyLocalizationStrings()
		{
			w_apply.Content = Localize.Apply.ToUpper();
			w_reset.Content = Localize.Reset.ToUpper();
		}

		#region Private Methods

		private void UpdateApplyStatus()
		{
			if (m_device == null)
			{
				w_apply.IsEnabled = false;
			}
			else
			{
				w_apply.IsEnabled = true;
			}
		}

		#endregion

		#region Events

		private void Event_Apply_Click(object sender, RoutedEventArgs e)
		{
			if (ProgrammingParent == null)
			{
				return;
			}

			ProgrammingParent.Apply();
		}

		private void Event_Reset_Click(object sender, RoutedEventArgs e)
		{
			if (ProgrammingParent == null)
			{
				return;
			}

			ProgrammingParent.Reset();
		}

		#endregion

		#region Private Fields

		private DpiDevice m_device = null;

		#endregion
	}
}
