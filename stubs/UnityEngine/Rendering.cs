// Stand-in for the Unity engine: what the scripts touch of renderers, text, the camera and audio; nothing is drawn or played.
namespace UnityEngine {
	public class Texture : Object {
	}

	public class Material {
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class MeshRenderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class TextMesh : Component {
		public string text = string.Empty;
	}

	public class AudioSource : Component {
		public bool mute;
	}

	public class Camera : Component {
		public static Camera main;

		// The camera looks along z: screen x and y map one to one onto world x and y about its place.
		public virtual Vector3 ScreenToWorldPoint (Vector3 point) {
			Vector3 place = gameObject.transform.position;
			return new Vector3(place.x + point.x, place.y + point.y, place.z + point.z);
		}
	}
}
