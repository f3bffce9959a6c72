// Stand-in for the Unity engine's Transform: local and world position and scale, no rotation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Read-only here; in Unity, setting position moves the object in world space.
		/// </summary>
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
		}

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		/// <summary>Setting the parent keeps the world position and scale, as the engine does.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				Vector3 scale = lossyScale;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				localPosition = value == null ? world : value.InverseTransformPoint(world);
				localScale = value == null ? scale : Vector3.Divide(scale, value.lossyScale);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = Vector3.Scale(p, localScale) + localPosition;
			return _parent == null ? local : _parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			return Vector3.Divide(p - localPosition, localScale);
		}
	}
}
