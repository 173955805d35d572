// Stand-in for the SyreTo API server: starts the in-memory replacement (see ApiServer).
using System.Threading.Tasks;

namespace SyreToApi
{
	public static class Program
	{
		/// <summary>
		/// `dotnet run --project stubs/SyreToApi -- --urls http://127.0.0.1:5080`
		/// </summary>
		public static async Task Main(string[] args)
		{
			var app = ApiServer.Build(args);
			await app.RunAsync();
		}
	}
}
