// Plain stand-ins for the vendor's profiler plug-ins (Zalvazo.Profiler.Plugins): they hold what they
// are given and do no profiling.
using System.Drawing;

namespace Zalvazo.Profiler.Plugins
{
	public abstract class ProfilerPlugin
	{
		public bool IsStarted { get; private set; }

		public virtual void Start()
		{
			IsStarted = true;
		}

		public virtual void Stop()
		{
			IsStarted = false;
		}
	}

	public class ProfileLinker : ProfilerPlugin
	{
		public ProfileLinker(string programLinksFilename)
		{
			ProgramLinksFilename = programLinksFilename;
		}

		public string ProgramLinksFilename { get; private set; }
	}

	public class DeviceProfiler : ProfilerPlugin
	{
		public DeviceProfiler(string deviceName, Bitmap unprofiledImage, Bitmap profiledImage, string editorFilename, string profileDirectory)
		{
			DeviceName = deviceName;
			UnprofiledImage = unprofiledImage;
			ProfiledImage = profiledImage;
			EditorFilename = editorFilename;
			ProfileDirectory = profileDirectory;
		}

		public string DeviceName { get; private set; }
		public Bitmap UnprofiledImage { get; private set; }
		public Bitmap ProfiledImage { get; private set; }
		public string EditorFilename { get; private set; }
		public string ProfileDirectory { get; private set; }
	}
}
