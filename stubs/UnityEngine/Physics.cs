// Unity engine stand-in: bodies and colliders without a simulation. Moving a body moves its
// object; a ray takes each collider as a sphere of its radius around its centre.
using System;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePosition = 14,
		FreezeRotation = 112
	}

	public sealed class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool useGravity = true;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void MovePosition(Vector3 position)
		{
			this.position = position;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public sealed class CapsuleCollider : Collider
	{
		public Vector3 center;
		public int direction = 1;
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled collider on the ray. One that the ray starts inside is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 ray = direction.normalized;
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.Objects)
			{
				foreach (CapsuleCollider c in o.GetComponents<CapsuleCollider>())
				{
					Vector3 centre = o.transform.position + o.transform.rotation * c.center;
					Vector3 toCentre = centre - origin;
					float along = Vector3.Dot(toCentre, ray);
					float square = c.radius * c.radius;
					float aside = Vector3.Dot(toCentre, toCentre) - along * along;
					if (!o.activeSelf || !c.enabled || Vector3.Dot(toCentre, toCentre) <= square || along < 0f || aside > square)
					{
						continue;
					}
					float distance = along - (float)Math.Sqrt(square - aside);
					if (distance < nearest)
					{
						nearest = distance;
						hitInfo.collider = c;
						hitInfo.point = origin + ray * distance;
						hitInfo.normal = (hitInfo.point - centre).normalized;
					}
				}
			}
			return hitInfo.collider != null;
		}
	}
}
