/*
 * Tests the leaderboard against a LeaderboardServer that each test starts on a free loopback port
 * and closes in Dispose. Serve runs as the base constructor's argument, so the server is up before
 * the scene starts. Scores are added with "any/add/name/score" and the board is read from
 * "any/pipe/" as "name|score" lines. The static fields are shared, which works because Scene turns
 * off parallel test runs.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Each test has a leaderboard server of its own on a free loopback port.
public class LeaderboardTests : Scene, IDisposable
{
	static HttpListener server;
	static string url;
	static readonly HttpClient client = new HttpClient();

	public LeaderboardTests() : base(1, Serve()) { }

	static string Serve()
	{
		// Binding to port 0 lets the system choose a free port. The probe is stopped to release it
		// for the server.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = LeaderboardServer.Start(port);
		return url = "http://127.0.0.1:" + port + "/lb/";
	}

	public void Dispose() { server.Close(); }

	static string Board() => client.GetStringAsync(url + "any/pipe/").Result;

	static void PostSix()
	{
		// Waiting on each request stores p1 to p6 with scores 10 to 60 in order.
		for (int i = 1; i <= 6; i++) client.GetStringAsync(url + "any/add/p" + i + "/" + i * 10).Wait();
	}

	static string[] Lines => new[] { Text("Line1"), Text("Line2"), Text("Line3"), Text("Line4") };

	[Fact]
	public void EachRiseOfTheHighScoreIsPostedAndTheBoardReadAgain()
	{
		Run("wait 1", "hit ball1(Clone) diamond(Clone)", "wait 3");
		// A higher score replaces the player's entry rather than adding a second one.
		Assert.Equal("player|1\n", Board());
		Run("hit ball1(Clone) diamond(Clone)", "wait 3");
		Assert.Equal("player|2\n", Board());
		Assert.Equal("1. player:2", Text("Line1"));
	}

	[Fact]
	public void RefreshShowsThePanelWithTheFirstPage()
	{
		PostSix();
		Run("click Refresh");
		Assert.True(Example.Find("Panel").activeSelf);
		// The first page lists the top four, highest first. The fifth entry appears in Top5 with
		// its own format.
		Assert.Equal(new[] { "1. p6:60", "2. p5:50", "3. p4:40", "4. p3:30" }, Lines);
		Assert.Equal("5. p2 - 20", Text("Top5"));
	}

	[Fact]
	public void PagesGoForwardToTheEndAndBackToTheStart()
	{
		PostSix();
		// QWE moves forward a page, fills unused lines with "empty" and shows QWE1 for going back.
		Run("click Refresh", "click QWE", "wait 1");
		Assert.Equal(new[] { "5. p2:20", "6. p1:10", "empty", "empty" }, Lines);
		Assert.True(Example.Find("QWE1").activeSelf);
		Assert.Equal(0.2211699f, Example.Find("QWE").transform.localScale.x);
		Run("click QWE", "wait 1");
		Assert.False(Example.Find("QWE").activeSelf);
		Assert.Equal(0.4203206f, Example.Find("QWE1").transform.localScale.x);
		Run("click QWE1", "wait 1");
		Assert.Equal("5. p2:20", Text("Line1"));
		Assert.True(Example.Find("QWE").activeSelf);
		Run("click QWE1", "wait 1");
		Assert.Equal("1. p6:60", Text("Line1"));
		Assert.False(Example.Find("QWE1").activeSelf);
	}

	[Fact]
	public void ResetGoesBackToTheFirstPageAndHidesThePanel()
	{
		PostSix();
		Run("click Refresh", "click QWE", "wait 1", "click Reset");
		// Reset sets both the page counter and the page offset back to 0.
		Assert.Equal((0, 0), (Get<PageCounter>("podchet").Count, Get<Highscores>("Leaderboard").PageOffset));
		Assert.False(Example.Find("Panel").activeSelf);
	}

	[Fact]
	public void RenameTakesOnlyAShortNameThatNobodyHas()
	{
		client.GetStringAsync(url + "any/add/amy/5").Wait();
		Run("wait 1", "hit ball1(Clone) diamond(Clone)", "wait 3", "type NameField amy", "click Rename", "wait 3");
		Assert.Equal("*Change name", Text("StatusText"));
		// Clearing the status between tries ensures each check sees only the newest message.
		Get<UnityEngine.UI.Text>("StatusText").text = "";
		// A taken name and a nine-letter name are both refused, and the board stays as it was.
		Run("type NameField abcdefghi", "click Rename", "wait 3");
		Assert.Equal("*Change name", Text("StatusText"));
		Assert.Equal("amy|5\nplayer|1\n", Board());
		Get<UnityEngine.UI.Text>("StatusText").text = "";
		// The accepted name is saved under "CL" and posted as a new entry after player, and
		// OwnLine shows rank 3.
		Run("type NameField bob", "click Rename", "wait 5");
		Assert.Equal("", Text("StatusText"));
		Assert.Equal("bob", PlayerPrefs.GetString("CL"));
		Assert.Equal("amy|5\nplayer|1\nbob|1\n", Board());
		Assert.Equal("3. bob 1", Text("OwnLine"));
	}
}
