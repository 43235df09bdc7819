// Stand-in of Unity's UnityEngine.Events: an event with one argument whose listeners are added in code.
namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		UnityAction<T0> listeners;

		public void AddListener(UnityAction<T0> call) => listeners += call;

		// Calls the listeners in the order they were added.
		public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
	}
}
