// Stand-in for Unity 4's UnityEngine (no registry serves it): objects, components, and the
// components that only hold state. Plain C#; nothing is drawn or heard.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object {
	
	public string name;
	internal bool _destroyed;
	
	public static implicit operator bool (Object o) {
		return !ReferenceEquals(o, null) && !o._destroyed;
	}
	
	/// <summary>
	/// A destroyed object equals null, as in Unity.
	/// </summary>
	public static bool operator == (Object a, Object b) {
		if(!a || !b)
		{
			return !a && !b;
		}
		return ReferenceEquals(a, b);
	}
	
	public static bool operator != (Object a, Object b) {
		return !(a == b);
	}
	
	public override bool Equals (object o) {
		return base.Equals(o);
	}
	
	public override int GetHashCode () {
		return base.GetHashCode();
	}
	
	/// <summary>
	/// Keeps the target's GameObject when the next level loads.
	/// </summary>
	public static void DontDestroyOnLoad (Object target) {
		(target as GameObject ?? ((Component)target).gameObject)._keep = true;
	}
	
	/// <summary>
	/// Copies a GameObject and its components, named "X(Clone)", at the position given.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject source = (GameObject)original;
		GameObject copy = new GameObject(source.name + "(Clone)");
		copy.layer = source.layer;
		copy.transform.position = position;
		copy.transform.localScale = source.transform.localScale;
		foreach(Component component in source._components)
		{
			if(!(component is Transform))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.name = copy.name;
				clone.gameObject = copy;
				clone._awoken = clone._started = false;
				copy._components.Add(clone);
			}
		}
		return copy;
	}
}

public class GameObject : Object {
	
	internal static List<GameObject> _all = new List<GameObject>();
	internal List<Component> _components = new List<Component>();
	internal bool _keep;
	
	public int layer;
	public Transform transform;
	
	public GameObject gameObject { get { return this; } }
	
	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		_all.Add(this);
	}
	
	public T AddComponent<T> () where T : Component, new() {
		T component = new T();
		component.name = name;
		component.gameObject = this;
		_components.Add(component);
		return component;
	}
	
	public T GetComponent<T> () where T : Component {
		return (T)_components.Find(c => c is T);
	}
	
	/// <summary>
	/// The first live object of that name, in creation order.
	/// </summary>
	public static GameObject Find (string name) {
		return _all.Find(o => o.name == name);
	}
	
	/// <summary>
	/// Calls the method, private or not, on each component that has it; the value goes only to a
	/// method that takes one.
	/// </summary>
	public void SendMessage (string methodName, object value = null) {
		foreach(Component component in _components.ToArray())
		{
			component.Send(methodName, value);
		}
	}
}

public class Component : Object {
	
	public GameObject gameObject;
	internal bool _awoken;
	internal bool _started;
	
	public Transform transform { get { return gameObject.transform; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	
	public T GetComponent<T> () where T : Component {
		return gameObject.GetComponent<T>();
	}
	
	internal void Send (string methodName, object value) {
		MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if(method != null && this)
		{
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

public class Behaviour : Component {
}

public class MonoBehaviour : Behaviour {
}

/// <summary>
/// Has no parent: lossyScale is localScale.
/// </summary>
public class Transform : Component {
	
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Vector3 forward;
	
	public Vector3 lossyScale { get { return localScale; } }
	
	public void Translate (Vector3 translation) {
		position += translation;
	}
	
	public void LookAt (Vector3 worldPosition) {
		forward = Vector3.Normalize(worldPosition - position);
	}
}

public class Renderer : Component {
	public Material material;
}

public class Material : Object {
	public Color color;
	public Vector2 mainTextureScale;
}

public class TextMesh : Component {
}

public class GUIText : Behaviour {
	public Material material;
}

public class AudioSource : Behaviour {
	
	public bool isPlaying { get; private set; }
	
	public void Play () {
		isPlaying = true;
	}
	
	public void Stop () {
		isPlaying = false;
	}
}

public class ParticleSystem : Component {
	
	public bool isPlaying { get; private set; }
	
	public void Play () {
		isPlaying = true;
	}
	
	public void Stop () {
		isPlaying = false;
	}
	
	public void Clear () {
	}
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public Vector3 centerOfMass;
}

public class Texture : Object {
}

public class GUIStyle {
}
