using System;

/// <summary>
/// Runs a set of tasks side by side and calls NotifyFinish once every one has ended.
/// </summary>
public class TaskExecutor
{
	public Action<int> NotifyFinish;
	public TaskList tasks = new TaskList();

	public void Start()
	{
		int remaining = tasks.Count;
		foreach (SimpleTask task in tasks.ToArray())
		{
			task.Run(delegate(TaskStatus status)
			{
				remaining--;
				if (remaining == 0 && NotifyFinish != null)
				{
					NotifyFinish((int)status);
				}
			});
		}
	}
}
