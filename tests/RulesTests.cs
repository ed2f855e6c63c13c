using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using dramenex.io;
using dramenex.game.water;
using dramenex.utils;
using dramenex.utils.design.observer;
using cc.cynelin.game.manager;

// the framework's and the game's rules, in-process (one class: they share process-wide state)
public class RulesTests
{
	public RulesTests()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		UnityEngine.Random.InitState(7);
	}

	[Fact]
	public void ColorUtilOffsetsAndModes()
	{
		// setOffset 0.5 halves r, g and b and leaves alpha: (0.2, 0.4, 0.6) becomes (0.1, 0.2,
		// 0.3).
		Color c = new Color(0.2f, 0.4f, 0.6f, 0.5f).setOffset(0.5f);
		Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 0.5f }, new[] { c.r, c.g, c.b, c.a });
		for (int i = 0; i < 20; i++)
		{
			Color one = ColorUtil.randomColor(RandomColorMode.ONE), two = ColorUtil.randomColor(RandomColorMode.TWO);
			// ONE gives at least two zero channels and full alpha; TWO gives at least one zero
			// channel but never black.
			Assert.True(zeros(one) >= 2 && one.a == 1);
			Assert.True(zeros(two) >= 1 && two.r + two.g + two.b > 0);
			Color near = ColorUtil.randomOffset(new Color(0.2f, 0.4f, 0.6f), 0.1f, OffsetMode.NORMAL);
			// Around a mean of 0.4 with offset 0.1, the mean stays within 0.3 to 0.5; the bounds
			// are widened by 0.001 for float error.
			Assert.InRange((near.r + near.g + near.b) / 3, 0.299f, 0.501f);
		}
	}

	static int zeros(Color c) => (c.r == 0 ? 1 : 0) + (c.g == 0 ? 1 : 0) + (c.b == 0 ? 1 : 0);

	[Fact]
	public void BuoyancyFloatsABodyOnTheWaterTopAndLetsItGoAboveIt()
	{
		GameObject water = new GameObject("Water");
		water.transform.position = new Vector3(0, -3, 0);
		water.transform.localScale = new Vector3(1, 2, 1);
		BoxCollider2D box = water.AddComponent<BoxCollider2D>();
		// Height 2 times scale 2 is 4 around y -3, so the water's top is at -1, where the ball is
		// expected to settle.
		box.size = new Vector2(100, 2);
		box.isTrigger = true;
		Buoyancy2D buoyancy = water.AddComponent<Buoyancy2D>();
		buoyancy.buoyancyFactor = 0.1f;
		buoyancy.dragCoefficent = 2;
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(0, -2, 0);
		Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
		WaterInObject floating = ball.AddComponent<WaterInObject>();
		floating.floatingArea = new Vector3(10, 2, 0);
		floating.floatinged = true;
		ball.AddComponent<BoxCollider2D>();
		for (int i = 0; i < 300; i++)
			EngineLoop.RunFrame();
		Assert.InRange(ball.transform.position.y, -1.1f, -0.9f);

		ball.transform.position = new Vector3(0, 5, 0);
		body.gravityScale = 0;
		body.velocity = new Vector2(3, 0);
		EngineLoop.RunFrame();
		// Read after one frame, so the frame where the body leaves the water is not counted; after
		// that, with no water, its velocity must not change.
		float left = body.velocity.x;
		for (int i = 0; i < 50; i++)
			EngineLoop.RunFrame();
		Assert.Equal(left, body.velocity.x);
		// Destroying the objects and running one more frame removes them before another test steps
		// the shared loop.
		UnityEngine.Object.Destroy(water);
		UnityEngine.Object.Destroy(ball);
		EngineLoop.RunFrame();
	}

	[Fact]
	public void FileUtilReadsAndWritesUnderTheAppData()
	{
		// A missing file reads as an empty string.
		Assert.Equal(string.Empty, FileUtil.readString("none.txt"));
		FileUtil.writeString("a.txt", "one\ntwo\nthree");
		Assert.Equal("one\ntwo\nthree", File.ReadAllText(Path.Combine(Application.persistentDataPath, "a.txt")));
		Assert.Equal("one\ntwo\nthree", FileUtil.readString("a.txt"));

		string path = FileUtil.getPath("a.txt", FileUtil.PathMode.AppData);
		FileUtil.writeString(path, "TWO", 2);
		FileUtil.writeString(path, "nowhere", 9);
		Assert.Equal("TWO", FileUtil.readString(path, 2));
		Assert.Equal(string.Empty, FileUtil.readString(path, 4));
		Assert.Equal(string.Empty, FileUtil.readString(path, 0));
	}

	class Watcher : IObserver
	{
		public readonly List<object> seen = new List<object>();
		public void update(Observable observable, object arg) => seen.Add(arg);
	}

	[Fact]
	public void ObservableNotifiesEachObserverOnce()
	{
		Observable subject = new Observable();
		Watcher a = new Watcher(), b = new Watcher();
		// add returns true only for a new, non-null observer; remove returns true only when the
		// observer was present.
		Assert.True(subject.add(a));
		Assert.False(subject.add(a));
		Assert.False(subject.add(null));
		subject.add(b);
		subject.notifyObservers("x");
		Assert.True(subject.remove(b));
		Assert.False(subject.remove(b));
		subject.notifyObservers("y");
		Assert.Equal(new object[] { "x", "y" }, a.seen);
		Assert.Equal(new object[] { "x" }, b.seen);
	}

	[Fact]
	public void SaveIsWrittenAsJsonAndReadBack()
	{
		GameManager.getInstance();
		GameManager.allScore = 7;
		GameManager.overCount = 3;
		GameManager.fishList = new int[25];
		GameManager.fishList[4] = 1;
		GameManager.fishIndex = 4;
		GameManager.seve();
		// seve writes the fields in a fixed order, with all 25 fishList entries.
		Assert.Equal("{\"allScore\":7,\"fishIndex\":4,\"overCount\":3,\"fishList\":[0,0,0,0,1" + string.Concat(Enumerable.Repeat(",0", 20)) + "]}",
			File.ReadAllText(Path.Combine(Application.persistentDataPath, "Seve_U3d.txt")));

		GameManager.allScore = GameManager.overCount = GameManager.fishIndex = 0;
		GameManager.fishList = new int[25];
		GameManager.load();
		Assert.Equal((7, 3, 4), (GameManager.allScore, GameManager.overCount, GameManager.fishIndex));
		Assert.Equal(1, GameManager.fishList[4]);
	}

	[Fact]
	public void RoundTablePicksTheSliceOfTheRandomNumber()
	{
		// No weights gives -1, all weight on index 1 always picks 1, all-zero weights give -1, and
		// mixed weights stay within the array.
		Assert.Equal(-1, GameManager.roundTable(100, null));
		for (int i = 0; i < 20; i++)
		{
			Assert.Equal(1, GameManager.roundTable(100, new[] { 0, 100 }));
			Assert.Equal(-1, GameManager.roundTable(100, new[] { 0, 0 }, 3));
			Assert.InRange(GameManager.roundTable(100, new[] { 50, 10, 40 }, 2), 0, 2);
		}
	}

	[Fact]
	public void SingletonIsOnly()
	{
		Assert.Same(GameManager.getInstance(), GameManager.getInstance());
		// Once the instance exists, constructing another GameManager throws
		// InvalidOperationException.
		Assert.Throws<InvalidOperationException>(() => new GameManager());
	}
}
