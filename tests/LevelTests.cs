// Each level played through example/'s scenes and the game's own scripts: the way to win, the ways to lose, Escape.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts with Scenes.Build, which resets the engine's objects, timers, prefs and clock,
/// so no test depends on the scene another one left behind.
/// </summary>
public class LevelTests
{
	/// <summary>
	/// Engine.Log writes each event with Console.WriteLine, so this writer collects everything the
	/// level showed or played, and the assertions search that text.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public LevelTests()
	{
		// xUnit makes a new instance for each test, so each test gets a fresh writer and only its
		// own log lines.
		Console.SetOut(output);
	}

	/// <summary>
	/// GameObject.Find skips inactive objects and destroyed ones, so false here means the object
	/// was hidden, destroyed or never built.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name) != null;

	/// <summary>
	/// Find returns null for a hidden object, so calling this on one throws instead of returning
	/// false.
	/// </summary>
	static Animation Clip(string name) => GameObject.Find(name).GetComponent<Animation>();

	/// <summary>
	/// A win stores 1 under the next level's key (GetInt gives 0 when no key was set), shows the
	/// Popup that Build hid, and shows the Complete label rather than the Fail one.
	/// </summary>
	static void AssertWon(string prolevel)
	{
		Assert.Equal(1, PlayerPrefs.GetInt(prolevel));
		Assert.True(Shown("Popup"));
		Assert.False(Shown("LabelFail"));
		Assert.True(Shown("LabelComplete"));
	}

	[Fact]
	public void OneLevelPlaysItsSoundsThenWins()
	{
		Scenes.Build("OneLevel");
		// Each click takes one frame of 0.02 s, and a wait of 0.6 runs 30 more frames; a
		// non-looping clip counts as playing for one second after Play.
		Scenes.Act("click", "Bao Diem", "click", "Bat lua", "click", "Phan Dau", "click", "Button menu", "click", "Wingame", "wait", "0.6");
		Assert.True(Clip("LuaChay").IsPlaying("lua_chay_win"));
		Assert.False(Shown("Popup"));
		Scenes.Act("wait", "1.5");
		Assert.True(Shown("Popup"));
		Assert.Equal(1, PlayerPrefs.GetInt("prolevel2"));
		foreach (var sound in new[] { "bg_nhacnen", "quet_diem", "bat_lua", "phun_lua", "phong_set", "end_level" })
			Assert.Contains("sound " + sound, output.ToString());
		Assert.Contains("load scene promenu_list", output.ToString());
	}

	[Fact]
	public void Level2CowboyWinsAfterTheBomb()
	{
		Scenes.Build("Level2_Braverix");
		Scenes.Act("click", "Body Yeu");
		Assert.True(Clip("Body Yeu").IsPlaying("play_keota"));
		Scenes.Act("wait", "2.1");
		Assert.True(Clip("Body Yeu").IsPlaying("play_idle"));
		Scenes.Act("click", "Chuoi Bom", "wait", "1.6");
		Assert.False(Shown("Bom"));
		Scenes.Act("click", "Body", "wait", "3.1");
		AssertWon("prolevel3");
	}

	[Fact]
	public void LevelTwoSunMeltsTheSnowmanWhenTheGroundIsDragged()
	{
		Scenes.Build("LevelTwo");
		var ground = GameObject.Find("nen 2");
		// Act sends the drag the step from the last pointer position, here (0,0) to (0,-3), so a
		// delta of (0,-3) moves the ground to y = -3.
		Scenes.Act("press", "nen 2", "0", "0", "drag", "nen 2", "0", "-3");
		Assert.Equal(-3, ground.transform.position.y);
		Scenes.Act("release", "nen 2", "wait", "2.5");
		Assert.False(Shown("nen 2"));
		Assert.Contains("mattroi plays mat_troi", output.ToString());
		AssertWon("prolevel4");
	}

	[Fact]
	public void LevelThirdTenTapsCallTheAmbulance()
	{
		// Build returns the level's script as a MonoBehaviour, and the cast gives the test its
		// public fields.
		var level = (LevelThird)Scenes.Build("LevelThird");
		for (int i = 0; i < 10; i++)
			Scenes.Act("click", "Enemy");
		Scenes.Act("wait", "6");
		// The scene's animator moves only through the level's States map, so isKhoc lands on
		// boss_khoc.
		Assert.True(level.mAniBoss.GetCurrentAnimatorStateInfo(0).IsName("boss_khoc"));
		Assert.Equal(-3, level.mXeCuuThuong.GetComponent<Rigidbody>().velocity.x);
		AssertWon("prolevel5");
	}

