// Plain stand-in for the vendor's programmable-control marker (Zalvazo.ProfileControl.CommandSection):
// one control of the device picture, with the band, role and axis that tie it to the device.
using System.Windows.Controls;
using BraveRia.Schema.SD;

namespace Zalvazo.ProfileControl
{
	public class CommandSection : ContentControl
	{
		public uint Band { get; set; }
		public PersistRole.EnumRoleType Role { get; set; }
		public Directional.AxisDirection DirectionalAxis { get; set; }
	}
}
