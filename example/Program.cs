// エンジンの代わりにシーンを作り、YouScript の Start と Update を呼ぶ例
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;


public static class Program {

	public static void Main () {
		Run (Console.In, Console.Out);
	}

	//一行ずつコマンドを読み、wait のたびにゴールの位置、向き、トリガー、コメントを書く
	public static void Run (TextReader input, TextWriter output) {
		// The Generator, Kaitou and Comment objects are created before YouScript, and Start is
		// only called later, inside the first wait.
		GeneratorScript gene = new GameObject ("Generator").AddComponent<GeneratorScript> ();
		KaitouScript kaitou = new GameObject ("Kaitou").AddComponent<KaitouScript> ();
		Text comment = new GameObject ("Comment").AddComponent<Text> ();
		GameObject goal = new GameObject ("You");
		Animator animator = goal.AddComponent<Animator> ();
		YouScript you = goal.AddComponent<YouScript> ();
		bool started = false;
		// With a fixed step of 1/60 s, a wait of N seconds becomes N×60 Update calls, so the
		// printed positions come out the same on every run.
		Time.deltaTime = 1f / 60;		//1/60 秒ごとのフレーム

		string line;
		while ((line = input.ReadLine ()) != null) {
			// A null separator splits on any whitespace, and empty entries are dropped. Commands
			// that are not known are skipped, and a command with too few words throws.
			string[] w = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) {
				continue;
			}
			if (w[0] == "generator") {
				gene.xOffset = float.Parse (w[1], CultureInfo.InvariantCulture);
				gene.zOffset = float.Parse (w[2], CultureInfo.InvariantCulture);
				gene.scale = float.Parse (w[3], CultureInfo.InvariantCulture);
			}
			if (w[0] == "kaitou") {
				kaitou.Ky = int.Parse (w[1]);
				kaitou.Kx = int.Parse (w[2]);
				kaitou.muki1 = int.Parse (w[3]);
				kaitou.dousa = int.Parse (w[4]);
				kaitou.KaitouF = int.Parse (w[5]);
			}
			if (w[0] == "kihon") {
				you.Ykihon = 1;
			}
			if (w[0] == "wait") {
				// Math.Round rounds halves to even: "wait 0.1" gives 6 frames, "wait 0.02" gives
				// 1.2, so 1, and "wait 0.025" gives 2.
				int frames = (int)Math.Round (double.Parse (w[1], CultureInfo.InvariantCulture) * 60);
				for (int i = 0; i < frames; i++) {
					// Start runs on the first frame of the first wait, so only the generator and
					// kaitou values set before that wait reach it.
					if (!started) {
						Call (you, "Start");
						started = true;
					}
					Call (you, "Update");
				}
				Vector3 p = goal.transform.localPosition;
				output.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0:F2} {1:F2} {2:F2} {3} {4}",
					p.x, p.z, goal.transform.localEulerAngles.y, animator.lastTrigger, comment.text));
			}
		}
	}

	//エンジンと同じく、非公開のメソッドを名前で呼ぶ
	static void Call (MonoBehaviour script, string name) {
		// Only non-public instance methods are found, so a public or missing Start/Update gives
		// null here and Invoke throws.
		script.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (script, null);
	}
}
