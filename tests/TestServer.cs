/*
 * Starts the GameServer stub as a dotnet child process on a loopback port, waits until it answers,
 * then exports its URL as GAME_SERVER. Crew, Join and Advance build form fields and send them
 * through Post; Dispose clears the variable and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

// The server stand-in as a child process on a free loopback port; GAME_SERVER points the game at it.
public sealed class TestServer : IDisposable
{
	static readonly HttpClient Http = new HttpClient();
	readonly Process Proc;
	readonly string Url;

	public TestServer()
	{
		Url = "http://127.0.0.1:" + FreePort();
		// For example, a base directory .../tests/bin/Debug/ becomes
		// .../stubs/GameServer/bin/Debug/GameServer.dll.
		string dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("stubs", "GameServer", "bin")), "GameServer.dll");
		Proc = Process.Start("dotnet", "\"" + dll + "\" --urls " + Url + " --Logging:LogLevel:Default=Warning");
		// Polls up to 100 times, 100 ms apart, until the stub accepts a request; a refused
		// connection throws HttpRequestException.
		for (int i = 0; i < 100; i++)
		{
			try { Post("CrewUnfilled2.php"); break; }
			catch (HttpRequestException) { Thread.Sleep(100); }
		}
		Environment.SetEnvironmentVariable("GAME_SERVER", Url);
	}

	public static int FreePort()
	{
		// Port 0 lets the OS pick a free port; stopping the listener releases it for the child.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// A request as another player's client sends it: fields "Key=value".
	public string Post(string endpoint, params string[] fields)
	{
		// Splits at the first '=', so values may contain '='; "InviteCode=" sends an empty value.
		FormUrlEncodedContent form = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Split('=')[0], f.Substring(f.IndexOf('=') + 1))));
		return Http.PostAsync(Url + "/System/CivTapper/" + endpoint, form).GetAwaiter().GetResult().Content.ReadAsStringAsync().Result;
	}

	// A clan made by another player (device id = name); gives its CREW string.
	public string[] Crew(string admin, string name, int privacy = 0)
	{
		// The tag is the name's first three letters uppercased, so a name needs at least three
		// characters.
		return Post("CrewCreate2.php", "DeviceID=" + admin, "PlayerName=" + admin, "CrewName=" + name, "CivName=X", "CrewTag=" + name.Substring(0, 3).ToUpper(), "CrewMotto=Be%20brave", "CrewIcon=1", "CrewPrivacy=" + privacy).Split('~');
	}

	public void Join(string player, string crewID) { Post("CrewJoin2.php", "DeviceID=" + player, "PlayerName=" + player, "CivName=X", "CrewID=" + crewID, "InviteCode="); }

	public void Advance(string player, int skulls, int trophies) { Post("CrewAdvance2.php", "DeviceID=" + player, "PlayerName=" + player, "Progress=" + skulls, "Progress2=" + trophies, "CivName=X"); }

	public void Dispose()
	{
		// Clearing the variable first keeps later code from reaching the killed server;
		// WaitForExit blocks until the process is gone.
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
		Proc.Kill();
		Proc.WaitForExit();
	}
}
