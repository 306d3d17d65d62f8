using System;
using System.Linq;
using GarraTix;

namespace AutoGraphReports.UI
{
    /// <summary>
    /// The running list of scheduled tasks (the module's timer and the tasks form): the settings' tasks as
    /// UI tasks, which compute their next run and run when it comes.
    /// </summary>
    public class SheduledTasksList : AutoGraphReports.SheduledTasksList
    {
        private IZennoDor _baseShellProvider;

        public SheduledTasksList()
        {
        }

        /// <summary>The tasks of the settings' list, each as a UI task.</summary>
        public SheduledTasksList(AutoGraphReports.SheduledTasksList source)
        {
            if (source?.TasksList != null)
                foreach (AutoGraphReports.SheduleTask task in source.TasksList)
                    TasksList.Add(task as SheduleTask ?? new SheduleTask(task));
        }

        /// <summary>Handed on to every task (and so to its reports).</summary>
        public IZennoDor baseShellProvider
        {
            get { return _baseShellProvider; }
            set
            {
                _baseShellProvider = value;
                foreach (SheduleTask task in TasksList.OfType<SheduleTask>())
                    task.baseShellProvider = value;
            }
        }

        public void CalculateAllSheduledTime()
        {
            foreach (SheduleTask task in TasksList.OfType<SheduleTask>())
                task.CalculateNextSheduledTime();
        }

        /// <summary>Runs each active task whose next run time has come (running recalculates it).</summary>
        public void Process()
        {
            DateTime now = DateTime.Now;
            foreach (SheduleTask task in TasksList.OfType<SheduleTask>().ToList())
            {
                if (task.IsActive && task.NextSheduledTime.HasValue && task.NextSheduledTime.Value <= now)
                {
                    task.Run();
                }
            }
        }
    }
}
