/*
 * Drives a maze character that mirrors the searcher object "Kaitou" each frame. Cell offsets and
 * scale come from the "Generator" object's GeneratorScript; the searcher's cell, facing code,
 * action code and state come from KaitouScript. From these it sets its own position, rotation,
 * animator triggers and the "Comment" UI text. KKy, KKx and mmuki1 hold the cell and facing seen
 * on the last handled frame, so unchanged input only continues an ongoing turn, move or timer,
 * while changed input re-places or re-animates it. Setting Ykihon to 1 or more resets it to the
 * start cell on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class YouScript : MonoBehaviour {

	/// <summary>
	/// Found by name in Start; Update assumes all four exist and carry the components it reads.
	/// </summary>
	GameObject gene, meiro, kaitou, comment;

	/// <summary>
	/// Starting at -1 keeps the first Update from matching the searcher's cell, so it takes the
	/// placement branch.
	/// </summary>
	int KKy= -1;
	int KKx= -1;
	public int mmuki1 = -1;

	/// <summary>
	/// x and z hold the world target of a cell, recomputed only in some branches of Update.
	/// </summary>
	float x, z, ry;
	public int Ykihon;
	/// <summary>
	/// -1 after arrival, 0 after a still animation, 1 while walking; the walk trigger fires only
	/// from 0, so it is not retriggered while walking.
	/// </summary>
	int Ydousa= -1;

	/// <summary>
	/// -1 means no timer; it is set to 0 when the phone, smartphone or memo animation starts and
	/// then counts seconds.
	/// </summary>
	float Tdousa = -1;

	// Use this for initialization
	void Start () {
		gene = GameObject.Find ("Generator");
		meiro = GameObject.Find ("Meiro");
		kaitou = GameObject.Find ("Kaitou");

		// Root motion is off so clips do not move the transform; position comes only from this
		// script.
		GetComponent<Animator>().applyRootMotion = false;


		//ゴールの初期位置と向きを求める
		float zOffset1 = gene.GetComponent<GeneratorScript> ().zOffset;
		float xOffset1 = gene.GetComponent<GeneratorScript>().xOffset;
		float scale1 = gene.GetComponent<GeneratorScript>().scale;

		int ytate = 0;		//ゴールの座標（行）
		int yyoko = 1;			//ゴール座標（列）

		x = xOffset1;
		z = zOffset1;
		// Cells are two scale units apart: column 1, row 0 with scale 1.5 gives x = xOffset + 3
		// and z = zOffset.
		x = x + (yyoko * scale1 * 2);
		z = z + (ytate * scale1 * 2);

		Ykihon= 0;
		Ydousa = -1;
		comment = GameObject.Find ("Comment");

		Tdousa = -1;
	}
	
	// Update is called once per frame
	void Update () {

		//通路番号を求める
		float zOffset = gene.GetComponent<GeneratorScript> ().zOffset;
		// Read every frame rather than cached in Start.
		float xOffset = gene.GetComponent<GeneratorScript>().xOffset;
		float scale = gene.GetComponent<GeneratorScript>().scale;


		int muki1 = kaitou.GetComponent<KaitouScript>().muki1;			//探索者の向き
		int ytate = kaitou.GetComponent<KaitouScript>().Ky;				//ゴール座標（行）
		int yyoko = kaitou.GetComponent<KaitouScript>().Kx;				//ゴール座標（列）
		int KaitouF = kaitou.GetComponent<KaitouScript>().KaitouF;		//探索者の状態


		//ゴールの初期位置と向きを求める
		if (Ykihon >= 1) {
			yyoko = 1;
			ytate = 0;

			x = xOffset;
			z = zOffset;
			x = x + (yyoko * scale * 2);
			z = z + (ytate * scale * 2);

			transform.localPosition = new Vector3(x, 0, z);
			transform.localEulerAngles = new Vector3(0, 180, 0);

			GetComponent<Animator>().SetTrigger ("Kihon");
			comment.GetComponent<Text>().text = "散策スタートボタンを押してください";

			// Cleared so the reset runs once; the return skips storing KKy, KKx and mmuki1.
			Ykihon = 0;
			return;
		}


		//探索者が探索中で、ゴールが探索者を見つけていない場合
		if (KaitouF == 2 || KaitouF == 0) {

			// Same cell and facing as the last handled frame, so only ongoing effects run.
			if (KKy == ytate && KKx == yyoko && mmuki1 == muki1) {

				int dousa = kaitou.GetComponent<KaitouScript>().dousa;		//行動ナンバー


				// Tdousa is not -1 only after action 4, 5 or 6 started it; after 5.5 s the generic
				// text set at trigger time is replaced by the action's own text and the timer
				// stops.
				if (Tdousa != -1 && muki1 == 0) {			//探索者と出会った時
					if (dousa == 4 || dousa == 5 || dousa == 6) {		//電話、スマホ、メモを見ているときには

						Tdousa += Time.deltaTime;					//5.5秒間コメント表示を保持
						if (Tdousa > 5.5) {
							if (dousa == 4) {
								comment.GetComponent<Text>().text = "電話をしています";
							}
							if (dousa == 5) {
								comment.GetComponent<Text>().text = "スマホを扱っています";
							}
							if (dousa == 6) {
								comment.GetComponent<Text>().text = "メモを取っています";
							}
							Tdousa = -1;
						}
						return;
					}
				}
				if (muki1 > 20) {		//すれ違う時はすれ違った方向を向く
					float y1 = transform.localEulerAngles.y;		//現在の向き

					// 90 * deltaTime / 4 is 22.5 degrees per second, about 4 s for 90 degrees; the
					// reversal below uses 180 / 8, the same rate over 8 s.
					float P1 = 90 * Time.deltaTime / 4;		//移動量

					//左に90度回転
					if (muki1 == 21) {
						transform.localEulerAngles = new Vector3(0, y1 - P1, 0);
					}
					//右に90度回転
					if (muki1 == 22) {
						transform.localEulerAngles = new Vector3(0, y1 + P1, 0);
					}
					//反転
					if (muki1 == 23) {
						P1 = 180 * Time.deltaTime / 8; 
						transform.localEulerAngles = new Vector3(0, y1 - P1, 0);
					}
					return;
				}

				if (mmuki1 != -1) {			//初回（探索者左右半往復していた場合）以外

					//通路で停止しているとき
					if (muki1 == 1 || muki1 == 2 || muki1 == 3 || muki1 == 4) {

						// Moves one unit per second along the current facing.
						Vector3 vec1 = transform.forward * Time.deltaTime;			//向いている方向への速度
						transform.localPosition = transform.position + vec1;		//ローカルの移動先の座標
					}
				}
				return;
			} else {

				// Snaps to x and z from the previous placement, since they are recomputed only
				// further down.
				transform.localPosition = new Vector3(x, 0, z);		//回転に応じて移動

				//探索者とすれ違って場合
				if (muki1 > 20) {
					if (muki1 == 21) {
						if (Ydousa == 0) {								//停止中
							GetComponent<Animator>().SetTrigger ("Walk");
							comment.GetComponent<Text>().text = "歩いています";
							Ydousa = 1;
						}
					}
					if (muki1 == 22) {
						if (Ydousa == 0) {								//停止中
							GetComponent<Animator>().SetTrigger ("Walk");
							comment.GetComponent<Text>().text = "歩いています";
							Ydousa = 1;
						}
					}

					if (muki1 == 23) {
						if (Ydousa == 0) {								//停止中
							GetComponent<Animator>().SetTrigger ("Walk");
							comment.GetComponent<Text>().text = "歩いています";
							Ydousa = 1;
						}
					}

					// Storing state here returns before x and z are recomputed for the new cell.
					mmuki1 = muki1;
					KKy = ytate;
					KKx = yyoko;
					return;
				}

				x = xOffset;
				z = zOffset;
				x = x + (yyoko * scale * 2);
				z = z + (ytate * scale * 2);

				ry = 0;

				//探索者とゴールが出会った時
				if (KaitouF == 0) {
					// Writing -1 to KaitouF keeps later frames out of this whole block, which
					// needs 2 or 0.
					transform.localEulerAngles = new Vector3(0, 90, 0);		//右を向く
					GetComponent<Animator>().SetTrigger ("Banzai");		//ばんざいをさせる

					kaitou.GetComponent<KaitouScript>().KaitouF = -1;		//出会えたことを探索者に伝える
					comment.GetComponent<Text>().text = "ゴールに到着しました";		//コメント表示
					Ydousa = -1;

				} else {

					//探索者の状態に応じて動作をさせる
					if (muki1 == 0) {
						if (kaitou.GetComponent<KaitouScript>().dousa == 0) {
							GetComponent<Animator>().SetTrigger ("Nayamu");
							comment.GetComponent<Text>().text = "悩んでいます";
						}
						if (kaitou.GetComponent<KaitouScript>().dousa == 1) {
							GetComponent<Animator>().SetTrigger ("Tewohuru");
							comment.GetComponent<Text>().text = "手をふっています";
						}
						if (kaitou.GetComponent<KaitouScript>().dousa == 2) {
							GetComponent<Animator>().SetTrigger ("Yasumu");
							comment.GetComponent<Text>().text = "休んでいます";
						}
						if (kaitou.GetComponent<KaitouScript>().dousa == 3) {
							GetComponent<Animator>().SetTrigger ("Sagasu");
							comment.GetComponent<Text>().text = "なにか探しています";
						}
						if (kaitou.GetComponent<KaitouScript>().dousa == 4) {
							GetComponent<Animator>().SetTrigger ("Denwa");
							comment.GetComponent<Text>().text = "なにか探しています";
							Tdousa = 0;
						}
						if (kaitou.GetComponent<KaitouScript>().dousa == 5) {
							GetComponent<Animator>().SetTrigger ("Sumaho");
							comment.GetComponent<Text>().text = "なにか探しています";
							Tdousa = 0;
						}
						if (kaitou.GetComponent<KaitouScript>().dousa == 6) {
							GetComponent<Animator>().SetTrigger ("Memo");
							comment.GetComponent<Text>().text = "なにか探しています";
							Tdousa = 0;
						}
						if (kaitou.GetComponent<KaitouScript>().dousa == 7) {
							GetComponent<Animator>().SetTrigger ("Odoru");
							comment.GetComponent<Text>().text = "踊っています";
						}

						Ydousa = 0;
					}

					//探索者の向きに応じて回転させる
					if (muki1 == 1) {
						// Facing codes map to yaw: 1 to 180, 2 to 0, 3 to 270, 4 to 90.
						ry = 180;
						transform.localEulerAngles = new Vector3(0,ry,0);
					}
					if (muki1 == 2) {
						ry = 0;
						transform.localEulerAngles = new Vector3(0,ry,0);
					}
					if (muki1 == 3) {
						ry = 270;
						transform.localEulerAngles = new Vector3(0,ry,0);
					}
					if (muki1 == 4) {
						ry = 90;
						transform.localEulerAngles = new Vector3(0,ry,0);
					}

					//探索者が驚いたら
					if (muki1 == 11 || muki1 == 12 || muki1 == 13 || muki1 == 14) {
						GetComponent<Animator>().SetTrigger ("Odoroku");		//驚く仕草		
						comment.GetComponent<Text>().text = "驚いています";		
						Ydousa = 0;
					}

					//探索者が左右半往復している場合
					if (mmuki1 == -1) {

						// With no facing stored yet, the character is put back at the start cell
						// and walks.
						yyoko = 1;		//ゴール座標（列）
						ytate = 0;		//ゴール座標（行）

						x = xOffset;
						z = zOffset;
						x = x + (yyoko * scale * 2);
						z = z + (ytate * scale * 2);

						transform.localPosition = new Vector3(x, 0, z);

						GetComponent<Animator>().SetTrigger ("Walk");
						comment.GetComponent<Text>().text = "歩いています";
						Ydousa = 1;

					}


					//初回以外で通路で停止している場合
					if (muki1 == 1 || muki1 == 2 || muki1 == 3 || muki1 == 4) {
						if (Ydousa == 0) {									//停止中
							GetComponent<Animator>().SetTrigger ("Walk");
							comment.GetComponent<Text>().text = "歩いています";
							Ydousa = 1;
						}
					}
				}
			}


			// Reached only through the else branch, since the matching branch always returns
			// first.
			mmuki1 = muki1;
			KKy = ytate;					//画面表示のための行
			KKx = yyoko;					//画面表示のための列
		}
	}
}
