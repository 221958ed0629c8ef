// Stand-in for the vendor's control-role schema enums (BraveRia.Schema.SD).
namespace BraveRia.Schema.SD
{
	public static class PersistRole
	{
		public enum EnumRoleType
		{
			NotSet,
			SystemEvent,
		}
	}

	public static class Directional
	{
		public enum AxisDirection
		{
			Positive,
			Negative,
		}
	}
}
