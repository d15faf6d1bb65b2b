using UnityEngine;


//迷路を置く位置と大きさ
public class GeneratorScript : MonoBehaviour {

	/// <summary>
	/// These are set from a generator command, in this order.
	/// </summary>
	public float xOffset;		//迷路の原点（x）
	public float zOffset;		//迷路の原点（z）
	public float scale;			//通路の大きさ
}
