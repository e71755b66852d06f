/*
 * Runs the game against pages served on this machine and checks the offline banner: it shows when
 * the page is gone or differs from ONLINE_PAGE while the ad banner fails, and it hides once the
 * page and banner are back; frames must also keep running while a server never answers.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Heyzap;
using UnityEngine;
using Xunit;

public class NetworkTests : GameTest
{
	const string ONLINE_PAGE = "<!doctype html><html itemscope=\"\" itemtype=\"http://schema.org/WebPage\" lang=\"en\"><head></head></html>";

	/// <summary>A page on this machine that answers every request with the given body.</summary>
	sealed class LocalPage : IDisposable
	{
		readonly HttpListener _listener = new HttpListener();
		public string body;

		public LocalPage(string url, string body)
		{
			this.body = body;
			_listener.Prefixes.Add(url);
			_listener.Start();
			Task.Run(Serve);
		}

		async Task Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				// Closing the listener makes GetContextAsync throw, which ends the loop.
				try { context = await _listener.GetContextAsync(); } catch (Exception) { return; }
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		public void Dispose() { _listener.Close(); }
	}

	/// <summary>
	/// Port 0 asks the OS for a free port, which is read back and released so a LocalPage can bind
	/// it.
	/// </summary>
	static string FreeLocalUrl()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	static string OfflineBanner()
	{
		return GameScenes.offlineBanner.GetComponent<Animator>().currentState;
	}

	[Fact]
	public void TheOfflineBannerShowsWhenTheServerGoesAndHidesWhenTheBannerLoadsAgain()
	{
		string url = FreeLocalUrl();
		HZBannerAd.failing = true;
		GamePlayer player;
		using (new LocalPage(url, ONLINE_PAGE))
		{
			player = StartGame(url);
			player.Run(6f);
			Assert.Equal("", OfflineBanner());
		}

		// With the page closed and the ad banner still failing, 10 s of frames must bring the
		// offline banner in.
		player.Run(10f);
		Assert.Equal("OfflineBanner_Show", OfflineBanner());

		HZBannerAd.failing = false;
		using (new LocalPage(url, ONLINE_PAGE))
		{
			player.Run(10f);
			Assert.Equal("OfflineBanner_Hide", OfflineBanner());
		}
	}

	[Fact]
	public void APageWithoutTheMarkerIsOfflineButALoadedBannerStaysOnline()
	{
		string url = FreeLocalUrl();
		HZBannerAd.failing = true;
		// This body holds schema.org/WebPage only after 80 spaces of padding, without the
		// attributes ONLINE_PAGE has.
		using (new LocalPage(url, "<html><body>" + new string(' ', 80) + "schema.org/WebPage</body></html>"))
		{
			GamePlayer player = StartGame(url);
			player.Run(6f);
			Assert.Equal("OfflineBanner_Show", OfflineBanner());
		}

		HZBannerAd.failing = false;
		// A fresh start against a closed port, with the banner loading, must leave the offline
		// banner untouched.
		PlayerLoop.DestroyAll();
		StartGame(CLOSED_PORT_URL).Run(6f);
		Assert.Equal("", OfflineBanner());
	}

	[Fact]
	public void FramesGoOnWhileTheServerDoesNotAnswer()
	{
		// Connections to this listener are accepted by the OS but never answered.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		try
		{
			GamePlayer player = StartGame("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
			Stopwatch clock = Stopwatch.StartNew();
			player.Run(6f);
			// Running 6 s of game time must take under 10 s of wall time while the server stays
			// silent.
			Assert.True(clock.Elapsed < TimeSpan.FromSeconds(10));
		}
		finally
		{
			silent.Stop();
		}
	}
}
