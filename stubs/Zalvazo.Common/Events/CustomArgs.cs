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

	public class ProfileRenamedArgs
	{
		public ProfileRenamedArgs(string oldPath, string newPath)
		{
			OldPath = oldPath;
			NewPath = newPath;
		}

		public string OldPath { get; private set; }
		public string NewPath { get; private set; }
	}

	public class DeleteProfileArgs
	{
		public DeleteProfileArgs(string path)
		{
			Path = path;
		}

		public string Path { get; private set; }
	}
}
