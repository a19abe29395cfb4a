// Stand-in for the game's web server: GET /gettime.php (local time) and /checkip.php (country code) on a free loopback port.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class GameServer : IDisposable {
	public string Url;
	HttpListener listener = new HttpListener();

	public static GameServer Start() {
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer s = new GameServer { Url = "http://127.0.0.1:" + port };
		s.listener.Prefixes.Add(s.Url + "/");
		s.listener.Start();
		new Thread(s.Serve) { IsBackground = true }.Start();
		return s;
	}

	void Serve() {
		while (listener.IsListening) {
			try {
				HttpListenerContext c = listener.GetContext();
				string path = c.Request.Url.AbsolutePath, body = "";
				if (path == "/gettime.php") body = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				else if (path == "/checkip.php") body = "{\"country_code\":\"" + (Environment.GetEnvironmentVariable("GAME_SERVER_COUNTRY") ?? "US") + "\"}";
				else c.Response.StatusCode = 404;
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			} catch (Exception) {
			}
		}
	}

	public void Dispose() { listener.Close(); }
}
