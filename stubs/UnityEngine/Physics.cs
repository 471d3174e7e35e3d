// Part of the stand-in for the Unity engine: ray casts against box colliders and trigger enter/exit messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		internal static readonly List<Collider> Colliders = new List<Collider>();
		private static HashSet<(BoxCollider, BoxCollider)> sTouching = new HashSet<(BoxCollider, BoxCollider)>();

		// The nearest enabled box collider of the mask's layers that the ray enters within aMaxDistance.
		public static bool Raycast(Ray aRay, out RaycastHit aHit, float aMaxDistance, int aLayerMask)
		{
			aHit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in Colliders)
			{
				BoxCollider box = collider as BoxCollider;
				if (!IsLive(box) || (aLayerMask & (1 << box.gameObject.layer)) == 0)
				{
					continue;
				}
				float distance = box.Intersect(aRay, aMaxDistance);
				if (distance >= 0f && distance < nearest)
				{
					nearest = distance;
					aHit.mCollider = box;
					aHit.mDistance = distance;
				}
			}
			return aHit.mCollider != null;
		}

		private static bool IsLive(BoxCollider aBox)
		{
			return aBox != null && aBox.enabled && aBox.gameObject.activeInHierarchy;
		}

		// Sends OnTriggerEnter / OnTriggerExit where a box starts or stops overlapping a trigger box.
		// Boxes of one object don't touch.
		internal static void UpdateTriggers()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			List<Vector3> mins = new List<Vector3>();
			List<Vector3> maxs = new List<Vector3>();
			foreach (Collider collider in Colliders)
			{
				BoxCollider box = collider as BoxCollider;
				if (IsLive(box))
				{
					Vector3 min;
					Vector3 max;
					box.GetWorldBox(out min, out max);
					boxes.Add(box);
					mins.Add(min);
					maxs.Add(max);
				}
			}
			HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i];
					BoxCollider b = boxes[j];
					// No Rigidbody is needed for a pair here, unlike Unity, which sends trigger
					// messages only where one of the two colliders has a Rigidbody; OnTriggerStay
					// is never sent either.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(mins[i], maxs[i], mins[j], maxs[j]))
					{
						touching.Add((a, b));
					}
				}
			}
			HashSet<(BoxCollider, BoxCollider)> before = sTouching;
			sTouching = touching;
			foreach ((BoxCollider, BoxCollider) pair in touching)
			{
				if (!before.Contains(pair))
				{
					Send(pair.Item1, pair.Item2, "OnTriggerEnter");
				}
			}
			foreach ((BoxCollider, BoxCollider) pair in before)
			{
				if (!touching.Contains(pair) && IsLive(pair.Item1) && IsLive(pair.Item2))
				{
					Send(pair.Item1, pair.Item2, "OnTriggerExit");
				}
			}
		}

		private static bool Overlap(Vector3 aMinA, Vector3 aMaxA, Vector3 aMinB, Vector3 aMaxB)
		{
			return aMinA.x <= aMaxB.x && aMinB.x <= aMaxA.x && aMinA.y <= aMaxB.y && aMinB.y <= aMaxA.y && aMinA.z <= aMaxB.z && aMinB.z <= aMaxA.z;
		}

		private static void Send(BoxCollider aA, BoxCollider aB, string aMessage)
		{
			SendTo(aA, aB, aMessage);
			SendTo(aB, aA, aMessage);
		}

		// To the scripts of the collider's object.
		private static void SendTo(Collider aCollider, Collider aOther, string aMessage)
		{
			if (aCollider.mDestroyed || aOther.mDestroyed)
			{
				return;
			}
			foreach (Component component in aCollider.gameObject.mComponents.ToArray())
			{
				Messages.Send(component, aMessage, aOther);
			}
		}

		internal static void Reset()
		{
			Colliders.Clear();
			sTouching.Clear();
		}
	}
}
