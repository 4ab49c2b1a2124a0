// Stand-in for the game's version server (GameCenter); written from what httptest.cs asks.
// Serves GET /GameCenter/checkVersion?gameId=..&channelName=.. on 127.0.0.1 from versions.txt
// (lines "gameId|channelName|version|download address", '#' starts a comment line).
// The answer's 6th quoted string is the version and its 10th the download address
// (httptest splits it on '"' and reads parts 11 and 19).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public sealed class GameCenterServer : IDisposable
{
	readonly TcpListener listener;
	readonly Dictionary<string, string[]> rows = new Dictionary<string, string[]>();

	/// <summary>The port actually listened on (useful when started on port 0).</summary>
	public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

	/// <summary>versions.txt beside this program.</summary>
	public static string DefaultDataFile => Path.Combine(AppContext.BaseDirectory, "versions.txt");

	GameCenterServer(int port, string dataFile)
	{
		foreach (string raw in File.ReadAllLines(dataFile ?? DefaultDataFile))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			string[] f = line.Split('|');
			if (f.Length < 4) throw new FormatException("GameCenter data line needs 4 fields: " + raw);
			rows[f[0].Trim() + "|" + f[1].Trim()] = new[] { f[0].Trim(), f[2].Trim(), f[3].Trim() };
		}
		listener = new TcpListener(IPAddress.Loopback, port);
	}

	/// <summary>Starts serving on 127.0.0.1:port (0 = any free port); dataFile null = DefaultDataFile.</summary>
	public static GameCenterServer Start(int port, string dataFile = null)
	{
		var s = new GameCenterServer(port, dataFile);
		s.listener.Start();
		_ = s.AcceptLoop();
		return s;
	}

	public void Stop() => listener.Stop();
	public void Dispose() => Stop();

	/// <summary>The status and JSON body for a GET of the given path and query.</summary>
	public int Answer(string target, out string body)
	{
		int q = target.IndexOf('?');
		string path = q < 0 ? target : target.Substring(0, q);
		var query = System.Web.HttpUtility.ParseQueryString(q < 0 ? "" : target.Substring(q + 1));
		if (path != "/GameCenter/checkVersion") { body = "{\"code\":\"404\",\"msg\":\"not found\"}"; return 404; }
		if (!rows.TryGetValue(query["gameId"] + "|" + query["channelName"], out string[] r))
		{ body = "{\"code\":\"404\",\"msg\":\"unknown game or channel\"}"; return 404; }
		body = "{\"code\":\"0\",\"msg\":\"ok\",\"version\":\"" + Esc(r[1]) + "\",\"gameId\":\"" + Esc(r[0]) + "\",\"url\":\"" + Esc(r[2]) + "\"}";
		return 200;
	}

	static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\"", "\\\"");

	async Task AcceptLoop()
	{
		while (true)
		{
			TcpClient c;
			try { c = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; } // stopped
			_ = Task.Run(() => Serve(c));
		}
	}

	void Serve(TcpClient c)
	{
		using (c)
		{
			try
			{
				NetworkStream stream = c.GetStream();
				stream.ReadTimeout = 5000;
				var reader = new StreamReader(stream, Encoding.ASCII);
				string[] request = (reader.ReadLine() ?? "").Split(' ');
				while (!string.IsNullOrEmpty(reader.ReadLine())) { } // headers
				string body;
				int status;
				if (request.Length < 2 || request[0] != "GET") { status = 405; body = "{\"code\":\"405\",\"msg\":\"only GET\"}"; }
				else status = Answer(request[1], out body);
				byte[] data = Encoding.UTF8.GetBytes(body);
				string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : status == 404 ? " Not Found" : " Method Not Allowed") +
					"\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(data);
			}
			catch (IOException) { }
		}
	}

	/// <summary>GameCenter [port] [dataFile]: port defaults to 8080, dataFile to versions.txt beside the program.
	/// Serves until the process is killed.</summary>
	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		using GameCenterServer s = Start(port, args.Length > 1 ? args[1] : null);
		Console.WriteLine("GameCenter listening on 127.0.0.1:" + s.Port);
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
	}
}
