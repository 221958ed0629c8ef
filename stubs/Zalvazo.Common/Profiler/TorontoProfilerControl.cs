// Plain stand-in for the vendor's background profiler host (Zalvazo.Profiler): it only keeps its
// aliases and plug-ins and starts and stops the plug-ins; it watches no programs.
using System;
using System.Collections.Generic;
using Zalvazo.Profiler.Plugins;

namespace Zalvazo.Profiler
{
	public class TorontoProfilerControl
	{
		private readonly List<Guid> m_aliases = new List<Guid>();
		private readonly List<ProfilerPlugin> m_plugins = new List<ProfilerPlugin>();

		public void AddSupportedAlias(Guid alias)
		{
			m_aliases.Add(alias);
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
