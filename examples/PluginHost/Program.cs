// Example host: does the host profile editor's part for one device plug-in and no more.
//   PluginHost RAT4   loads RAT4.Controller from assembly RAT4, and PluginHost RAT6 RAT6.Controller.
//   An optional second argument is the profile file to open (default <plug-in>.xml in the current folder).
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using Zalvazo.CustomArgs;
using Zalvazo.DeviceSeeds;
using Zalvazo.Devices;
using Zalvazo.Interfaces;

namespace PluginHost
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length < 1 || args.Length > 2)
			{
				Console.Error.WriteLine("Usage: PluginHost <plug-in> [<profile file>], for example: PluginHost RAT6 RAT6.xml");
				return 2;
			}
			var name = args[0];
			var profilePath = Path.GetFullPath(args.Length == 2 ? args[1] : name + ".xml");
			ProfileDoc.Instance.Profile = new ProfileDoc.Profile(profilePath);

			// The plug-in's views capture Application.Current, so the application comes first.
			var app = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };

			// A plug-in is the assembly of its name, and its entry class is <name>.Controller.
			var type = Assembly.Load(name).GetType(name + ".Controller", true);
			var plugin = (IProfileDevice)Activator.CreateInstance(type);
			var seeded = plugin as IControllerDllContainsSeed;
			if (seeded != null)
			{
				seeded.InstallSeed();
			}

			// The stand-in mouse of the plug-in.
			if (name == "RAT4")
			{
				AttachedDevices.Attach(new DpiDevice(0x0738, 0x1731, "RAT4", "1.0.0.0", 0x0100));
			}
			else if (name == "RAT6")
			{
				AttachedDevices.Attach(new ProfileDevice(0x0738, 0x1732, 1));
			}

			// The shell raises ViewInitialized when it is loaded and ViewUninitialized when it is unloaded.
			var window = new Window { Title = name, Width = 800, Height = 600 };
			var view = (FrameworkElement)plugin.ApplicationView(null);
			window.Content = view;
			// Once the view is loaded, after ViewInitialized, the plug-in has registered for the profile
			// events: the host opens the profile as it does when the user opens one.
			view.Loaded += (sender, e) => Zalvazo.ProfileEvents.EventsInstance.Events.NewProfileData.Raise(new NewProfileDataArgs(profilePath));
			// Taking the view out of the window unloads it. Unloaded is raised from the dispatcher queue,
			// so the shutdown is queued behind it.
			window.Closing += (sender, e) => window.Content = null;
			window.Closed += (sender, e) => app.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(app.Shutdown));
			return app.Run(window);
		}
	}
}
