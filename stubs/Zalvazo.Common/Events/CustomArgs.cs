// Stand-in for the vendor framework's event argument types (Zalvazo.CustomArgs).
namespace Zalvazo.CustomArgs
{
	public delegate void Handler<T>(T argument);

	public class NoArgs
	{
	}

	public class NewProfileDataArgs
	{
		public NewProfileDataArgs(string path)
		{
			Path = path;
		}

		/// <summary>The profile file whose data was loaded.</summary>
		public string Path { get; private set; }
	}

	/// <summary>Raised by the host when it renames a profile; the plug-ins take no data from it.</summary>
	public class ProfileRenamedArgs
	{
	}

	/// <summary>Raised by the host when it deletes a profile; the plug-ins take no data from it.</summary>
	public class DeleteProfileArgs
	{
	}
}
