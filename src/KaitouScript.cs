using UnityEngine;


//探索者の状態
public class KaitouScript : MonoBehaviour {

	/// <summary>
	/// These are set from a kaitou command, in this order; the row comes before the column.
	/// </summary>
	public int Ky;			//探索者の座標（行）
	public int Kx;			//探索者の座標（列）
	public int muki1;		//探索者の向き
	public int dousa;		//行動ナンバー
	public int KaitouF;		//探索者の状態
}
