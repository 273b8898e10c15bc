// A plain stand-in for the Unity engine: only the members that spawnMenu.cs and example/ call.
// It prints the engine's own actions (sound, scene load, quit).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Ray
	{
		public Vector3 origin;

		public Vector3 direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Object
	{
		// The loaded scene's root objects, which raycasts search; prefabs are not in it.
		public static readonly List<Transform> scene = new List<Transform>();

		public string name;

		/// <summary>
		/// The rotation is ignored in this stub, unlike Unity, which applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Transform copy = ((Component)original).transform.Copy();
			copy.name = original.name + "(Clone)";
			copy.position = position;
			scene.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Component : Object
	{
		public Transform transform { get; internal set; }

		internal Component CopyTo(Transform owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.transform = owner;
			return copy;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return transform.components.Where(type.IsInstanceOfType).Concat(transform.children.SelectMany(child => child.GetComponentsInChildren(type))).ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentsInChildren(type).FirstOrDefault();
		}
	}

	// Here the Transform is the object itself: it holds the name, tag, components and children.
	public class Transform : Component
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		internal readonly List<Transform> children = new List<Transform>();

		private Transform parentNode;

		public Vector3 localPosition;

		public Transform(string name)
		{
			this.name = name;
			transform = this;
			components.Add(this);
		}

		public Vector3 position
		{
			get
			{
				return parentNode == null ? localPosition : parentNode.position + localPosition;
			}
			set
			{
				localPosition = parentNode == null ? value : value - parentNode.position;
			}
		}

		// Keeps the local position, as the engine's SetParent(parent, false).
		public void SetParent(Transform parent)
		{
			// The node is not removed from an earlier parent's children here, unlike Unity, which
			// detaches it first.
			parentNode = parent;
			parent.children.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.transform = this;
			components.Add(component);
			return component;
		}

		public void Translate(float x, float y, float z)
		{
			localPosition += new Vector3(x, y, z);
		}

		internal Transform Copy()
		{
			Transform copy = new Transform(name) { tag = tag, localPosition = localPosition };
			copy.components.AddRange(components.Where(component => component != this).Select(component => component.CopyTo(copy)));
			foreach (Transform child in children)
			{
				child.Copy().SetParent(copy);
			}
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class BoxCollider : Component
	{
		public Vector3 size;

		// How far along the ray it crosses the box's middle plane inside the box, else infinity.
		internal float Distance(Ray ray)
		{
			Vector3 centre = transform.position;
			float distance = (centre.z - ray.origin.z) / ray.direction.z;
			float x = ray.origin.x + ray.direction.x * distance - centre.x;
			float y = ray.origin.y + ray.direction.y * distance - centre.y;
			return distance >= 0f && Math.Abs(x) <= size.x / 2f && Math.Abs(y) <= size.y / 2f ? distance : float.PositiveInfinity;
		}
	}

	// Orthographic, looking along +z; orthographicSize is half the view's height.
	public class Camera
	{
		public static Camera main;

		public Vector3 position;

		public float orthographicSize;

		public int pixelWidth;

		public int pixelHeight;

		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			float height = 2f * orthographicSize;
			float width = height * pixelWidth / pixelHeight;
			return new Vector3(position.x + (point.x - 0.5f) * width, position.y + (point.y - 0.5f) * height, position.z + point.z);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray { origin = ViewportToWorldPoint(new Vector3(point.x / pixelWidth, point.y / pixelHeight)), direction = new Vector3(0f, 0f, 1f) };
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Only BoxColliders under the scene's roots are tested in this stub, each as a flat
		/// rectangle at its centre's depth, unlike Unity, which tests every collider's full shape.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			BoxCollider nearest = Object.scene.SelectMany(root => root.GetComponentsInChildren(typeof(BoxCollider))).Cast<BoxCollider>()
				.Where(box => box.Distance(ray) < float.PositiveInfinity).OrderBy(box => box.Distance(ray)).FirstOrDefault();
			hitInfo = new RaycastHit { transform = nearest == null ? null : nearest.transform };
			return nearest != null;
		}
	}

	// Screen pixels from the bottom left; the start sets these for the one frame of a click.
	public static class Input
	{
		public static Vector3 mousePosition;

		public static int buttonDownThisFrame = -1;

		public static bool GetMouseButtonDown(int button)
		{
			return button == buttonDownThisFrame;
		}
	}

	// Kept in memory; Load reads a key=value file, and only Save writes it.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		private static string path;

		public static void Load(string file)
		{
			path = file;
			values.Clear();
			foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
			{
				string[] pair = line.Split('=');
				values[pair[0]] = int.Parse(pair[1]);
			}
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource
	{
		/// <summary>
		/// This stub only prints a line, unlike Unity, which plays the clip from a temporary
		/// object.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound " + clip.name + " at " + position);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Prints the name instead of loading the scene, as Unity does.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("load scene " + name);
		}

		/// <summary>
		/// Prints only, where Unity closes the running player.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("quit");
		}
	}
}
