/*
 * Checks the start menu both programs share: its five buttons, the help and credits pages
 * returning to it, and quitting writing the prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {
	const string Menu = "DrawTexture menu background\nButton [mybutton] 新游戏\nButton [mybutton] 继续\nButton [mybutton] 帮助\nButton [mybutton] 开发名单\nButton [mybutton] 退出游戏";

	[Fact]
	public void MenuShowsItsFiveButtons() {
		// The island program opens on the same menu text as golf.
		Assert.Equal(Menu, new Session("island").Screen);
	}

	[Fact]
	public void HelpPageAndBack() {
		var s = new Session("golf");
		s.Run("click 帮助");
		Assert.Contains("Window [mywindow]\nLabel [lable2] 游戏说明\nLabel [lable3] 1.状态显示", s.Screen);
		Assert.Contains("Button [help7]", s.Screen);
		s.Run("click returnbutton");
		Assert.Equal(Menu, s.Screen);
	}

	[Fact]
	public void CreditsAndBack() {
		var s = new Session("golf");
		s.Run("click 开发名单");
		Assert.Contains("Window [mywindow] 开 发 名 单\nLabel [lable2] 游戏由HWD开发\nLabel [lable2] 同时感谢ZQ同学的大力支持\nButton [returnbutton]", s.Screen);
		s.Run("click returnbutton");
		Assert.Equal(Menu, s.Screen);
	}

	[Fact]
	public void QuitWritesThePrefs() {
		var s = new Session("golf", "rotV=70");
		File.Delete(s.prefs);
		s.Run("click 退出游戏");
		Assert.True(Engine.quit);
		// The file was deleted first, so this sees only what quitting wrote: the seeded line
		// unchanged.
		Assert.Equal(new[] { "rotV=70" }, File.ReadAllLines(s.prefs));
	}
}
