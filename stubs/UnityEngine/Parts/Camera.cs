// Stand-in for Unity's UnityEngine.Camera: keeps its settings and maps world and screen points with plain projection maths; renders nothing.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;

		// The camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// Half the view height at the given distance in front of the camera.
		private float HalfHeight(float distance)
		{
			return orthographic ? orthographicSize : distance * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(p.z);
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3((p.x / (h * aspect) + 1f) * 0.5f * Screen.width, (p.y / h + 1f) * 0.5f * Screen.height, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			float aspect = (float)Screen.width / Screen.height;
			var p = new Vector3((position.x / Screen.width * 2f - 1f) * h * aspect, (position.y / Screen.height * 2f - 1f) * h, position.z);
			return transform.position + transform.rotation * p;
		}
	}
}
