// Stand-in for Unity's coroutines (Coroutine and the yield instructions). A coroutine runs to its
// first yield when started, then resumes in the stand-in's frame loop when its wait is over.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
		internal virtual bool KeepWaiting()
		{
			return false;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		private readonly float seconds;
		private float until = -1f;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}

		internal override bool KeepWaiting()
		{
			if (until < 0f)
				until = Time.time + seconds;
			return Time.time < until;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		private readonly MonoBehaviour owner;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private object waitingFor;
		internal bool finished;
		private int frame = -1;
		internal string methodName;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal bool Runs(IEnumerator routine)
		{
			return stack.Contains(routine);
		}

		internal bool AtEndOfFrame
		{
			get { return waitingFor is WaitForEndOfFrame; }
		}

		internal void Stop()
		{
			finished = true;
			owner.coroutines.Remove(this);
		}

		internal override bool KeepWaiting()
		{
			return !finished;
		}

		// Called by the frame loop: once a frame after Update, or at the end of the frame.
		internal void Resume(bool endOfFrame)
		{
			if (AtEndOfFrame == endOfFrame && (endOfFrame || frame != Time.frameCount))
				Step();
		}

		// Resumes the coroutine if what it waits for is over; a nested IEnumerator runs inside it.
		internal void Step()
		{
			if (finished)
				return;
			frame = Time.frameCount;
			if (waitingFor is YieldInstruction instruction && instruction.KeepWaiting())
				return;
			if (waitingFor is WWW www && !www.isDone)
				return;
			if (waitingFor is AsyncOperation operation && !operation.isDone)
				return;
			waitingFor = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (System.Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				waitingFor = current;
				if (current is YieldInstruction wait && !(current is WaitForEndOfFrame))
					wait.KeepWaiting();
				return;
			}
			Stop();
		}
	}
}
