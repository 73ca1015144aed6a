// Stand-in for the Unity engine (host, not rebuilt): EventSystem; whether the pointer is over UI is the host's setting Stubs.Engine.PointerOverUI.
namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		// Always there (no scene adds one).
		public static EventSystem current { get; } = new EventSystem();
		public bool IsPointerOverGameObject() => Stubs.Engine.PointerOverUI;
		public bool IsPointerOverGameObject(int pointerId) => Stubs.Engine.PointerOverUI;
	}
}
