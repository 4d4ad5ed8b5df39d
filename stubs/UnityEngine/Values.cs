// Stand-in for the Unity engine: plain values, and the camera ray and raycast on screen x/y.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		// The ray runs along +z: it hits the nearest visible collider whose x/y box holds the ray's x/y.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (var g in Engine.objects) {
				var c = g.GetComponent<Collider>();
				var p = g.transform.position;
				var s = g.transform.localScale;
				float d = p.z - ray.origin.z;
				if (c != null && g.visible && d > 0 && d <= maxDistance && d < hit.distance
					&& System.Math.Abs(p.x - ray.origin.x) <= System.Math.Abs(s.x) / 2
					&& System.Math.Abs(p.y - ray.origin.y) <= System.Math.Abs(s.y) / 2) {
					hit.collider = c;
					hit.distance = d;
				}
			}
			return hit.collider != null;
		}
	}
}
