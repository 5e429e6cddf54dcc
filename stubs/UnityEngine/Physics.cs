// Stand-in for Unity's physics engine, as plain as the game needs: Rigidbody, BoxCollider and
// Collision. After each fixed step, two active boxes that overlap (axis-aligned, at their
// transforms' world positions), where at least one object has a Rigidbody, send OnCollisionEnter
// to both objects' behaviours; when they part, OnCollisionExit.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			// These boxes ignore rotation and transform scale. Unity scales a BoxCollider's size
			// by its transform.
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	internal static class Physics
	{
		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void Clear() { touching.Clear(); }

		internal static void Step()
		{
			var boxes = Engine.objects.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled && !c.destroyed).ToList();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.gameObject.GetComponent<Rigidbody>() == null && b.gameObject.GetComponent<Rigidbody>() == null) continue;
					if (a.Overlaps(b)) now.Add((a, b));
				}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Notify(pair, "OnCollisionEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				if (pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) Notify(pair, "OnCollisionExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Notify((BoxCollider, BoxCollider) pair, string message)
		{
			// Disabled behaviours get no message here, while Unity sends collision messages to
			// disabled MonoBehaviours too.
			foreach (var b in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (b.isActiveAndEnabled) Engine.Send(b, message, new Collision { collider = pair.Item2 });
			foreach (var b in pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (b.isActiveAndEnabled) Engine.Send(b, message, new Collision { collider = pair.Item1 });
		}
	}
}
