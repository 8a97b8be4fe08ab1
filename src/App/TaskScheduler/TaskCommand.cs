namespace Talnelia.App.TaskScheduler
{
    /// <summary>
    /// The program a scheduled task starts, with its arguments and working folder.
    /// </summary>
    public class TaskCommand
    {
        public string Executable { get; set; }

        public string Parameters { get; set; }

        public string WorkingDirectory { get; set; }
    }
}
