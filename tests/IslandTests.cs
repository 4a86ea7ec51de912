/*
 * Drives the island program through Session with seeded prefs and checks the status panel, build
 * list, placement, selling and reloading. Placed buildings are found by their number, and their
 * prefs keys end in that number, as buildingname1 and roy1 do. Income tests seed a timemark an
 * hour back so that an hour's income has accrued.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class IslandTests {
	/// <summary>
	/// Ticks of local time one hour ago, written as a prefs line.
	/// </summary>
	static string HourAgo() {
		return "timemark=" + DateTime.Now.AddHours(-1).Ticks;
	}

	/// <summary>Buys building 4 from the build list, turned by `turn` frames, and keeps it.</summary>
	static void Buy(Session s, int turn) {
		s.Run("click housebutton", "click 4", "click buynow", "frames 10", "hold goright " + turn, "frames 1", "click buy");
	}

	static void Pose(Session s, string name, float x, float y, float z, float turn) {
		Transform t = GameObject.Find(name).transform;
		Assert.True((t.position - new Vector3(x, y, z)).magnitude < 0.01f, name + " at " + t.position);
		Assert.Equal(turn, t.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void NewGameStartsFresh() {
		var s = new Session("island", "money=5000", "rank=3", "buildingcounter=1", "buildingname1=4m");
		s.Run("click 新游戏");
		Assert.Equal("Loading", Engine.scene);
		s.Run("frames 12");
		Assert.Equal("myisland", Engine.scene);
		// A new game drops the seeded money, rank and building: rank 1, money 1000 and no building
		// named 1.
		Assert.Contains("Button [pit] 等级:1\nButton [pit] 金钱:1000\nButton [pit] 经验:0/20\nButton [pit] inco/h:0\nButton [pit] inco:0/500", s.Screen);
		Assert.Null(GameObject.Find("1"));
	}

	[Fact]
	public void LoadingPercentAndCountThenTheIsland() {
		var s = new Session("island");
		s.Run("click 新游戏");
		for (int step = 1; step <= 9; step++) {
			s.Run("frames 1");
			Assert.Equal("DrawTexture loading background\nLabel [loadinglabel] 加载中，请耐心等待\nLabel [loadinglabel] " + step * 10 + "% (" + (step + 1) + ")", s.Screen);
		}
		Assert.Equal("myisland", Engine.scene);
	}

	[Fact]
	public void StatusPanelAndIncomeUpToTheRanksCap() {
		// 0.027777778 per second over one hour makes 100, shown both as the hourly rate and as
		// uncollected income, whose cap at rank 1 is 500.
		var s = new Session("island", HourAgo(), "money=700", "exp=5", "moneygetpers=0.027777778");
		s.Enter("继续");
		Assert.Contains("Button [title] my island\nButton [pit] 等级:1\nButton [pit] 金钱:700\nButton [pit] 经验:5/20\nButton [pit] inco/h:100\nButton [pit] inco:100/500", s.Screen);
		s = new Session("island", HourAgo(), "rank=2", "moneyall=100", "buildingcounter=1", "buildingname1=36m");
		s.Enter("继续");
		// At rank 2 the cap is 850; building 36m earns 150 an hour, added to the stored 100 to
		// make 250.
		Assert.Contains("Button [pit] inco/h:150\nButton [pit] inco:250/850", s.Screen);
		s = new Session("island", HourAgo(), "rank=2", "moneygetpers=1");
		s.Enter("继续");
		// A rate of 1 per second would give 3600 in the hour, so uncollected income stops at the
		// cap.
		Assert.Contains("Button [pit] inco:850/850", s.Screen);
		s = new Session("island", "rank=19");
		s.Enter("继续");
		Assert.Contains("Button [pit] 经验:max", s.Screen);
	}

	[Fact]
	public void CollectingGivesMoneyExperienceAndOneRank() {
		var s = new Session("island", "moneyall=80", "money=100");
		s.Enter("继续");
		// Collecting moves moneyall into money, 100 + 80 = 180, and empties the uncollected
		// amount.
		s.Run("click moneycollect");
		Assert.Contains("Button [pit] 等级:1\nButton [pit] 金钱:180\nButton [pit] 经验:3/20\nButton [pit] inco/h:0\nButton [pit] inco:0/500", s.Screen);
		s = new Session("island", "moneyall=10", "exp=100", "money=1000");
		s.Enter("继续");
		Assert.Null(GameObject.Find("36m"));
		s.Run("click moneycollect");
		// Experience of 100 is past the rank 1 threshold of 20 several times, yet only one rank is
		// gained, leaving 81 of 35; money is 1000 + 10 + the 420 bonus.
		Assert.Contains("Button [pit] 等级:2\nButton [pit] 金钱:1430\nButton [pit] 经验:81/35", s.Screen);
		Assert.Contains("Label 您已经升级！ 新的建筑已经被解锁 你获得了420金币奖励", s.Screen);
		Assert.NotNull(GameObject.Find("36m"));
		s.Run("click housebutton");
		Assert.Contains("Button [36]\nLabel [lable2] 室内体育馆", s.Screen);
	}

	[Fact]
	public void WalkingTurningAndTheIslandsEdge() {
		var s = new Session("island");
		s.Enter("新游戏");
		s.Run("hold goup 5");
		// Five frames of goup move 0.8 along z, and each frame of goleft turns one degree.
		Pose(s, "First Person Controller", 0, 1, 0.8f, 0);
		s.Run("hold goleft 10");
		Pose(s, "First Person Controller", 0, 1, 0.8f, 350);
		s.Run("hold goright 5", "hold godown 5");
		// After turning back to 355, godown moves 0.8 backwards along that heading.
		Pose(s, "First Person Controller", 0.8f * (float)Math.Sin(5 * Math.PI / 180), 1, 0.8f - 0.8f * (float)Math.Cos(5 * Math.PI / 180), 355);
		Assert.DoesNotContain("您暂时还不能离开小岛哦~", s.Screen);
		s.Run("collide \"First Person Controller\" GameObject");
		Assert.Contains("Label 您暂时还不能离开小岛哦~", s.Screen);
	}

	[Fact]
	public void BuildListPreviewAndBuyNow() {
		var s = new Session("island", "money=100", "rank=3");
		s.Enter("继续");
		s.Run("click housebutton");
		Assert.Contains("Window [mywindow] 建 筑 列 表\nButton [4]\nLabel [lable2] 小囱舍\nButton [36]\nLabel [lable2] 室内体育馆\nButton [38]\nLabel [lable2] 高级住宅\nButton [lock]\nLabel [lable2] 4级时解锁", s.Screen);
		Assert.Equal(16, Engine.screen.Count(line => line == "Button [lock]"));
		s.Run("click lock");
		Assert.Contains("Label 该建筑还未解锁", s.Screen);
		s.Run("click 38");
		Assert.Contains("Button [38]\nButton [buynow]\nLabel [lable2] 高级住宅\nLabel [lable2] 建造费用:600\nLabel [lable2] 每小时收益:250", s.Screen);
		s.Run("click 4", "click buynow");
		Assert.Contains("Label 您的金钱还不够哦亲！", s.Screen);
		s.Run("click returnbutton");
		Assert.Contains("Button [housebutton]", s.Screen);

		s = new Session("island", "rank=2");
		s.Enter("继续");
		s.Run("click housebutton", "click 36", "click buynow");
		Assert.Contains("Label Loading...", s.Screen);
		s.Run("frames 10");
		// After loading only movement and buy/deny controls remain, and the clone stands at (0, 1,
		// 10) facing 0.
		Assert.Equal("RepeatButton [goup]\nRepeatButton [godown]\nRepeatButton [goright]\nRepeatButton [goleft]\nButton [buy]\nButton [deny]", s.Screen);
		Pose(s, "36m(Clone)", 0, 1, 10, 0);
	}

	[Fact]
	public void PlacingThenBuyOrDeny() {
		var s = new Session("island");
		s.Enter("新游戏");
		s.Run("click housebutton", "click 4", "click buynow", "frames 10", "hold goup 10", "hold goleft 20", "click deny");
		Assert.Null(GameObject.Find("4m(Clone)"));
		Assert.Contains("Button [pit] 金钱:1000\nButton [pit] 经验:0/20\nButton [pit] inco/h:0", s.Screen);
		s.Run("click housebutton", "click 4", "click buynow", "frames 10", "hold goup 10", "hold goleft 20", "frames 1", "click buy");
		// Yaw starts at 180 and goleft turns one degree per frame, giving 160; goup moved the
		// building one unit along its facing while still at 180, from z 60 to 59.
		Pose(s, "1", 0, 10, 59, 160);
		// 4m costs 200 and gives 10 experience and 100 an hour.
		Assert.Contains("Button [pit] 金钱:800\nButton [pit] 经验:10/20\nButton [pit] inco/h:100", s.Screen);
		Assert.Equal("4m", PlayerPrefs.GetString("buildingname1", ""));
		Assert.Equal(160, PlayerPrefs.GetFloat("roy1", 0), 2);
		Buy(s, 0);
		// The second purchase reaches 20 experience and rank 2: 800 − 200 + 420 = 1020, with
		// experience reset to 0 of 35.
		Assert.Contains("Button [pit] 等级:2\nButton [pit] 金钱:1020\nButton [pit] 经验:0/35\nButton [pit] inco/h:200", s.Screen);
		Assert.Contains("Label 您已经升级！ 新的建筑已经被解锁 你获得了420金币奖励", s.Screen);
		Assert.Equal(2, PlayerPrefs.GetInt("buildingcounter", 0));
	}

	[Fact]
	public void PlacedBuildingMovedRestoredAndSold() {
		var s = new Session("island");
		s.Enter("新游戏");
		// Buy turns from 180, so buildings 1 to 3 face 190, 200 and 210.
		Buy(s, 10);
		Buy(s, 20);
		Buy(s, 30);
		s.Run("touch 2", "hold goup 10", "click deny");
		Pose(s, "2", 0, 10, 60, 200);
		s.Run("touch 2", "hold goup 10", "click buy", "frames 1");
		// goup moves one unit along the facing: at 200 degrees that is sin 200 ≈ −0.34 on x and
		// cos 200 ≈ −0.94 on z.
		Pose(s, "2", -0.34f, 10, 59.06f, 200);
		s.Run("touch 1", "click de");
		// Selling building 1 refunds 100, half its cost, and removes its income but not its
		// experience.
		Assert.Contains("Button [pit] 金钱:920\nButton [pit] 经验:10/35\nButton [pit] inco/h:200", s.Screen);
		Assert.Null(GameObject.Find("3"));
		// The highest-numbered building, 3, takes the sold building's number.
		Pose(s, "1", 0, 10, 60, 210);
		s.Run("touch 1", "hold goup 10", "click buy", "touch 1", "click de");
		// The one building left is the former number 2, which 继续 reloads with its moved pose.
		Assert.Equal(1, PlayerPrefs.GetInt("buildingcounter", 0));
		s.Run("click systemButton", "click 返回主菜单");
		s.Enter("继续");
		Pose(s, "1", -0.34f, 10, 59.06f, 200);
		Assert.Null(GameObject.Find("2"));

		s = new Session("island", "rank=3", "money=1000");
		s.Enter("继续");
		s.Run("click housebutton", "click 38", "click buynow", "frames 10", "click buy", "touch 1");
		Assert.Equal(GameObject.Find("1"), movecs.BigClone);
		Assert.Contains("Button [de]", s.Screen);
	}

	[Fact]
	public void ContinueRebuildsEveryBuildingAndTheIncome() {
		var s = new Session("island", "rank=2", "moneygetpers=0", "buildingcounter=2",
			"buildingname1=4m", "lox1=5", "loy1=10", "loz1=60", "roy1=190", "scx1=0.4", "scy1=0.4", "scz1=0.4",
			"buildingname2=36m", "lox2=-20", "loy2=1", "loz2=30", "roy2=45", "scx2=1", "scy2=1", "scz2=1");
		s.Enter("继续");
		// Position, yaw and scale come from each number's lox, loy, loz, roy and scx, scy, scz;
		// income is 100 + 150.
		Pose(s, "1", 5, 10, 60, 190);
		Pose(s, "2", -20, 1, 30, 45);
		Assert.Equal(0.4f, GameObject.Find("1").transform.localScale.x);
		Assert.Contains("Button [pit] inco/h:250", s.Screen);
		s.Run("click systemButton", "click 返回主菜单");
		s.Enter("新游戏");
		Assert.Null(GameObject.Find("1"));
		Assert.Contains("Button [pit] inco/h:0", s.Screen);
	}

	[Fact]
	public void SystemMenu() {
		var s = new Session("island", "money=300");
		s.Enter("继续");
		s.Run("click systemButton");
		Assert.Contains("Window [mywindow] 游 戏 菜 单\nButton [mybutton] 新游戏\nButton [mybutton] 继续\nButton [mybutton] 返回主菜单\nButton [mybutton] 帮助\nButton [mybutton] 退出游戏", s.Screen);
		Assert.DoesNotContain("Button [moneycollect]", s.Screen);
		s.Run("click 继续");
		Assert.Contains("Button [moneycollect]", s.Screen);
		s.Run("click systemButton", "click 帮助");
		Assert.Contains("Label [lable2] 游戏说明", s.Screen);
		s.Run("click returnbutton", "click 继续", "click systemButton", "click 新游戏");
		Assert.Equal("Loading", Engine.scene);
		s.Run("frames 12");
		Assert.Contains("Button [pit] 金钱:1000", s.Screen);
		s.Run("click systemButton", "click 返回主菜单");
		Assert.Equal("GolfStart", Engine.scene);
		s.Enter("继续");
		File.Delete(s.prefs);
		s.Run("click systemButton", "click 退出游戏");
		Assert.True(Engine.quit);
		Assert.StartsWith("timemark=", File.ReadAllText(s.prefs));
	}

	[Fact]
	public void AWarningStaysThreeSeconds() {
		var s = new Session("island");
		s.Enter("新游戏");
		s.Run("click housebutton", "click lock");
		// Real time passes here: the warning is still shown after two seconds and gone after a
		// little over three.
		Thread.Sleep(2000);
		s.Run("frames 1");
		Assert.Contains("Label 该建筑还未解锁", s.Screen);
		Thread.Sleep(1100);
		s.Run("frames 1");
		Assert.DoesNotContain("该建筑还未解锁", s.Screen);
	}
}
