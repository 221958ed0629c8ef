// Plain stand-in for the vendor's background profiler host (Zalvazo.Profiler): it only keeps its
// plug-ins and starts and stops them; it watches no programs.
using System;
using System.Collections.Generic;
using Zalvazo.Profiler.Plugins;

namespace Zalvazo.Profiler
{
	public class TorontoProfilerControl
	{
		private readonly List<ProfilerPlugin> m_plugins = new List<ProfilerPlugin>();

		public void AddSupportedAlias(Guid alias)
		{
		}

		public void AddPlugin(ProfilerPlugin plugin)
		{
			m_plugins.Add(plugin);
		}

		public void Start()
		{
			m_plugins.ForEach(plugin => plugin.Start());
		}

		public void Close()
		{
			m_plugins.ForEach(plugin => plugin.Stop());
		}
	}
}
