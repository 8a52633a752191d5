// Stand-in for the content update server that the program's Updater (001 Updater/Updater.cs) downloads
// from: a small HTTP server on 127.0.0.1 answering the api/... calls from a folder.
//   UpdateServer.exe <port> <folder>
// GET  api/<Name>        -> the JSON array in <folder>/<Name>.json (Wheel, Schedule, Mixin, MessageCategory,
//                           Message, Song, Channel, Characteristic); each item that names an AudioFileName
//                           present in the folder gets a PresignedURL pointing at files/<name> here.
// GET  api/Song          -> the SongId of every item of Song.json (the Updater fetches each one by id)
// GET  api/Song/<id>     -> the item of Song.json whose SongId is <id>
// POST api/SongHistory   -> the body is appended to <folder>/SongHistory.posted.json; answers 204
// GET  files/<name>      -> the bytes of <folder>/<name>
// Every api call must carry the siteId and clientId headers (401 otherwise).
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace UpdateServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: UpdateServer <port> <folder>");
				return 2;
			}
			var server = new Server(int.Parse(args[0]), args[1]);
			server.Start();
			Console.WriteLine("UpdateServer listening on " + server.BaseAddress);
			Console.Out.Flush();
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}

	public class Server
	{
		private readonly HttpListener _listener = new HttpListener();
		private readonly string _folder;

		public Server(int port, string folder)
		{
			_folder = Path.GetFullPath(folder);
			BaseAddress = "http://127.0.0.1:" + port + "/";
			_listener.Prefixes.Add(BaseAddress);
		}

		public string BaseAddress { get; }

		public void Start()
		{
			_listener.Start();
			_listener.BeginGetContext(OnContext, null);
		}

		public void Stop()
		{
			_listener.Close();
		}

		private void OnContext(IAsyncResult ar)
		{
			HttpListenerContext context;
			try
			{
				context = _listener.EndGetContext(ar);
				_listener.BeginGetContext(OnContext, null);
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				Answer(context);
			}
			catch (Exception ex)
			{
				Write(context.Response, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
			}
		}

		private void Answer(HttpListenerContext context)
		{
			var request = context.Request;
			var path = Uri.UnescapeDataString(request.Url.AbsolutePath.Trim('/'));
			var parts = path.Split('/');

			if (parts.Length == 2 && parts[0] == "files")
			{
				var file = Path.Combine(_folder, Path.GetFileName(parts[1]));
				if (!File.Exists(file)) { Write(context.Response, 404, "text/plain", new byte[0]); return; }
				Write(context.Response, 200, "application/octet-stream", File.ReadAllBytes(file));
				return;
			}

			if (parts.Length < 2 || parts[0] != "api") { Write(context.Response, 404, "text/plain", new byte[0]); return; }
			if (string.IsNullOrEmpty(request.Headers["siteId"]) || string.IsNullOrEmpty(request.Headers["clientId"]))
			{
				Write(context.Response, 401, "text/plain", new byte[0]);
				return;
			}

			if (request.HttpMethod == "POST" && parts.Length == 2 && parts[1] == "SongHistory")
			{
				string body;
				using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
					body = reader.ReadToEnd();
				lock (this)
					File.AppendAllText(Path.Combine(_folder, "SongHistory.posted.json"), body + Environment.NewLine);
				Write(context.Response, 204, "text/plain", new byte[0]);
				return;
			}

			if (request.HttpMethod != "GET") { Write(context.Response, 405, "text/plain", new byte[0]); return; }
			var source = Path.Combine(_folder, Path.GetFileName(parts[1]) + ".json");
			if (!File.Exists(source)) { Write(context.Response, 404, "text/plain", new byte[0]); return; }
			var items = JArray.Parse(File.ReadAllText(source));
			foreach (var item in items.Children<JObject>())
				AddPresignedUrl(item);

			JToken answer = items;
			if (parts.Length == 2 && parts[1] == "Song")
			{
				var ids = new JArray();
				foreach (var item in items.Children<JObject>())
					ids.Add(item["SongId"]);
				answer = ids;
			}
			if (parts.Length == 3)
			{
				answer = null;
				foreach (var item in items.Children<JObject>())
					if (string.Equals((string)item["SongId"], parts[2], StringComparison.OrdinalIgnoreCase))
						answer = item;
				if (answer == null) { Write(context.Response, 404, "text/plain", new byte[0]); return; }
			}
			Write(context.Response, 200, "application/json", Encoding.UTF8.GetBytes(answer.ToString()));
		}

		private void AddPresignedUrl(JObject item)
		{
			var name = (string)item["AudioFileName"];
			if (string.IsNullOrEmpty(name) || !File.Exists(Path.Combine(_folder, Path.GetFileName(name))))
				return;
			item["PresignedURL"] = BaseAddress + "files/" + Uri.EscapeDataString(Path.GetFileName(name));
		}

		private static void Write(HttpListenerResponse response, int status, string contentType, byte[] body)
		{
			response.StatusCode = status;
			response.ContentType = contentType;
			if (status != 204)
			{
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
			}
			response.Close();
		}
	}
}
