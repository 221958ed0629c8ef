// Plain stand-ins for the vendor's profiler plug-ins (Zalvazo.Profiler.Plugins): they take what they
// are given and do no profiling.
using System.Drawing;

namespace Zalvazo.Profiler.Plugins
{
	public abstract class ProfilerPlugin
	{
	}

	public class ProfileLinker : ProfilerPlugin
	{
		public ProfileLinker(string programLinksFilename)
		{
		}
	}

	public class DeviceProfiler : ProfilerPlugin
	{
		public DeviceProfiler(string deviceName, Bitmap unprofiledImage, Bitmap profiledImage, string editorFilename, string profileDirectory)
		{
		}
	}
}
