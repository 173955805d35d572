// Stand-in for Java.IO.FileNotFoundException of Mono.Android: a file that could not be opened.
namespace Java.IO
{
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message)
		{
		}
	}
}
