using System.Windows;
using System.Windows.Interop;

namespace RAT4_Profiler
{
	public partial class App : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);
			var window = new Window1();
			window.Closed += (sender, args) => Shutdown();
			// Creates the window's handle without showing it, which runs OnSourceInitialized.
			new WindowInteropHelper(window).EnsureHandle();
		}
	}
}
