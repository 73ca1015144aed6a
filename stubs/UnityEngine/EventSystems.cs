// Stand-in for the Unity engine (host, not rebuilt): EventSystem; whether the pointer is over UI is the host's setting Stubs.Engine.PointerOverUI.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		static EventSystem current_;
		// Always there: the scene's own EventSystem once enabled, else a detached one.
		public static EventSystem current
		{
			get { if (!(current_ is object) || (current_.gameObject is object && !current_)) current_ = new EventSystem(); return current_; }
		}
		void OnEnable() { current_ = this; }
		public bool IsPointerOverGameObject() => Stubs.Engine.PointerOverUI;
		public bool IsPointerOverGameObject(int pointerId) => Stubs.Engine.PointerOverUI;
	}
}
