// Stand-in for UnityEngine.Transform: an object's pose in the world and its place in the hierarchy.
// Children do not move with their parent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Sets the world rotation even when a parent is set, unlike Unity, where localEulerAngles
		/// is relative to the parent; it also cannot be read here.
		/// </summary>
		public Vector3 localEulerAngles { set { rotation = Quaternion.Euler (value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public void Rotate (Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Translate (Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		/// <summary>Turns forward toward the point, keeping the world's up.</summary>
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 f = (worldPosition - position).normalized;
			rotation = Quaternion.Euler ((float)(-Math.Asin (f.y) * 180 / Math.PI), (float)(Math.Atan2 (f.x, f.z) * 180 / Math.PI), 0);
		}
	}
}
