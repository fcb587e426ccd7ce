// Stand-in for UnityEngine's attributes for scripts and the inspector; UnityEngine.UI is named by a using
// only.
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type) { this.type = type; }
	}

	public sealed class ContextMenu : Attribute
	{
		public readonly string menuItem;

		public ContextMenu (string itemName) { menuItem = itemName; }
	}

	public sealed class SerializeField : Attribute { }

	public sealed class HideInInspector : Attribute { }

	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}
}

namespace UnityEngine.UI { }
