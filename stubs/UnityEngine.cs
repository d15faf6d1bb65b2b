// エンジン（Unity）の代わりの簡単なスタンドイン。YouScript と例が呼ぶメンバーだけを持つ。
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public static class Time {
		/// <summary>
		/// This is a writable field here, while Unity's Time.deltaTime is read-only and comes from
		/// the engine.
		/// </summary>
		public static float deltaTime;		//前のフレームからの秒数（例が決める）
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		Vector3 euler;

		public Vector3 localPosition;

		//親はないので、ワールド座標はローカル座標と同じ
		public Vector3 position {
			get { return localPosition; }
		}

		//角度は 0 以上 360 未満にして持つ
		public Vector3 localEulerAngles {
			get { return euler; }
			set { euler = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		//y の角度 0 で +z、90 で +x を向く
		public Vector3 forward {
			get {
				double r = euler.y * Math.PI / 180;
				return new Vector3 ((float)Math.Sin (r), 0, (float)Math.Cos (r));
			}
		}

		static float Wrap (float a) {
			return ((a % 360) + 360) % 360;
		}
	}

	public class Animator : Component {
		public bool applyRootMotion;
		public string lastTrigger;		//最後に引いたトリガー（例が表示する）

		/// <summary>
		/// This only records the name and drives no state machine, unlike Unity, whose triggers
		/// change animation states.
		/// </summary>
		public void SetTrigger (string name) {
			lastTrigger = name;
		}
	}

	public class GameObject {
		static readonly List<GameObject> made = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();

		public string name;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			made.Add (this);
		}

		//同じ名前があれば新しく作ったほうを返す
		public static GameObject Find (string name) {
			return made.FindLast (o => o.name == name);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return null;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
