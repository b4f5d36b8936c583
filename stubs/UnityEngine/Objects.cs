/*
 * Stands in for Unity 4's engine, which can't run here: game objects, their components and the
 * scripts' base class, with only the members that the game's scripts call. The player (the
 * stand-in for the Unity player) builds the scenes and drives the frames; the members marked
 * "host" are its side and not Unity's.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }
	}

	public class GameObject : Object {
		// host: the objects of the loaded scene, in the order they were made
		public static List<GameObject> scene = new List<GameObject>();
		// host: the components, in the order they were added
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			AddComponent<Renderer>();
			scene.Add(this);
		}

		public static GameObject Find(string name) {
			return scene.Find(o => o.name == name);
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components) {
				if(c is T) return (T)c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Camera camera { get { return gameObject.camera; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class Transform : Component {
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public void Rotate(Vector3 axis, float angle) {
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}
	}

	public class Material {
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material material { get; set; } = new Material();
	}

	public class Camera : Component {
		// The loaded scene's camera; the host sets it.
		public static Camera main { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;

		float unit { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}
	}

	public class Collider2D : Component {
		public bool isTrigger { get; set; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 center { get; set; }
		public Vector2 size { get; set; } = new Vector2(1, 1);
	}

	public class TextMesh : Component {
		public string text { get; set; }
	}

	public class AudioClip : Object {
	}

	public class Font : Object {
	}
}
