using System;
using Xunit;
using Zalvazo.Branding.Mainstream.Services.Hardware;
using Zalvazo.Branding.Mainstream.Services.Settings;
using Zalvazo.Devices;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>The stand-in RAT4 attached, wired as the Controller wires it: hardware service, then settings access.</summary>
	public sealed class AttachedMouse : IDisposable
	{
		/// <summary>
		/// AttachedDevices is static and shared by every test in this assembly, which is why
		/// parallel test runs are turned off for the assembly.
		/// </summary>
		public AttachedMouse()
		{
			Device = new DpiDevice(0x0738, 0x1731, "rat4-link", "1.2.0.0", 0x0102);
			// The device is attached before the service is initialized, the order the class
			// summary names.
			AttachedDevices.Attach(Device);
			Service = new HidDpiHardwareService();
			Service.Initialize();
			Access = new HidSettingAccess(Service);
		}

		public DpiDevice Device { get; }
		public HidDpiHardwareService Service { get; }
		public HidSettingAccess Access { get; }

		public void Dispose()
		{
			AttachedDevices.Detach(Device);
			Service.Uninitialize();
		}
	}
}
