// Stand-in for Unity's physics (Unity does not run here): every collider is an axis-aligned box
// at its object's world position (rotation is ignored). Triggers, rays, CharacterController.Move
// and mouse picking work on those boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger { get; set; }

		/// <summary>A BoxCollider's or MeshCollider's box, around the object's position.</summary>
		public Vector3 size = new Vector3(1, 1, 1), center;

		/// <summary>
		/// Extents ignore the transform's scale, unlike Unity, where a collider's box grows with
		/// the object's lossy scale.
		/// </summary>
		internal virtual Vector3 Extents => size * 0.5f;

		internal Vector3 Min => transform.position + center - Extents;

		internal Vector3 Max => transform.position + center + Extents;

		internal static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		internal bool Overlaps(Collider other, int skipAxis = -1)
		{
			for (int axis = 0; axis < 3; axis++)
			{
				if (axis != skipAxis && (Axis(Min, axis) >= Axis(other.Max, axis) - 1e-4f || Axis(Max, axis) <= Axis(other.Min, axis) + 1e-4f))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>Whether this collider's object is the given transform or lies under it.</summary>
		internal bool Under(Transform root)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				if (t == root)
				{
					return true;
				}
			}
			return false;
		}
	}

	public sealed class BoxCollider : Collider
	{
	}

	public sealed class MeshCollider : Collider
	{
	}

	public sealed class Rigidbody : Component
	{
	}

	public sealed class ControllerColliderHit
	{
		public Vector3 normal;

		public Vector3 moveDirection;
	}

	/// <summary>A box of radius by height by radius that Move stops at solid colliders.</summary>
	public sealed class CharacterController : Collider
	{
		public float height = 2, radius = 0.5f;

		public CollisionFlags collisionFlags;

		internal override Vector3 Extents => new Vector3(radius, height / 2, radius);

		/// <summary>
		/// Move here has no step offset or slope limit, unlike Unity's controller, which climbs
		/// steps up to stepOffset and will not climb slopes steeper than slopeLimit.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			CollisionFlags flags = CollisionFlags.None;
			List<Collider> solids = Physics.Colliders(~0).Where(c => !c.isTrigger && !c.Under(transform)).ToList();
			foreach (int axis in new[] { 1, 0, 2 })
			{
				float d = Axis(motion, axis);
				bool blocked = false;
				foreach (Collider solid in solids.Where(s => Overlaps(s, axis)))
				{
					if (d > 0 && Axis(Max, axis) <= Axis(solid.Min, axis) + 1e-3f && Axis(Max, axis) + d > Axis(solid.Min, axis))
					{
						d = Math.Max(0, Axis(solid.Min, axis) - Axis(Max, axis));
						blocked = true;
					}
					if (d < 0 && Axis(Min, axis) >= Axis(solid.Max, axis) - 1e-3f && Axis(Min, axis) + d < Axis(solid.Max, axis))
					{
						d = Math.Min(0, Axis(solid.Max, axis) - Axis(Min, axis));
						blocked = true;
					}
				}
				Vector3 move = axis == 0 ? new Vector3(d, 0, 0) : axis == 1 ? new Vector3(0, d, 0) : new Vector3(0, 0, d);
				transform.position += move;
				if (blocked)
				{
					float sign = Math.Sign(Axis(motion, axis));
					flags |= axis != 1 ? CollisionFlags.Sides : sign < 0 ? CollisionFlags.Below : CollisionFlags.Above;
					Vector3 normal = axis == 0 ? new Vector3(-sign, 0, 0) : axis == 1 ? new Vector3(0, -sign, 0) : new Vector3(0, 0, -sign);
					Host.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { normal = normal, moveDirection = motion.normalized });
				}
			}
			// Standing: a solid box right below counts as ground though this move did not press on it.
			if (solids.Any(s => Overlaps(s, 1) && Math.Abs(Min.y - s.Max.y) < 0.01f))
			{
				flags |= CollisionFlags.Below;
			}
			collisionFlags = flags;
			return flags;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main => (Camera)Host.scene.Where(g => g.active && g.CompareTag("MainCamera"))
			.Select(g => g.GetComponent(typeof(Camera))).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float x = (position.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2 - 1) * tan;
			// The ray starts at the camera's position and spans the whole screen, while Unity's
			// starts on the near clip plane and uses the camera's pixel rectangle.
			return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1)));
		}
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders(int layerMask) => Host.scene
			.Where(g => g.active && (layerMask & (1 << g.layer)) != 0)
			.SelectMany(g => g.components.OfType<Collider>());

		static bool HasBody(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				if (t.GetComponent(typeof(CharacterController)) != null || t.GetComponent(typeof(Rigidbody)) != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The nearest collider on the mask's layers, skipping one the ray starts inside.</summary>
		internal static Collider Cast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			Collider nearest = null;
			float best = distance;
			Vector3 dir = direction.normalized;
			foreach (Collider c in Colliders(layerMask))
			{
				float near = 0, far = best;
				bool inside = true;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = Collider.Axis(origin, axis), d = Collider.Axis(dir, axis);
					float min = Collider.Axis(c.Min, axis), max = Collider.Axis(c.Max, axis);
					inside &= o > min && o < max;
					if (Math.Abs(d) < 1e-8f)
					{
						far = o < min || o > max ? -1 : far;
						continue;
					}
					float a = (min - o) / d, b = (max - o) / d;
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (!inside && near <= far)
				{
					nearest = c;
					best = near;
				}
			}
			return nearest;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return Cast(origin, direction, distance, layerMask) != null;
		}

		/// <summary>Sends trigger enter and exit messages, then the mouse messages.</summary>
		internal static void Step()
		{
			// No OnTriggerStay is ever sent, unlike Unity, which sends it every physics step to
			// each overlapping pair.
			List<Collider> all = Colliders(~0).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all)
			{
				foreach (Collider b in all.Where(b => a.id < b.id && a.gameObject != b.gameObject))
				{
					if ((a.isTrigger || b.isTrigger) && (HasBody(a) || HasBody(b)) && a.Overlaps(b))
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now.Except(Host.touching).ToList())
			{
				Host.Send(a.gameObject, "OnTriggerEnter", b);
				Host.Send(b.gameObject, "OnTriggerEnter", a);
			}
			foreach ((Collider a, Collider b) in Host.touching.Except(now).Where(p => p.Item1 && p.Item2).ToList())
			{
				Host.Send(a.gameObject, "OnTriggerExit", b);
				Host.Send(b.gameObject, "OnTriggerExit", a);
			}
			Host.touching.Clear();
			Host.touching.UnionWith(now);
			if ((Host.mouseDown || Host.mouseUp) && Camera.main)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Collider picked = Cast(ray.origin, ray.direction, 1000, ~0);
				if (picked)
				{
					// OnMouseUp goes to whatever the ray picks on release, unlike Unity, which
					// sends it to the collider that got OnMouseDown even if the pointer has left
					// it.
					Host.Send(picked.gameObject, Host.mouseDown ? "OnMouseDown" : "OnMouseUp", null);
				}
			}
		}
	}
}
