// Stand-in for the Unity engine, which is the host and is not rebuilt here: a plain list of scene
// objects with just the members that the canvas scripts and the example call. The ad and sign-in
// namespaces are empty: the scripts name them in using lines and call nothing in them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;

		public static implicit operator bool(Object obj) {
			return obj != null;
		}

		public static void Destroy(Object obj) {
			GameObject.sceneObjects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object {
		public static readonly List<GameObject> sceneObjects = new List<GameObject>();
		public string tag;
		public Transform transform;
		private bool active = true;
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			sceneObjects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value) {
			active = value;
		}

		public static GameObject Find(string name) {
			return sceneObjects.Find(obj => obj.active && obj.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return sceneObjects.FindAll(obj => obj.active && obj.tag == tag).ToArray();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++) {
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponentInChildren<T>() where T : Component {
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Transform : Component {
		public Vector3 localScale = Vector3.one;
		public Transform parent;
		public readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent) {
			parent = newParent;
			newParent.children.Add(this);
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1f;
	}

	public class Sprite : Object {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

		public static Vector3 operator *(Vector3 v, float d) {
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	/// <summary>The host sets deltaTime before each frame.</summary>
	public static class Time {
		public static float deltaTime;
	}

	public static class Mathf {
		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}

	/// <summary>
	/// Loads an object named after the file when a file of that path, any extension, lies under
	/// the build output's Resources folder; else null, as Unity does.
	/// </summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object, new() {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Path.GetFileName(path);
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, file + ".*").Length == 0) {
				return null;
			}
			return new T { name = file };
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour {
		public float value;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {
}

namespace UnityEngine.Advertisements {
}

namespace GooglePlayGames {
}

namespace GooglePlayGames.BasicApi {
}
