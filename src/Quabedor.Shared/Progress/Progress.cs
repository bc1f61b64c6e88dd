using System;
using System.Collections;

namespace Quabedor.Shared.Progress
{
	public delegate void ProgressProviderEventHandler(object sender, ProgressProviderEventArgs e);

	/// <summary>
	/// Something that starts tasks that take time (AddTask) and ends them (KillTask).
	/// </summary>
	public interface IProgressProvider
	{
		event ProgressProviderEventHandler AddTask;
		event ProgressProviderEventHandler KillTask;
	}

	public class ProgressProviderEventArgs : EventArgs
	{
		private object _task;

		public ProgressProviderEventArgs(object task)
		{
			_task = task;
		}

		/// <summary>The task; its text is what is shown.</summary>
		public object Task
		{
			get { return _task; }
		}
	}

	/// <summary>
	/// Keeps the tasks now running, newest last, and tells listeners when they change.
	/// </summary>
	public class ProgressManager
	{
		private static ProgressManager _instance = new ProgressManager();
		private ArrayList _tasks = new ArrayList();

		public event EventHandler Changed;

		private ProgressManager()
		{
		}

		public static ProgressManager GetInstance()
		{
			return _instance;
		}

		public void AddTask(object task)
		{
			lock(_tasks)
			{
				_tasks.Add(task);
			}
			OnChanged();
		}

		public void RemoveTask(object task)
		{
			lock(_tasks)
			{
				_tasks.Remove(task);
			}
			OnChanged();
		}

		/// <summary>The newest running task, or null.</summary>
		public object CurrentTask
		{
			get
			{
				lock(_tasks)
				{
					return _tasks.Count > 0 ? _tasks[_tasks.Count - 1] : null;
				}
			}
		}

		private void OnChanged()
		{
			EventHandler changed = Changed;
			if(changed != null)
			{
				changed(this, EventArgs.Empty);
			}
		}
	}
}
