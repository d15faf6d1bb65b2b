/*
 * Each test runs a command script through Program.Run and reads the output, one "x z angle trigger
 * caption" line per wait. Positions and angles depend only on the commands, because Program fixes
 * each frame at 1/60 s. Most scripts begin with Walking, so lines[0] belongs to that first wait
 * and later indexes follow later kaitou changes.
 */
using System.IO;
using Xunit;


//例のシーンとコマンドでゴールを動かし、書かれた行を確かめる
public class YouScriptTests {

	/// <summary>
	/// Sets the maze origin to (0,0) at scale 1, puts the explorer at row 0 column 1 with KaitouF
	/// 2, then runs 60 frames.
	/// </summary>
	const string Walking = "generator 0 0 1\nkaitou 0 1 1 0 2\nwait 1\n";

	static string[] Run (string input) {
		StringWriter output = new StringWriter ();
		Program.Run (new StringReader (input), output);
		// TrimEnd drops the final newline, so there is no empty last entry.
		return output.ToString ().TrimEnd ().Split ('\n');
	}

	[Fact]
	public void StartTakesStartCellAndKihonResets () {
		//初回に到着すると Start で求めたスタートの位置に立つ
		Assert.Equal ("13.00 20.00 90.00 Banzai ゴールに到着しました",
			Run ("generator 10 20 1.5\nkaitou 3 4 1 0 0\nwait 0.1")[0]);

		// Each wait prints one line, so lines[1] comes after kihon and lines[2] comes after the
		// explorer moves.
		string[] lines = Run ("generator 10 20 1.5\nkaitou 3 4 1 0 1\nwait 0.1\nkihon\nwait 0.1\nkaitou 0 1 1 0 2\nwait 0.1");
		Assert.Equal ("13.00 20.00 180.00 Kihon 散策スタートボタンを押してください", lines[1]);
		Assert.Equal ("13.00 19.92 180.00 Walk 歩いています", lines[2]);
	}

	[Fact]
	public void FollowsExplorerOneChangeBehind () {
		// Five waits give five lines. Each expected line shows the goal acting on the kaitou
		// values one command earlier.
		string[] lines = Run (Walking + "kaitou 0 1 0 2 2\nwait 1\nkaitou 1 1 4 0 2\nwait 1\nkaitou 2 1 2 0 2\nwait 1\nkaitou 2 1 3 0 2\nwait 1");
		Assert.Equal (new[] {
			"2.00 -0.98 180.00 Walk 歩いています",
			"2.00 0.00 180.00 Yasumu 休んでいます",
			"2.98 0.00 90.00 Walk 歩いています",
			"2.00 2.98 0.00 Walk 歩いています",
			"1.02 4.00 270.00 Walk 歩いています",
		}, lines);
	}

	[Theory]
	[InlineData (0, "Nayamu 悩んでいます")]
	[InlineData (1, "Tewohuru 手をふっています")]
	[InlineData (2, "Yasumu 休んでいます")]
	[InlineData (3, "Sagasu なにか探しています")]
	[InlineData (7, "Odoru 踊っています")]
	public void PauseGestures (int dousa, string shown) {
		// The second wait gives 60 frames with the new dousa, and index 1 is that line.
		Assert.Equal ("2.00 0.00 180.00 " + shown, Run (Walking + "kaitou 0 1 0 " + dousa + " 2\nwait 1")[1]);
	}

	[Theory]
	[InlineData (4, "Denwa", "電話をしています")]
	[InlineData (5, "Sumaho", "スマホを扱っています")]
	[InlineData (6, "Memo", "メモを取っています")]
	public void TimedGesturesShowTheirCaptionAfterHolding (int dousa, string trigger, string caption) {
		// 5.4 s is 324 frames and 0.2 s is 12 more, so the caption changes from searching to the
		// gesture's own caption within that span, then holds.
		string[] lines = Run (Walking + "kaitou 0 1 0 " + dousa + " 2\nwait 5.4\nwait 0.2\nwait 1");
		Assert.Equal ("2.00 0.00 180.00 " + trigger + " なにか探しています", lines[1]);
		Assert.Equal ("2.00 0.00 180.00 " + trigger + " " + caption, lines[2]);
		Assert.Equal (lines[2], lines[3]);
	}

	[Fact]
	public void SurpriseIsAPause () {
		// 0.02 s rounds to a single frame, which is enough to leave the surprise and start
		// walking.
		string[] lines = Run (Walking + "kaitou 0 1 12 0 2\nwait 1\nkaitou 1 1 4 0 2\nwait 0.02");
		Assert.Equal ("2.00 0.00 180.00 Odoroku 驚いています", lines[1]);
		Assert.Equal ("2.00 0.00 90.00 Walk 歩いています", lines[2]);
	}

	[Theory]
	[InlineData (21, 4, "90.00")]
	[InlineData (22, 4, "270.00")]
	[InlineData (23, 8, "0.00")]
	public void PassingTurnsWalkAndTurn (int muki1, int seconds, string facing) {
		// After one frame the goal still faces 180, and the new facing shows only after the longer
		// wait.
		string[] lines = Run (Walking + "kaitou 0 1 0 0 2\nwait 1\nkaitou 0 1 " + muki1 + " 0 2\nwait 0.02\nwait " + seconds);
		Assert.Equal ("2.00 0.00 180.00 Walk 歩いています", lines[2]);
		Assert.Equal ("2.00 0.00 " + facing + " Walk 歩いています", lines[3]);
	}

	[Fact]
	public void ArrivalHappensOnceAndStopsFollowing () {
		//KaitouF が 0 のままなら次のフレームから歩き出す
		string[] lines = Run (Walking + "kaitou 1 1 4 0 0\nwait 1\nwait 1\nkaitou 2 1 2 0 1\nwait 1");
		// Both later lines match even with a new explorer position and KaitouF 1.
		Assert.Equal ("2.00 0.00 90.00 Banzai ゴールに到着しました", lines[1]);
		Assert.Equal (lines[1], lines[2]);
		Assert.Equal (lines[1], lines[3]);
	}
}
