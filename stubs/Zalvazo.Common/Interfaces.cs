// Stand-in for the vendor framework's plug-in interfaces (Zalvazo.Interfaces, Zalvazo.DeviceSeeds):
// what a host profile editor asks of a device plug-in.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zalvazo.Interfaces
{
	public interface IProfileView
	{
	}

	public interface IApplicationView
	{
	}

	public interface IProfileDevice
	{
		ReadOnlyCollection<IProfileView> Views();
		ReadOnlyCollection<IProfileView> Views(string skinId);
		IApplicationView ApplicationView(string skinId);
	}
}

namespace Zalvazo.DeviceSeeds
{
	public interface IControllerDllContainsSeed
	{
		void InstallSeed();
	}

	/// <summary>Plain stand-in for the host's store of device seeds: it keeps the seeds it is given.</summary>
	public class Seeds
	{
		private static readonly Seeds s_instance = new Seeds();
		private readonly List<byte[]> m_seeds = new List<byte[]>();

		public static Seeds Instance
		{
			get { return s_instance; }
		}

		public IList<byte[]> InstalledSeeds
		{
			get { return m_seeds.AsReadOnly(); }
		}

		public void AddSeed(byte[] seed)
		{
			m_seeds.Add(seed);
		}
	}
}
