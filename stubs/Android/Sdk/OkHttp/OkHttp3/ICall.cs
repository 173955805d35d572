// Stand-in for Square.OkHttp3.ICall and ICallback (OkHttp): a request ready to run once, now
// (Execute) or on a worker thread (Enqueue), and cancellable.
using Android.Runtime;

namespace Square.OkHttp3
{
	public interface ICall : IJavaObject
	{
		bool IsCanceled { get; }

		Response Execute();

		void Enqueue(ICallback responseCallback);

		void Cancel();
	}

	public interface ICallback : IJavaObject
	{
		void OnFailure(ICall call, Java.IO.IOException e);

		void OnResponse(ICall call, Response response);
	}
}
