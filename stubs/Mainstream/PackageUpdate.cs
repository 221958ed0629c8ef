// Stand-in for the host's update check (Zalvazo.Branding.Mainstream.PackageUpdate), a working
// replacement: it reads the update list at the address it is given; each line names a package and its
// newest version:
//   <vendor id, hex> <product id, hex> <Software|Driver> <version>
// A list that cannot be read reports no update. The address in the code is a placeholder that never
// resolves, so there the check reports no update.
using System;
using System.Globalization;
using System.Net;
using System.Windows.Controls;

namespace Zalvazo.Branding.Mainstream
{
	public class UpdateInformationEventArgs : EventArgs
	{
		public UpdateInformationEventArgs(PackageUpdate.PackageType packageType, bool updateAvailable)
		{
			PackageType = packageType;
			UpdateAvaiable = updateAvailable;
		}

		public PackageUpdate.PackageType PackageType { get; private set; }

		public bool UpdateAvaiable { get; private set; }
	}

	public class PackageUpdate : UserControl
	{
		public enum PackageType
		{
			Software,
			Driver,
		}

		private readonly TextBlock m_text = new TextBlock();

		public PackageUpdate()
		{
			Content = m_text;
		}

		public event EventHandler<UpdateInformationEventArgs> UpdateInformation;

		public void Initialize()
		{
		}

		public void Uninitialize()
		{
		}

		public void ApplyLocalizationStrings()
		{
		}

		/// <summary>Reads the list without blocking; the answer arrives through UpdateInformation.</summary>
		public void CheckForUpdatedPackage(string url, uint vendorId, uint productId, Version version, PackageType type)
		{
			var client = new WebClient();
			client.DownloadStringCompleted += (sender, e) =>
			{
				var newest = e.Error == null && !e.Cancelled ? FindNewestVersion(e.Result, vendorId, productId, type) : null;
				var available = newest != null && newest > version;
				if (available)
				{
					m_text.Text = string.Format("{0} {1}: {2}", Pr0fileEditorForms.Localize.Update, type, newest);
				}
				UpdateInformation?.Invoke(this, new UpdateInformationEventArgs(type, available));
				client.Dispose();
			};
			client.DownloadStringAsync(new Uri(url));
		}

		public static Version FindNewestVersion(string list, uint vendorId, uint productId, PackageType type)
		{
			Version newest = null;
			foreach (var line in list.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				var fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				uint vid, pid;
				PackageType lineType;
				Version lineVersion;
				if (fields.Length == 4
					&& uint.TryParse(fields[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out vid) && vid == vendorId
					&& uint.TryParse(fields[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out pid) && pid == productId
					&& Enum.TryParse(fields[2], out lineType) && lineType == type
					&& Version.TryParse(fields[3], out lineVersion) && (newest == null || lineVersion > newest))
				{
					newest = lineVersion;
				}
			}
			return newest;
		}
	}
}
