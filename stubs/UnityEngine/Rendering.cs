// A stand-in for the Unity engine: renderers, meshes, cameras and animators, with nothing drawn,
// written from what src/ calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Something drawn: whether it is shown, and its order among the sprites.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;

		/// <summary>
		/// Shown, active and with its position inside the main camera's orthographic view.
		/// </summary>
		public bool isVisible
		{
			get
			{
				Camera camera = Camera.main;
				if (!enabled || !gameObject.activeInHierarchy || camera == null)
				{
					return false;
				}
				Vector3 offset = transform.position - camera.transform.position;
				return Mathf.Abs(offset.x) <= camera.orthographicSize * camera.aspect && Mathf.Abs(offset.y) <= camera.orthographicSize;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
	}

	/// <summary>
	/// A UI element's renderer; only its alpha is kept.
	/// </summary>
	public class CanvasRenderer : Component
	{
		private float _alpha = 1;

		public void SetAlpha(float alpha) => _alpha = alpha;

		public float GetAlpha() => _alpha;
	}

	/// <summary>
	/// Mesh data; the recalculate, upload and optimize calls keep it as it is.
	/// </summary>
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];

		public int vertexCount => vertices.Length;

		public void RecalculateBounds()
		{
		}

		public void RecalculateNormals()
		{
		}

		public void UploadMeshData(bool markNoLongerReadable)
		{
		}

		public void OptimizeIndexBuffers()
		{
		}
	}

	/// <summary>
	/// Holds a mesh of its own, made on first read.
	/// </summary>
	public class MeshFilter : Component
	{
		private Mesh _mesh;

		public Mesh mesh => _mesh ?? (_mesh = new Mesh());
	}

	/// <summary>
	/// An orthographic camera; main is the first enabled one tagged MainCamera.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = 16f / 9f;

		public static Camera main => Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

		/// <summary>
		/// Maps a pixel on a screen 1080 pixels high to the world.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 2 * orthographicSize / 1080;
			return transform.position + new Vector3((position.x - 540 * aspect) * unitsPerPixel, (position.y - 540) * unitsPerPixel, position.z);
		}
	}

	/// <summary>
	/// Keeps the animation parameters by name; nothing is animated.
	/// </summary>
	public class Animator : Behaviour
	{
		private Dictionary<string, object> _values = new Dictionary<string, object>();

		/// <summary>
		/// Not Unity's API: the parameters as set, for the host's report.
		/// </summary>
		public IReadOnlyDictionary<string, object> parameterValues => _values;

		public void SetBool(string name, bool value) => _values[name] = value;

		public void SetInteger(string name, int value) => _values[name] = value;

		public void SetFloat(string name, float value) => _values[name] = value;

		public int GetInteger(string name) => _values.TryGetValue(name, out object value) ? (int)value : 0;

		internal override Component Clone()
		{
			Animator copy = (Animator)base.Clone();
			copy._values = new Dictionary<string, object>(_values);
			return copy;
		}
	}

	/// <summary>
	/// Editor drawing: nothing happens here.
	/// </summary>
	public static class Gizmos
	{
		public static void DrawWireMesh(Mesh mesh, Vector3 position)
		{
		}
	}

	/// <summary>
	/// Editor drawing: nothing happens here.
	/// </summary>
	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
