// Stand-in of Unity's engine: MonoBehaviour with Invoke and coroutines, and the yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, isOn, started;

		public void Invoke(string methodName, float time)
		{
			EngineHost.invokes.Add((this, methodName, Time.time + time));
		}

		public void CancelInvoke()
		{
			EngineHost.invokes.RemoveAll(i => i.owner == (object)this);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			c.stack.Push(routine);
			EngineHost.coroutines.Add(c);
			EngineHost.Resume(c);
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			EngineHost.coroutines.RemoveAll(c => c.routine == routine);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal int frame;
		internal float until;
		internal Coroutine waitFor;
		internal bool done;
	}

	/// <summary>
	/// Unlike Unity's, this has no progress or isDone, and a coroutine yielding it resumes the next
	/// frame.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
	}
}
