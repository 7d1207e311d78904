// Stand-in for the Unity engine's built-in components that the game's scripts use: no renderer,
// no sound card and no physics beyond one straight ray; what they would show or play is printed.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main => Player.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		// The plainest projection: the screen point (x, y) looks straight along +z.
		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest enabled unit box, centred on its active object, that the ray along +z passes through.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit
			{
				collider = Player.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>())
					.Where(c => c != null && c.enabled && Math.Abs(c.transform.position.x - ray.origin.x) <= .5f
						&& Math.Abs(c.transform.position.y - ray.origin.y) <= .5f && c.transform.position.z + .5f >= ray.origin.z)
					.OrderBy(c => c.transform.position.z).FirstOrDefault()
			};
			return hitInfo.collider != null;
		}
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		internal bool live;

		public void PlayOneShot(AudioClip clip)
		{
			if (enabled && gameObject.activeInHierarchy) Console.WriteLine($"sound {clip.name} from {name}");
		}
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string animation) => playing = animation;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}
}
