// Stand-in for the Unity engine's objects and components: only the members the scripts, the
// example and the tests call, with the behaviours listed in shared/design.md.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var clone = ((GameObject)original).Clone(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object o) { if (o is GameObject g && g) Host.destroyed.Add(g); }

		public static void DontDestroyOnLoad(Object o) { if (o is GameObject g) g.kept = true; }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SendMessage(string method, object arg = null) {
			if (!activeInHierarchy) return;
			var receivers = components.Where(c => Host.Has(c, method)).ToList();
			if (receivers.Count == 0) Debug.Log("Error: SendMessage " + method + " has no receiver on " + name);
			foreach (var c in receivers) Host.Call(c, method, arg);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		internal GameObject Clone(string cloneName) {
			var clone = new GameObject(cloneName) { tag = tag, active = active };
			clone.transform.localScale = transform.localScale;
			foreach (var c in components.Where(c => !(c is Transform))) {
				var copy = (Component)c.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour b) b.awoken = b.started = false;
				clone.components.Add(copy);
			}
			foreach (var child in transform.children) child.gameObject.Clone(child.name).transform.parent = clone.transform;
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public void SendMessage(string method, object arg = null) => gameObject.SendMessage(method, arg);
		internal object Copy() => MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) Host.coroutines.Add((this, routine));
		}

		public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);

		public void InvokeRepeating(string method, float delay, float rate) => Host.invokes.Add((this, method, Host.time + delay, rate));
		public void CancelInvoke(string method) => Host.invokes.RemoveAll(i => i.owner == this && i.method == method);
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public int childCount => children.Count;
		public Transform root => parent == null ? this : parent.root;
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string childName) => children.FirstOrDefault(c => c.name == childName);
		public bool IsChildOf(Transform other) => this == other || (parent != null && parent.IsChildOf(other));

		public void LookAt(Transform target) {
			if (target.position != position) rotation = Quaternion.LookRotation(target.position - position);
		}
	}

	public class Camera : Behaviour {
		public static Camera[] allCameras => Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray();
		public Ray ScreenPointToRay(Vector3 position) => new Ray();
	}

	public struct Ray { }

	public struct RaycastHit { }

	public class Collider : Component { }

	public class AudioSource : Behaviour {
		public void Play() => Debug.Log("AudioSource.Play: " + name);
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AsyncOperation { }
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
