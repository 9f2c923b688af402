// Stand-in for the Unity engine, not Unity itself: its objects, components and scene hierarchy, with only
// what the game's scripts and the host use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			((GameObject)obj).Kill();
		}

		public static Object Instantiate(Object original)
		{
			GameObject copy = ((GameObject)original).Clone(null);
			Engine.Wake(copy, true);
			return copy;
		}

		/// <summary>
		/// The rotation is ignored here, unlike Unity, which applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// The components of the given type on active objects, in the order their objects were made.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.sScene.Where(go => go.activeInHierarchy).SelectMany(go => go.mComponents).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal List<Component> mComponents = new List<Component>();
		internal bool mDestroyed;
		bool mActiveSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			mComponents.Add(transform);
			Engine.sScene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return mActiveSelf && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			mActiveSelf = value;
			if(!wasActive)
				Engine.Wake(this, true);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			mComponents.Add(component);
			if(activeInHierarchy)
				Engine.Awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return mComponents.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			if(!includeInactive && !activeInHierarchy)
				return new T[0];
			return mComponents.OfType<T>().Concat(transform.mChildren.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		/// <summary>
		/// Calls the named method on every component that has it; the host delivers touches and triggers so.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach(Component component in mComponents.ToArray())
				Engine.Call(component, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.sScene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.sScene.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		internal void Kill()
		{
			mDestroyed = true;
			Engine.sScene.Remove(this);
			if(transform.parent != null)
				transform.parent.mChildren.Remove(transform);
			foreach(Transform child in transform.mChildren.ToArray())
				child.gameObject.Kill();
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, mActiveSelf = mActiveSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach(Component component in mComponents.Where(c => c != transform))
				copy.mComponents.Add(component.CopyTo(copy));
			foreach(Transform child in transform.mChildren)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool mAwoken, mStarted;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.mAwoken = copy.mStarted = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Invoking(methodName, time));
		}

		IEnumerator Invoking(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> mChildren = new List<Transform>();
		Transform mParent;

		public Vector3 position
		{
			// This adds parent positions only and ignores the parents' scale and rotation, unlike
			// Unity.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		/// <summary>
		/// A new parent keeps the world position, as in Unity.
		/// </summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 worldPosition = position;
				if(mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if(mParent != null)
					mParent.mChildren.Add(this);
				position = worldPosition;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return mChildren.ToArray().GetEnumerator();
		}
	}
}
