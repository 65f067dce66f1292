using System;

/// <summary>
/// A piece of work that reports its end through the callback it is given. Then chains tasks:
/// starting the last of a chain starts the first, and each one starts the next when it ends.
/// </summary>
public class SimpleTask
{
	private readonly Action<Action<TaskStatus>> work;
	private SimpleTask previous;
	private SimpleTask next;

	public SimpleTask(Action<Action<TaskStatus>> work)
	{
		this.work = work;
	}

	public SimpleTask Then(SimpleTask next)
	{
		this.next = next;
		next.previous = this;
		return next;
	}

	public void Start()
	{
		if (previous != null)
		{
			previous.Start();
			return;
		}
		Run(null);
	}

	/// <summary>
	/// Does the work; onEnd, then the next task of the chain, follow when it reports its end.
	/// </summary>
	public void Run(Action<TaskStatus> onEnd)
	{
		work(delegate(TaskStatus status)
		{
			if (onEnd != null)
			{
				onEnd(status);
			}
			if (next != null)
			{
				next.Run(null);
			}
		});
	}
}
