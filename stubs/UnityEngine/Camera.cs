// Stand-in for UnityEngine's Camera: no rendering; a plain orthographic mapping between screen, viewport and world.
using System.Linq;

namespace UnityEngine
{
	/// The screen centre of the camera's rect is its position; orthographicSize is half the rect's height in world units.
	/// Rotation is ignored; the view looks along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		/// Normalized viewport rect on the screen.
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		/// The first enabled camera tagged "MainCamera" on an active object, else the first camera.
		public static Camera main
		{
			get
			{
				Camera[] all = FindObjectsOfType<Camera>();
				return all.FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
			}
		}

		float PixelWidth { get { return rect.width * Screen.width; } }
		float PixelHeight { get { return rect.height * Screen.height; } }
		float UnitsPerPixel { get { return PixelHeight > 0f ? 2f * orthographicSize / PixelHeight : 0f; } }
		Vector2 ScreenCentre { get { return new Vector2((rect.x + rect.width * 0.5f) * Screen.width, (rect.y + rect.height * 0.5f) * Screen.height); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position; Vector2 s = ScreenCentre; float u = UnitsPerPixel;
			return new Vector3(c.x + (p.x - s.x) * u, c.y + (p.y - s.y) * u, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position; Vector2 s = ScreenCentre; float u = UnitsPerPixel;
			return u == 0f ? new Vector3(s.x, s.y, w.z - c.z) : new Vector3(s.x + (w.x - c.x) / u, s.y + (w.y - c.y) / u, w.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			return ScreenToWorldPoint(new Vector3(rect.x * Screen.width + v.x * PixelWidth, rect.y * Screen.height + v.y * PixelHeight, v.z));
		}

		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = WorldToScreenPoint(w);
			return new Vector3(PixelWidth > 0f ? (p.x - rect.x * Screen.width) / PixelWidth : 0f,
				PixelHeight > 0f ? (p.y - rect.y * Screen.height) / PixelHeight : 0f, p.z);
		}

		/// A ray from the camera's plane through the screen point, along +z.
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward);
		}
	}
}
