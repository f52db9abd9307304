// Stand-in for the Unity engine (Camera and Screen, as plain projection math); not the real library.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public class Camera : Behaviour
	{
		static readonly List<Camera> created = new List<Camera>();
		static Camera chosen;

		public bool orthographic;
		public float orthographicSize = 1f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		public Camera() { created.Add(this); }

		// The camera set here, else the first camera created that is still in the scene.
		public static Camera main
		{
			get
			{
				if (chosen != null) return chosen;
				foreach (Camera c in created)
					if (c != null && c.go != null && !c.go.root.isPrefab && !c.go.root.building && c.enabled) return c;
				return null;
			}
			set { chosen = value; }
		}

		internal static void Reset()
		{
			created.Clear();
			chosen = null;
		}

		// Camera-local point for screen pixel (x, y) at distance z in front of the camera.
		Vector3 LocalPoint(Vector3 p)
		{
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f;
			float aspect = (float)Screen.width / Screen.height;
			float halfH = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3(nx * halfH * aspect, ny * halfH, p.z);
		}

		Vector3 ToWorld(Vector3 local) { return transform.position + transform.rotation * local; }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return ToWorld(LocalPoint(position)); }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ToWorld(LocalPoint(new Vector3(position.x, position.y, nearClipPlane)));
			Vector3 far = ToWorld(LocalPoint(new Vector3(position.x, position.y, nearClipPlane + 1f)));
			return new Ray(near, far - near);
		}
	}
}
