/*
 * Hosts a hidden window that, if no other process holds a named mutex, starts a profiler control
 * with an alias, a profile-link plugin and a RAT4 device plugin, and closes that control on exit.
 */
using System;
using System.Windows;
using Zalvazo;
using Zalvazo.Profiler;
using Zalvazo.Profiler.Plugins;

namespace RAT4_Profiler
{
	public partial class Window1 : Window
	{
		private static readonly string ControllerProfileDirectory = String.Format("{0}\\RAT4", Folders.GalraZoRoot);
		private static readonly string ProfileLinksFilename       = String.Format("{0}\\ProgramLinks.xml", ControllerProfileDirectory);

		private static readonly string StFilename = String.Format("{0}\\RAT4\\FLUX.exe", Folders.GalraZoProgramsRoot);

		/// <summary>
		/// Owned from construction by the first process; a later process cannot own it while the
		/// first still holds it.
		/// </summary>
		private System.Threading.Mutex m_singleInstanceMutex = new System.Threading.Mutex (true, "{BD5C8184-2BDD-48A2-B94F-734B4DD617CF}");

		private TorontoProfilerControl m_profilerControl;

		public Window1()
		{
			InitializeComponent();
			Visibility = Visibility.Collapsed;
		}

		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

			// A zero timeout makes this a non-blocking check: false means another process owns the
			// mutex, so this instance closes.
			if (!m_singleInstanceMutex.WaitOne (TimeSpan.Zero, true))
			{
				Close();
			}
			else
			{
				m_profilerControl = new TorontoProfilerControl();
				m_profilerControl.AddSupportedAlias(new Guid("D68EB3A0-4283-4B94-BF76-6A265F8C7B77"));
				m_profilerControl.AddPlugin(new ProfileLinker(ProfileLinksFilename));
				m_profilerControl.AddPlugin(new DeviceProfiler("RAT4", Properties.Resources.Unprofiled, Properties.Resources.Profiled, StFilename, ControllerProfileDirectory));
				m_profilerControl.Start();
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			// Stays null when the mutex check closed the window before the control was made.
			if (m_profilerControl != null)
			{
				m_profilerControl.Close();
			}
		}
	}
}
