// Plain stand-in for the host profile editor's open profile document (ProfileDoc): the host sets
// the profile it has open; the plug-in reads its file path.
namespace ProfileDoc
{
	public static class Instance
	{
		public static Profile Profile { get; set; }
	}

	public class Profile
	{
		public Profile(string path)
		{
			Doc = new Document { Title = new Title { Path = path } };
		}

		public Document Doc { get; private set; }
	}

	public class Document
	{
		public Title Title { get; set; }
	}

	public class Title
	{
		public string Path { get; set; }
	}
}
