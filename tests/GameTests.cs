/*
 * Drives the example host through its text commands and checks the printed scene names, board rows
 * and counter against the generated levels. Each test gets a fresh instance, whose constructor
 * captures console output and calls Host.Begin to reset the shared world to the title scene.
 * Commands then go through Host.Run, which prints the board after each one, and most assertions
 * search the accumulated output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in world is static: its tests stay in this one class, which xunit runs one at a time.
public class GameTests
{
	StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		Host.Begin();
	}

	string Run(params string[] commands)
	{
		Array.ForEach(commands, Host.Run);
		return output.ToString();
	}

	static int Arrows()
	{
		return GameObject.FindGameObjectsWithTag("arrows").Length;
	}

	[Fact]
	public void StartLoadsLevel()
	{
		Assert.Contains("scene: level", Run("start"));
	}

	[Fact]
	public void LevelIsGenerated()
	{
		string board = Run("start", "wait 0.1");
		Assert.Contains("LEVEL 1", board);
		Assert.Contains("00 |###e###|\n01 |###.###|\n02 |##>.###|\n03 |##.####|\n04 |##.<###|\n05 |###.###|\n06 |### ###|\n07 |###w###|", board);
		Assert.Contains("fooEndReached\nfooHopRight\nfooHopLeft\nfooLeapForward\n", board);
		GameObject[] tiles = GameObject.Find("LevelBase").GetComponent<LevelGen>().instances;
		void Looks(int index, string texture, Color color)
		{
			Material material = tiles[index].renderer.material;
			Assert.Equal(texture, ((Texture)material.properties["_MainTex"]).name);
			Assert.Equal(color, material.properties["_Color"]);
		}
		// With eight slots per row, as in Host.Run, index 35 is row 4, column 3, and 59 is row 7,
		// column 3.
		Looks(3, "tile", Color.cyan);
		Looks(35, "left", Color.green);
		Looks(59, "woosh", Color.yellow);
		Assert.Equal(12, Arrows());
	}

	[Fact]
	public void ArrowsShiftRows()
	{
		// The board after left 9 and the one after the two rights both stay in the accumulated
		// output, so both rows can be found.
		string board = Run("start", "wait 0.1", "left 9", "right 9", "right 9");
		Assert.Contains("09 |## .###|", board);
		Assert.Contains("09 |#### .#|", board);
	}

	[Fact]
	public void CountdownStartsBot()
	{
		Run("start", "wait 5");
		TextMesh counter = GameObject.Find("counter").GetComponent<TextMesh>();
		// After five seconds the counter still shows about 5; 5.1 seconds more brings it to zero,
		// by which point all arrows are gone and the bot has moved forward from z -26.
		Assert.InRange(float.Parse(counter.text), 4.9f, 5.1f);
		Assert.Equal(12, Arrows());
		Run("wait 5.1");
		Assert.Equal("0.00000", counter.text);
		Assert.Equal(0, Arrows());
		Assert.True(GameObject.Find("bot").transform.position.z > -26);
	}

	[Fact]
	public void BotFollowsTiles()
	{
		Run("start", "wait 0.1", "left 9", "wait 10");
		Transform bot = GameObject.Find("bot").transform;
		float lowest = 6;
		float highest = 0;
		// Bounded at 1000 frames so a bot that never passes z -2 fails the assertion below instead
		// of looping forever.
		for (int frame = 0; frame < 1000 && bot.position.z < -2; frame++)
		{
			Engine.Frame();
			lowest = Math.Min(lowest, bot.position.x);
			highest = Math.Max(highest, bot.position.y);
		}
		Assert.True(bot.position.z > -2);
		Assert.Equal(6, bot.position.x, 2);
		// A low of 4 is one 2-unit column left of the start at 6.
		Assert.Equal(4, lowest, 2);
		Assert.True(highest > 1.2f);
	}

	[Fact]
	public void EndLeadsToNextLevel()
	{
		string board = Run("start", "wait 0.1", "left 9", "wait 30");
		Assert.Contains("LEVEL 2", board);
		Assert.EndsWith("13 |###B###|\n", board);
		Assert.Contains("the end", Run("right 5", "wait 30"));
	}

	[Fact]
	public void FallFailsThenTitle()
	{
		string log = Run("start", "wait 40");
		// The title load must be logged after the fail load.
		Assert.True(log.IndexOf("scene: title", log.IndexOf("scene: fail")) > 0);
	}
}
