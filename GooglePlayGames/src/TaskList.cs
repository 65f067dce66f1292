using System;
using System.Collections.Generic;

/// <summary>
/// A TaskExecutor's tasks, in the forms they may be added in: a SimpleTask, work that reports
/// its end, or a plain action that ends when it returns.
/// </summary>
public class TaskList : List<SimpleTask>
{
	public void Add(Action<Action<TaskStatus>> work)
	{
		Add(new SimpleTask(work));
	}

	public void Add(Action work)
	{
		Add(new SimpleTask(done =>
		{
			work();
			done(TaskStatus.COMPLETED);
		}));
	}
}