	[Fact]
	public void EnemyDiesOnItsTriggerAndMoveWaitsAfterACollider()
	{
		var enemy = Scenes.Build("Enemy");
		// A trigger action makes a new object whose name and tag are both the given word, adds a
		// Collider to it and sends it to the target's OnTriggerEnter.
		Scenes.Act("trigger", "Enemy", "Level4_enemy");
		Assert.False(Clip("Mat").IsPlaying("mat_chopchop"));
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("enemy_die"));

		// Building a second scene in the same test clears the first one, and its Rigidbody comes
		// from Props, so it exists before the Move script is added.
		var body = Scenes.Build("Move").GetComponent<Rigidbody>();
		Assert.Equal(-10, body.velocity.x);
		Scenes.Act("trigger", "Move", "level4_play");
		Assert.Equal(0, body.velocity.x);
		Assert.False(Shown("level4_play"));
		Scenes.Act("wait", "1.1");
		Assert.Equal(-10, body.velocity.x);
	}

	[Fact]
	public void Level6ThreeJumpsWithTheCrowdWin()
	{
		Scenes.Build("Level6_Braverix");
		Scenes.Act("click", "KhanGia", "click", "Enemy", "click", "KhanGia", "click", "Enemy", "click", "KhanGia", "click", "Enemy", "wait", "2.5");
		Assert.Contains("Nuoc plays nuoc_noi", output.ToString());
		AssertWon("prolevel7");
	}

	[Fact]
	public void Level7EnemyLaughsAloneAndBlowsTheBulletBackInTime()
	{
		Scenes.Build("Level7_Braverix");
		// The idle clip loops with no end, while a tapped clip ends after one second, so after 1.1
		// s the idle can only be playing if the script started it again.
		Scenes.Act("click", "Enemy", "wait", "1.1");
		Assert.True(Clip("Enemy").IsPlaying("enemy_idle"));
		Scenes.Act("click", "Time", "click", "Enemy", "wait", "1.1");
		Assert.Contains("Dan duoc plays danduoc_shoot", output.ToString());
		AssertWon("prolevel8");
	}

	[Fact]
	public void DragOblectTestMovesBetweenItsBoundsAndScales()
	{
		var drag = (DragOblectTest)Scenes.Build("DragOblectTest");
		// The object starts at x = 9 (the level's X), so a press at 9 lands on it.
		Scenes.Act("press", "DragOblectTest", "9", "0");
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL9_DATA"));
		Scenes.Act("drag", "DragOblectTest", "9.5", "0");
		Assert.Equal(9.5f, drag.transform.position.x, 3);
		Assert.Equal(1.008f, drag.transform.localScale.x, 4);
		Scenes.Act("drag", "DragOblectTest", "9.2", "0");
		// Each drag multiplies the scale, so the second drag gives 1.008 × 0.988.
		Assert.Equal(1.008f * 0.988f, drag.transform.localScale.x, 4);
		// Dragging to 10 and then to 8 leaves the object at 9.2, where the earlier drag had put
		// it.
		Scenes.Act("drag", "DragOblectTest", "10", "0", "drag", "DragOblectTest", "8", "0");
		Assert.Equal(2, PlayerPrefs.GetInt("LEVEL9_DATA"));
		Assert.Equal(9.2f, drag.transform.position.x, 3);
		Scenes.Act("release", "DragOblectTest");
		Assert.True(drag.enddrag);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL9_ISDRAG"));
	}

	[Fact]
	public void Level10FedPartsLetHimWalk()
	{
		Scenes.Build("Level10_Braverix");
		Scenes.Act("click", "0", "click", "1", "click", "2", "click", "3", "click", "4", "click", "5", "click", "6", "wait", "2");
		Assert.True(Shown("BoPhan6"));
		Scenes.Act("click", "thangNguoi");
		Assert.True(Clip("thangNguoi").IsPlaying("nguoi_di"));
		Scenes.Act("wait", "1.1");
		AssertWon("prolevel11");
	}

	[Fact]
	public void Level11PlaysItsClipsAndHoldingOverASecondFlies()
	{
		Scenes.Build("Level11_Braverix");
		Scenes.Act("click", "Cotco", "click", "bg2");
		Assert.True(Clip("Cotco").IsPlaying("cotco_rung"));
		Assert.True(Clip("bg2").IsPlaying("bg"));
		Assert.Contains("sound khangia", output.ToString());

		var hold = (HoldObjectLevel11)Scenes.Build("HoldObjectLevel11");
		// 0.9 s of holding is not enough to fly, but another 0.2 s takes the hold past one second.
		Scenes.Act("press", "HoldObjectLevel11", "0", "0", "wait", "0.9");
		Assert.False(hold.isFly);
		Scenes.Act("wait", "0.2", "release", "HoldObjectLevel11");
		Assert.True(hold.isFly);
	}

	[Fact]
	public void Level12FishJumpAndTheLastBoatSails()
	{
		var level = (Level12_Braverix)Scenes.Build("Level12_Braverix");
		Scenes.Act("click", "Ca1", "wait", "1.3");
		Assert.True(Clip("Ca1").IsPlaying("ca1_animation"));
		Scenes.Act("click", "Thuyen2", "click", "Thuyen3", "click", "Thuyen4", "click", "Thuyen1", "wait", "1.1");
		Assert.True(level.aniThuyen1.GetCurrentAnimatorStateInfo(0).IsName("thuyen1_chay"));
		AssertWon("prolevel14");
	}

	[Theory]
	[InlineData("OneLevel")]
	[InlineData("Level2_Braverix")]
	[InlineData("LevelTwo")]
	[InlineData("LevelThird")]
	[InlineData("Level6_Braverix")]
	[InlineData("Level7_Braverix")]
	[InlineData("Level10_Braverix")]
	[InlineData("Level11_Braverix")]
	[InlineData("Level12_Braverix")]
	public void EscapeGoesBackToTheLevelList(string level)
	{
		Scenes.Build(level);
		// A key is down for one frame only, so the script has to read it in that frame's Update.
		Scenes.Act("key", "Escape");
		Assert.Contains("load scene proplay", output.ToString());
	}

	[Theory]
	[InlineData("LevelTwo", "click|Nguoi tuyet|wait|3", "Troll face plays trollface_die")]
	[InlineData("LevelThird", "click|EnnemyBoss|wait|2.1", "trigger isAttack")]
	[InlineData("Level6_Braverix", "click|KhanGia|wait|1.1|click|Enemy|wait|2", "-> enemy_jump_fail")]
	[InlineData("Level7_Braverix", "click|Boss|wait|1.1", "Boss plays boss_shoot")]
	[InlineData("Level10_Braverix", "click|ThuocDoc|wait|0.6|click|th|wait|2.6", "obNguoiChet shown")]
	[InlineData("Level12_Braverix", "click|Thuyen2|click|Thuyen1|wait|1.1", "Thuyen1 destroyed")]
	public void AWrongMoveLoses(string level, string actions, string loss)
	{
		Scenes.Build(level);
		// InlineData passes each action list as one string, and splitting on '|' turns it into
		// Act's arguments.
		Scenes.Act(actions.Split('|'));
		Assert.Contains(loss, output.ToString());
		Assert.True(Shown("Popup"));
		Assert.False(Shown("LabelComplete"));
		Assert.False(Shown("next"));
		Assert.True(Shown("LabelFail"));
		Assert.Contains("sound cuoi_thuacuoc", output.ToString());
		// SetInt logs every write, so a lost level must not have written any prolevel key.
		Assert.DoesNotContain("PlayerPrefs prolevel", output.ToString());
	}

	[Theory]
	[InlineData("OneLevel", "click|Wingame|click|Bao Diem", "plays bao_diem")]
	[InlineData("Level2_Braverix", "click|Body|click|Chuoi Bom|click|Body|wait|4", "caoboi_nhacta")]
	[InlineData("Level10_Braverix", "click|0|wait|2|click|thangNguoi|wait|2", "nguoi_di")]
	[InlineData("Level12_Braverix", "click|Thuyen1|click|Thuyen2", "thuyen2_chim")]
	[InlineData("Enemy", "trigger|Enemy|Player", "enemy_die")]
	public void AWrongTapDoesNothing(string level, string actions, string never)
	{
		Scenes.Build(level);
		Scenes.Act(actions.Split('|'));
		// The whole log is searched, including what Build printed, so the given text must never
		// appear at any point in the run.
		Assert.DoesNotContain(never, output.ToString());
	}
}
