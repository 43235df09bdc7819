// Stand-in of Unity's engine: Animator and legacy Animation, which keep their parameters, state and played clip and animate nothing;
// a bool that the host binds to an object shows and hides it, as a menu's animation clips do.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// The current state's name, which the host may set.
		public string state = "";
		[SerializeField] List<string> m_Names = new List<string>();
		[SerializeField] List<bool> m_Values = new List<bool>();
		Dictionary<string, GameObject> shows = new Dictionary<string, GameObject>();

		// The host's part: setting the bool true shows the object, false hides it.
		public void Bind(string name, GameObject shown) => shows[name] = shown;

		void Set(string name, bool value)
		{
			int i = m_Names.IndexOf(name);
			if (i < 0)
			{
				m_Names.Add(name);
				m_Values.Add(value);
			}
			else
				m_Values[i] = value;
		}

		public void SetBool(string name, bool value)
		{
			Set(name, value);
			if (shows.TryGetValue(name, out GameObject shown))
				shown.SetActive(value);
		}

		public void SetTrigger(string name) => Set(name, true);

		public void ResetTrigger(string name) => Set(name, false);

		public bool GetBool(string name)
		{
			int i = m_Names.IndexOf(name);
			return i >= 0 && m_Values[i];
		}

		// Parameters are known in the order first set; an unknown index gives null.
		public AnimatorControllerParameter GetParameter(int index) =>
			index >= 0 && index < m_Names.Count ? new AnimatorControllerParameter { name = m_Names[index] } : null;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
	}

	public class AnimatorControllerParameter
	{
		public string name;
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name) => name == state;
	}

	public class Animation : Behaviour
	{
		public string played;

		public bool Play(string animation)
		{
			played = animation;
			return true;
		}
	}

	public class AnimationClip : Object
	{
		public AnimationClip(string name)
		{
			this.name = name;
		}
	}
}
