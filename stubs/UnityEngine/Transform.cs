// Stands in for the Unity engine (4.x API): not the engine, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World position is the parent's position plus the parent's lossyScale times localPosition;
	/// rotation is stored but not composed.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent_;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public int childCount { get { return children.Count; } }

		public Vector3 lossyScale
		{
			get { return parent_ == null ? localScale : Scale(parent_.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent_ == null ? localPosition : Add(parent_.position, Scale(parent_.lossyScale, localPosition)); }
			set
			{
				if (parent_ == null) { localPosition = value; return; }
				Vector3 origin = parent_.position, scale = parent_.lossyScale;
				localPosition = new Vector3((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, (value.z - origin.z) / scale.z);
			}
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parent_; }
			set
			{
				Vector3 world = position;
				Attach(value);
				position = world;
			}
		}

		internal void Attach(Transform newParent)
		{
			if (parent_ != null) parent_.children.Remove(this);
			parent_ = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		/// <summary>Looks among the direct children, inactive ones too.</summary>
		public Transform Find(string name)
		{
			return children.Find(c => c.name == name);
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		static Vector3 Add(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}
	}
}
