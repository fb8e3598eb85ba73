// Stand-in servers for local runs and tests: the betting platform (BettingPlatform.cs) and the plan
// web service (PlanService.cs), each on its own 127.0.0.1 port, state in memory.
using System;
using System.Net;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		string platform = args.Length > 0 ? args[0] : "http://127.0.0.1:8081/";
		string plans = args.Length > 1 ? args[1] : "http://127.0.0.1:8082/";
		Serve(platform, BettingPlatform.Handle);
		Serve(plans, PlanService.Handle);
		Console.WriteLine("betting platform on " + platform + ", plan service on " + plans);
		Thread.Sleep(Timeout.Infinite);
	}

	private static void Serve(string prefix, Action<HttpListenerContext> handle)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ =>
				{
					try { lock (handle) handle(context); }
					catch (Exception e) { Console.Error.WriteLine(e.Message); context.Response.StatusCode = 500; }
					finally { context.Response.Close(); }
				});
			}
		}) { IsBackground = true }.Start();
	}
}
