/*
 * Drives the golf program through Session, which resets the game's statics and seeds prefs from
 * its extra arguments, then checks recorded screen lines, Engine.scene and object positions. Tests
 * reach the course with 新游戏 or, from a seeded save, with 继续, and then send host commands such as
 * click, hold, slide, collide and frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GolfTests {
	static void Near(Vector3 expected, Vector3 actual) {
		// Passes when the vectors differ by less than 0.01 in length, and names both values on
		// failure.
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
	}

	static Vector3 Velocity() {
		return GameObject.Find("Golf").rigidbody.velocity;
	}

	[Fact]
	public void NewGameLoadsAFreshCourse() {
		// 新游戏 ignores the seeded station and totals, as hole 1 with zero strokes shows below.
		var s = new Session("golf", "station=5", "totalPar=9");
		s.Run("click 新游戏");
		Assert.Equal("Loading", Engine.scene);
		Assert.Contains("Label [loadinglabel] 加载中，请耐心等待(0%)", s.Screen);
		s.Run("frames 12");
		Assert.Equal("GolfCourse", Engine.scene);
		Assert.StartsWith("Box 第1洞  杆数：0  总杆数：0", s.Screen);
		Near(new Vector3(100, 10.96924f, 100), s.Where("Golf"));
	}

	[Fact]
	public void ContinueRestoresTheSavedGame() {
		// ballX, ballY and ballZ put the ball back exactly; no line seeds Win, so its spot follows
		// from the station alone.
		var s = new Session("golf", "station=3", "totalPar=7", "stationPar=2", "ballX=800", "ballY=11", "ballZ=150");
		s.Enter("继续");
		Assert.StartsWith("Box 第3洞  杆数：2  总杆数：7", s.Screen);
		Near(new Vector3(800, 11, 150), s.Where("Golf"));
		Near(new Vector3(800, 10, 200), s.Where("Win"));
	}

	[Fact]
	public void LoadingPercentRisesThenTheCourse() {
		var s = new Session("golf");
		s.Run("click 新游戏");
		for (int percent = 10; percent <= 90; percent += 10) {
			s.Run("frames 1");
			// Each frame adds 10%; after the ninth frame the scene is already GolfCourse, though
			// that frame drew 90%.
			Assert.Equal("DrawTexture loading background\nLabel [loadinglabel] 加载中，请耐心等待(" + percent + "%)", s.Screen);
		}
		Assert.Equal("GolfCourse", Engine.scene);
	}

	[Fact]
	public void StatusBarAndAiming() {
		var s = new Session("golf");
		s.Enter("新游戏");
		Assert.StartsWith("Box 第1洞  杆数：0  总杆数：0  角度：0  力度：1000\n", s.Screen);
		Transform aim = GameObject.Find("Empty").transform;
		// At the default rotation speed each held frame turns the aim one degree, so ten frames to
		// the left wrap 0 to 350, and D then takes 350 to 5 in 15 frames.
		s.Run("hold left 10", "frames 1");
		Assert.Equal(350, aim.rotation.eulerAngles.y, 2);
		s.Run("key D 15");
		Assert.Equal(5, aim.rotation.eulerAngles.y, 2);
		s.Run("hold right 5", "frames 1");
		Assert.Equal(10, aim.rotation.eulerAngles.y, 2);
		s.Run("key W 3");
		// W puts the aim one unit forward of the point five units above the ball; S puts it one
		// unit behind that point.
		Near(s.Where("Golf") + new Vector3(0, 5, 0) + aim.TransformDirection(Vector3.forward), aim.position);
		s.Run("key S 3");
		Near(s.Where("Golf") + new Vector3(0, 5, 0) - aim.TransformDirection(Vector3.forward), aim.position);
	}

	[Fact]
	public void HitPushesTheBallAlongTheAimAtTheAngle() {
		var s = new Session("golf");
		s.Enter("新游戏");
		s.Run("hold left 20", "slide 力度 2000", "slide 角度 0.5");
		Vector3 aim = GameObject.Find("Empty").transform.TransformDirection(Vector3.forward);
		Assert.Equal(340, GameObject.Find("Empty").transform.rotation.eulerAngles.y, 2);
		s.Run("click hit");
		// Speed is force/50, so 2000 gives 40, split by the 0.5 radian angle into cos along the
		// flattened aim and sin upward, then scaled once by 0.98.
		Near((new Vector3(aim.x, 0, aim.z) * 40 * (float)Math.Cos(0.5) + new Vector3(0, 40 * (float)Math.Sin(0.5), 0)) * 0.98f, Velocity());
		// 角度 shows whole degrees: 0.5 radians is about 28.6, shown as 28.
		Assert.StartsWith("Box 第1洞  杆数：1  总杆数：1  角度：28  力度：2000\n", s.Screen);
		Assert.Equal(Main.STAT_FLY, Main.stat);
		Assert.DoesNotContain("Button [hit]", s.Screen);
		Assert.DoesNotContain("RepeatButton [left]", s.Screen);
	}

	[Fact]
	public void TerrainFrictionStopsOnlyASlowBallThatTouchesIt() {
		var s = new Session("golf");
		s.Enter("新游戏");
		s.Run("slide 力度 100", "slide 角度 0.3", "click hit", "collide Golf Terrain", "frames 20");
		// Force 100 gives speed 2; 20 frames after touching Terrain the ball has still only
		// decayed, 22 factors of 0.98 since the hit.
		Assert.Equal(2 * Math.Pow(0.98, 22), Velocity().magnitude, 4);
		s.Run("frames 100");
		Near(Vector3.zero, Velocity());
		Assert.Equal(Main.STAT_READY, Main.stat);
		Assert.Contains("Button [hit]", s.Screen);
		s.Run("click hit", "leave Golf Terrain", "frames 100");
		Assert.False(Main.isTerrainCollision);
		// Off the terrain the flag is cleared and the ball only decays, 102 factors of 0.98,
		// without being stopped.
		Assert.Equal(2 * Math.Pow(0.98, 102), Velocity().magnitude, 4);
	}

	[Fact]
	public void WaterReturnsTheBallToTheShotsStart() {
		var s = new Session("golf");
		s.Enter("新游戏");
		// The first shot moves the ball off To1, so the water reset is checked against this shot's
		// start rather than the hole's.
		s.Run("slide 力度 100", "slide 角度 0.5", "click hit", "frames 150", "slide 力度 2000");
		Vector3 start = s.Where("Golf");
		Assert.True((start - s.Where("To1")).magnitude > 0.05f);
		s.Run("click hit", "frames 10");
		Assert.True((s.Where("Golf") - start).magnitude > 5);
		// DWater puts the ball back at rest where the shot began, and both strokes still count.
		s.Run("collide Golf DWater");
		Near(start, s.Where("Golf"));
		Near(Vector3.zero, Velocity());
		Assert.Contains("Button [hit]", s.Screen);
		Assert.StartsWith("Box 第1洞  杆数：2  总杆数：2", s.Screen);
	}

	[Fact]
	public void HoleInThenNextHole() {
		var s = new Session("golf");
		s.Enter("新游戏");
		s.Run("slide 力度 100", "click hit", "collide Golf DWater", "click hit", "collide Golf Win");
		Assert.Contains("Window [systemwindow]\nLabel [labelcenter] 成功\nLabel [labelcenter] 总杆数:2\nLabel [labelcenter] 第1洞:2\nButton [mybutton] 下一关", s.Screen);
		s.Run("leave Golf Win", "click 下一关");
		// The next hole keeps the total, restarts the stroke count, rests the ball at To2 and puts
		// Win one unit below Hole2.
		Assert.StartsWith("Box 第2洞  杆数：0  总杆数：2", s.Screen);
		Assert.DoesNotContain("下一关", s.Screen);
		Near(s.Where("To2"), s.Where("Golf"));
		Near(s.Where("Hole2") - new Vector3(0, 1, 0), s.Where("Win"));
		Near(Vector3.zero, Velocity());
	}

	[Fact]
	public void LastHoleRecordLandsInOrderAndOutlivesARestart() {
		var s = new Session("golf", "station=18", "totalPar=40", "name1=amy", "totalPar1=30", "name2=bo", "totalPar2=50");
		s.Enter("继续");
		s.Run("collide Golf Win");
		Assert.Contains("Window [systemwindow] 成功\nLabel [labelcenter] 总杆数：40\nLabel 恭喜您突破了记录！\nLabel 请输入您的尊姓大名：\nTextField\nButton [mybutton] 保存", s.Screen);
		// Opening and closing the system menu and the settings page meanwhile must keep the
		// pending name prompt.
		s.Run("click systemButton", "frames 3", "click 继续游戏", "click systemButton", "click 设置", "click 取消");
		s.Run("type \"ann lee\"", "click 保存");
		// Records stay sorted by total, lowest first; an empty slot shows no name and 999.
		Assert.Contains("Label amy：总杆数 30\nLabel ann lee：总杆数 40\nLabel bo：总杆数 50\nLabel ：总杆数 999\n", s.Screen);
		s.Run("click 返回主界面");
		Assert.Equal("GolfStart", Engine.scene);
		s.Run("click 退出游戏");
		s.Start("golf");
		// After a restart the space in the name reads back as '+'.
		Assert.Equal(new[] { "amy", "ann+lee", "bo", "" }, MainCameraGUI.names[1..5]);
		Assert.Equal(new[] { 30, 40, 50, 999 }, MainCameraGUI.totalPars[1..5]);

		// Against nine records of 20, a total of 40 ranks nowhere, so only the back button
		// follows.
		s = new Session("golf", "station=18", "totalPar=40", "totalPar1=20", "totalPar2=20", "totalPar3=20", "totalPar4=20", "totalPar5=20", "totalPar6=20", "totalPar7=20", "totalPar8=20", "totalPar9=20");
		s.Enter("继续");
		s.Run("collide Golf Win");
		Assert.Contains("Label [labelcenter] 总杆数：40\nButton [mybutton] 返回主界面", s.Screen);
	}

	[Fact]
	public void SettingsKeepTheRotationSpeed() {
		var s = new Session("golf");
		s.Enter("新游戏");
		s.Run("click systemButton");
		Assert.Contains("Window [systemWindow]\nButton [mybutton] 继续游戏\nButton [mybutton] 返回主菜单\nButton [mybutton] 设置\nButton [mybutton] 载入进度\nButton [mybutton] 保存进度\nButton [mybutton] 退出游戏", s.Screen);
		s.Run("click 继续游戏");
		Assert.Contains("Button [hit]", s.Screen);
		s.Run("click systemButton", "click 设置", "slide 旋转速度: 20", "click 取消");
		Assert.Equal(50, Main.rotV);
		s.Run("click systemButton", "click 设置", "slide 旋转速度: 100", "click 确定", "hold left 2", "frames 1");
		Assert.Equal(100, Main.rotV);
		// At 100 each held frame turns two degrees, so two frames to the left give 356.
		Assert.Equal(356, GameObject.Find("Empty").transform.rotation.eulerAngles.y, 2);
		s.Run("click systemButton", "click 退出游戏");
		Assert.Contains("rotV=100", File.ReadAllLines(s.prefs));
	}

	[Fact]
	public void SaveThenLoadBringsBackHoleStrokesAndBall() {
		var s = new Session("golf");
		s.Enter("新游戏");
		s.Run("click hit", "collide Golf Win", "click 下一关", "click hit", "frames 5");
		s.Run("click systemButton", "click 保存进度");
		Vector3 velocity = Velocity(), saved = s.Where("Golf") - velocity * 0.02f;
		s.Run("frames 20", "click systemButton", "click 返回主菜单");
		Assert.Equal("GolfStart", Engine.scene);
		s.Enter("新游戏");
		Assert.StartsWith("Box 第1洞  杆数：0  总杆数：0", s.Screen);
		s.Run("click systemButton", "click 载入进度");
		Assert.StartsWith("Box 第2洞  杆数：1  总杆数：2", s.Screen);
		// Loading is expected to put the ball back where it was drawn at the save, which saved
		// plus the 0.02 step gives, and to restore its velocity.
		Near(saved + velocity * 0.02f, s.Where("Golf"));
		Near(velocity, Velocity());
		// stationPars[0] keeps hole 1's single stroke, which the total of 2 includes.
		Assert.Equal(1, Main.stationPars[0]);
	}

	[Fact]
	public void TrackBringsTheAimToTheBall() {
		var s = new Session("golf");
		s.Enter("新游戏");
		s.Run("click hit", "frames 50");
		Assert.True((s.Where("Empty") - s.Where("Golf")).magnitude > 10);
		s.Run("click track");
		// track moves the aim onto the ball, one 0.02 velocity step behind where it is drawn.
		Near(s.Where("Golf") - Velocity() * 0.02f, s.Where("Empty"));
	}

	[Fact]
	public void MapShowsBallHoleAndArrow() {
		var s = new Session("golf");
		s.Enter("新游戏");
		Assert.DoesNotContain("DrawTexture map", s.Screen);
		s.Run("click map");
		Assert.Contains("DrawTexture map\nDrawTexture hole", s.Screen);
		Assert.StartsWith("GL triangle (", s.Screen);
		s.Run("click hit");
		Assert.Contains("DrawTexture map\nDrawTexture map_cube\nDrawTexture hole", s.Screen);
		Assert.DoesNotContain("GL triangle", s.Screen);
		s.Run("click map");
		Assert.DoesNotContain("DrawTexture", s.Screen);
	}

	[Fact]
	public void RenderTextureBoxAndConstsRunWithTheCourse() {
		var s = new Session("golf");
		Consts.stat = Consts.STAT_SUCCESS;
		s.Enter("新游戏");
		Assert.EndsWith("Button [map]\nBox renderTexture", s.Screen);
		Assert.Equal(Consts.STAT_READY, Consts.stat);
		Consts.stat = Consts.STAT_SUCCESS;
		s.Run("frames 1");
		// Entering the course reset Consts.stat to ready; setting success again shows on the next
		// frame as a Success box after the render texture box.
		Assert.EndsWith("Box renderTexture\nBox Success", s.Screen);
	}
}
