/*
 * Starts the local Python weather server on a free port and routes the scene's HTTP through it as
 * a proxy, then checks that WWWGetKion prints the two temperatures and the condition of the CSV
 * row whose columns 1 and 2 lie nearest 35.681382, 139.766084.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

public class WeatherTests : SceneTest
{
	static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	[Fact]
	public void WWWGetKionReadsMinMaxAndConditionOfTheNearestPlace()
	{
		string stubs = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(stubs, "stubs", "weather_server.py"))) stubs = Path.GetDirectoryName(stubs);
		stubs = Path.Combine(stubs, "stubs");
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		// Binding port 0 lets the system pick a free port, released again so the server can take
		// it.
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		using Process server = Process.Start(new ProcessStartInfo("python3", $"weather_server.py {port}") { WorkingDirectory = stubs, RedirectStandardOutput = true });
		try
		{
			// The server's first output line is taken as the sign that it is listening.
			server.StandardOutput.ReadLine();
			// WWW's HttpClient uses this default proxy, so its requests reach the local server.
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
			Start();
			Match m = Regex.Match(Do("send GameController WWWGetKion", "wait 0.1"), "最高気温:(.+)  最低気温:(.+)天気:(.+)");
			string[] near = File.ReadLines(Path.Combine(stubs, "weather_places.csv")).Skip(1).Select(l => l.Split(','))
				.OrderBy(p => Math.Pow(F(p[1]) - 35.681382, 2) + Math.Pow(F(p[2]) - 139.766084, 2)).First();
			Assert.Equal(F(near[4]), F(m.Groups[1].Value), 0.1f);
			Assert.Equal(F(near[3]), F(m.Groups[2].Value), 0.1f);
			Assert.Equal(near[5], m.Groups[3].Value);
		}
		finally
		{
			server.Kill();
		}
	}
}
