// Stand-in for the vendor's gallery web server, run as `GalleryServer.exe --port N --data DIR`. It
// listens on 127.0.0.1 only and answers the client's API calls (POST /api/{call}, JSON answers),
// the RSS feeds, the files of the shares, the updater's files (GET /update/{name} from DIR/update/),
// and, for the licence vendor's key service, POST /esellerate/validate (always refused).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GalleryServer
{
	public static class Program
	{
		public static int Main (string[] args)
		{
			int port = 8642;
			string data = Path.Combine(Environment.CurrentDirectory, "gallery-data");
			for (int i = 0; i + 1 < args.Length; i++) {
				if (args[i] == "--port")
					port = int.Parse(args[++i]);
				else if (args[i] == "--data")
					data = args[++i];
			}

			GalleryState state = GalleryState.Load(Path.GetFullPath(data));
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
			try {
				listener.Start();
			} catch (HttpListenerException ex) {
				Console.Error.WriteLine("GalleryServer: cannot listen on 127.0.0.1:{0}: {1}", port, ex.Message);
				return 1;
			}
			Console.WriteLine("GalleryServer listening on http://127.0.0.1:{0}/ with data in {1}", port, state.DataDir);

			Router router = new Router(state);
			while (listener.IsListening) {
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(delegate { router.Handle(context); });
			}
			return 0;
		}
	}

	/// <summary>Sends each request to the API, the feeds and files, the update folder or the licence stand-in.</summary>
	public class Router
	{
		readonly GalleryState mState;
		readonly GalleryApi mApi;
		readonly GalleryFeeds mFeeds;

		public Router (GalleryState state)
		{
			mState = state;
			mApi = new GalleryApi(state);
			mFeeds = new GalleryFeeds(state);
		}

		public void Handle (HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			try {
				string[] segments = Segments(request.Url.AbsolutePath);
				string baseUrl = "http://" + request.Url.Authority;
				if (segments.Length == 2 && segments[0] == "api") {
					string answer;
					lock (mState)
						answer = mApi.Call(segments[1], request, baseUrl);
					Send(response, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(answer));
				} else if (segments.Length == 2 && segments[0] == "update") {
					SendUpdateFile(response, segments[1]);
				} else if (segments.Length == 2 && segments[0] == "esellerate" && segments[1] == "validate") {
					Send(response, 200, "text/plain", Encoding.UTF8.GetBytes(LicenseService.Validate(ReadParameters(request))));
				} else if (!mFeeds.Handle(segments, baseUrl, response)) {
					Send(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
				}
			} catch (ObjectDisposedException) {
				// The listener already answered (411 to a POST without a length) and closed the response.
			} catch (Exception ex) {
				Console.Error.WriteLine(ex);
				try {
					Send(response, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
				} catch (Exception) {
				}
			} finally {
				try {
					response.Close();
				} catch (Exception) {
				}
			}
		}

		/// <summary>The path's segments, unescaped ("+" as in a form is a space).</summary>
		public static string[] Segments (string path)
		{
			List<string> segments = new List<string>();
			foreach (string segment in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
				segments.Add(Uri.UnescapeDataString(segment.Replace('+', ' ')));
			return segments.ToArray();
		}

		void SendUpdateFile (HttpListenerResponse response, string name)
		{
			string path = Path.Combine(Path.Combine(mState.DataDir, "update"), name);
			if (name.Contains("..") || name.IndexOfAny(new char[] { '/', '\\' }) >= 0 || !File.Exists(path)) {
				Send(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
				return;
			}
			SendFile(response, path, "application/octet-stream");
		}

		public static void Send (HttpListenerResponse response, int status, string contentType, byte[] body)
		{
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
		}

		public static void SendFile (HttpListenerResponse response, string path, string contentType)
		{
			response.StatusCode = 200;
			response.ContentType = contentType;
			using (FileStream file = File.OpenRead(path)) {
				response.ContentLength64 = file.Length;
				file.CopyTo(response.OutputStream);
			}
		}

		/// <summary>The query's and the form body's parameters, unescaped.</summary>
		public static Dictionary<string, string> ReadParameters (HttpListenerRequest request)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			AddPairs(parameters, request.Url.Query.TrimStart('?'));
			if (request.HasEntityBody && (request.ContentType ?? string.Empty).StartsWith("application/x-www-form-urlencoded")) {
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
					AddPairs(parameters, reader.ReadToEnd());
			}
			return parameters;
		}

		static void AddPairs (Dictionary<string, string> parameters, string text)
		{
			foreach (string pair in text.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries)) {
				int eq = pair.IndexOf('=');
				string key = Uri.UnescapeDataString((eq < 0 ? pair : pair.Substring(0, eq)).Replace('+', ' '));
				parameters[key] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
			}
		}
	}
}
