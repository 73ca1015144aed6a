// Stand-in for the Unity engine (host, not rebuilt): the editor/serialisation attributes the scripts carry.
using System;

namespace UnityEngine
{
	// No AttributeUsage, as in Unity: SerializeField is also put on a property.
	public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }

	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}

	// Components of the type are added first when the component is added (GameObject.AddComponent).
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
