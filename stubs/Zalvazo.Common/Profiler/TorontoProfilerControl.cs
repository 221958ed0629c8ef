// Plain stand-in for the vendor's background profiler host (Zalvazo.Profiler): it takes its alias and
// plug-ins, and starting and closing it does nothing; it watches no programs.
using System;
using Zalvazo.Profiler.Plugins;

namespace Zalvazo.Profiler
{
	public class TorontoProfilerControl
	{
		public void AddSupportedAlias(Guid alias)
		{
		}

		public void AddPlugin(ProfilerPlugin plugin)
		{
		}

		public void Start()
		{
		}

		public void Close()
		{
		}
	}
}
