// Stand-in for the maker's cross-selling (house-ads) server, which is not rebuilt: on 127.0.0.1, on a free port, it
// serves a blank PNG at banner.png and answers any other address with JSON whose url_image is that PNG and whose
// google_play is the store link of an app other than the one posted (the form's "skip").
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

public static class CrossSellingServer {
	static readonly string[] apps = { "com.dradevex.bouncingfish", "com.dradevex.crossselling" };
	static readonly byte[] blankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAEAAAAAQCAAAAACDjCb1AAAAEklEQVR42mNgGAWjYBSMAggAAAQQAAGvRYgsAAAAAElFTkSuQmCC");
	static string url;

	/// The address the banner posts to; the server starts on the first call.
	public static string Url => url ??= Start();

	static string Start() {
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(root);
		listener.Start();
		Task.Run(async () => { while (true) Answer(await listener.GetContextAsync(), root); });
		return root + "cross_selling/index.php";
	}

	static void Answer(HttpListenerContext context, string root) {
		byte[] body = blankPng;
		if (!context.Request.Url.AbsolutePath.EndsWith("banner.png")) {
			string skip = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd())["skip"];
			body = JsonSerializer.SerializeToUtf8Bytes(new {
				url_image = root + "banner.png",
				google_play = "https://play.google.com/store/apps/details?id=" + apps.First(app => app != skip)
			});
		}
		context.Response.OutputStream.Write(body);
		context.Response.Close();
	}
}
