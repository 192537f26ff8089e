// Stand-in for the Unity engine (not rebuilt): cameras, colliders and raycasts, and the assets and
// components that draw or play, which here only keep what they are given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float depth;
		public Rect rect = new Rect { width = 1, height = 1 };

		// The active camera whose object is tagged MainCamera.
		public static Camera mainCamera {
			get { return GameObject.scene.Where(g => g.tag == "MainCamera" && g.live).Select(g => g.camera).FirstOrDefault(c => c != null); }
		}

		// Orthographic: one screen pixel is one world unit, the camera at the screen's centre, the ray
		// along +z.
		public Ray ScreenPointToRay(Vector3 point) {
			var p = transform.position;
			return new Ray { origin = new Vector3(p.x + point.x - Screen.width / 2f, p.y + point.y - Screen.height / 2f, p.z) };
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics {
		// The nearest active box, scaled by its object's scale, that holds the ray's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (var g in GameObject.scene.Where(g => g.live && g.GetComponent<BoxCollider>() != null).OrderBy(g => g.transform.position.z)) {
				Vector3 p = g.transform.position, s = g.transform.lossyScale, size = g.GetComponent<BoxCollider>().size;
				if (System.Math.Abs(ray.origin.x - p.x) * 2 < size.x * System.Math.Abs(s.x) && System.Math.Abs(ray.origin.y - p.y) * 2 < size.y * System.Math.Abs(s.y)) {
					hit.transform = g.transform;
					return true;
				}
			}
			return false;
		}
	}

	public class Texture2D : Object { }
	public class AudioClip : Object { }

	public class Material : Object {
		public Color color;
		public Texture2D mainTexture;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { float v; floats.TryGetValue(property, out v); return v; }
	}

	public class Font : Object {
		public Material material = new Material();
	}

	public class TextMesh : Component {
		public string text = "";
		public Font font = new Font();
	}

	public class Renderer : Component {
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { }
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}
}
