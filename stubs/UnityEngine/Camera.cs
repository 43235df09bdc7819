// Stand-in of Unity's engine: the camera, which only finds the main one and casts rays through the screen.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first enabled Camera on an object active in the scene tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.objects)
				{
					if (!go.activeInHierarchy || go.tag != "MainCamera")
						continue;
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		// From the camera through the screen point, with a 60 degree vertical field of view.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(30.0 * Math.PI / 180.0), aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * h * aspect, (position.y / Screen.height * 2f - 1f) * h, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
