// Stand-in for the Windows Task Scheduler library (Microsoft.Win32.TaskScheduler), whose served
// package needs Windows' Task Scheduler service and throws NotSupportedException under Mono. It has
// only the members the add-in calls. Registered tasks are kept, not run: a task folder is a
// directory under <local application data>/TaskScheduler and a task an XML file in it, so tasks
// can be listed, edited and deleted again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 0x1,
        Monday = 0x2,
        Tuesday = 0x4,
        Wednesday = 0x8,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40,
        AllDays = 0x7F
    }

    public enum TaskTriggerType
    {
        Weekly
    }

    public enum TaskInstancesPolicy
    {
        Parallel,
        Queue
    }

    public class TaskService : System.ComponentModel.Component
    {
        private readonly string m_Root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler");

        public TaskFolder RootFolder
        {
            // Each read creates the directory if it is missing, so the root always exists on disk,
            // which is not true of a real scheduler folder.
            get { return new TaskFolder(this, Directory.CreateDirectory(m_Root).FullName); }
        }

        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }
    }

    public class TaskFolder
    {
        internal readonly string FolderPath;

        internal TaskFolder(TaskService taskService, string folderPath)
        {
            TaskService = taskService;
            FolderPath = folderPath;
        }

        public TaskService TaskService { get; }

        public TaskFolderCollection SubFolders
        {
            get { return new TaskFolderCollection(this); }
        }

        /// <summary>
        /// The tasks of this folder and of its sub-folders.
        /// </summary>
        public IEnumerable<Task> AllTasks
        {
            get
            {
                return Directory.GetFiles(FolderPath, "*.xml", SearchOption.AllDirectories)
                    .Select(f => Task.Read(new TaskFolder(TaskService, Path.GetDirectoryName(f)), f)).ToList();
            }
        }

        /// <summary>
        /// The sddl argument is ignored, whereas the library applies it as the folder's security
        /// descriptor.
        /// </summary>
        public TaskFolder CreateFolder(string subFolderName, string sddl = null, bool exceptionOnExists = true)
        {
            string folderPath = Path.Combine(FolderPath, subFolderName);
            if (exceptionOnExists && Directory.Exists(folderPath))
                throw new IOException("The task folder " + subFolderName + " already exists.");
            Directory.CreateDirectory(folderPath);
            return new TaskFolder(TaskService, folderPath);
        }

        /// <summary>
        /// Registers the task under this name, replacing a task already registered under it. As
        /// Windows' Task Scheduler does, it rejects a trigger repeated for less than its interval.
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            if (definition.Triggers.Any(t => t.Repetition.Duration != TimeSpan.Zero && t.Repetition.Duration < t.Repetition.Interval))
                throw new System.Runtime.InteropServices.COMException("The task XML contains a value which is incorrectly formatted or out of range.", unchecked((int)0x80041318));
            var task = new Task(this, path, definition);
            task.Write();
            return task;
        }

        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            string file = TaskFile(name);
            if (File.Exists(file))
                File.Delete(file);
            else if (exceptionOnNotExists)
                throw new FileNotFoundException("No task " + name + " is registered.", file);
        }

        internal string TaskFile(string name)
        {
            return Path.Combine(FolderPath, name + ".xml");
        }
    }

    public class TaskFolderCollection
    {
        private readonly TaskFolder m_Parent;

        internal TaskFolderCollection(TaskFolder parent)
        {
            m_Parent = parent;
        }

        public TaskFolder this[string folderName]
        {
            get
            {
                if (!Exists(folderName))
                    throw new ArgumentException("No task folder " + folderName + ".", nameof(folderName));
                return new TaskFolder(m_Parent.TaskService, Path.Combine(m_Parent.FolderPath, folderName));
            }
        }

        public bool Exists(string folderName)
        {
            return Directory.Exists(Path.Combine(m_Parent.FolderPath, folderName));
        }
    }

    public class Task
    {
        private readonly TaskFolder m_Folder;

        internal Task(TaskFolder folder, string name, TaskDefinition definition)
        {
            m_Folder = folder;
            Name = name;
            Definition = definition;
        }

        public string Name { get; }

        public TaskDefinition Definition { get; }

        /// <summary>
        /// Setting it changes the registered task.
        /// </summary>
        public bool Enabled
        {
            get { return Definition.Settings.Enabled; }
            set
            {
                Definition.Settings.Enabled = value;
                Write();
            }
        }

        internal void Write()
        {
            TaskDefinition d = Definition;
            // The file uses this stub's own layout, not the Task Scheduler XML schema. Only
            // ExecActions and WeeklyTriggers are saved, so other kinds would be dropped when the
            // task is read back.
            new XElement("Task",
                new XElement("Settings",
                    new XAttribute("Enabled", d.Settings.Enabled),
                    new XAttribute("AllowDemandStart", d.Settings.AllowDemandStart),
                    new XAttribute("StartWhenAvailable", d.Settings.StartWhenAvailable),
                    new XAttribute("MultipleInstances", d.Settings.MultipleInstances)),
                new XElement("Actions", d.Actions.OfType<ExecAction>().Select(a => new XElement("Exec",
                    new XElement("Path", a.Path),
                    new XElement("Arguments", a.Arguments),
                    new XElement("WorkingDirectory", a.WorkingDirectory)))),
                new XElement("Triggers", d.Triggers.OfType<WeeklyTrigger>().Select(t => new XElement("WeeklyTrigger",
                    new XAttribute("DaysOfWeek", t.DaysOfWeek),
                    new XAttribute("WeeksInterval", t.WeeksInterval),
                    new XAttribute("StartBoundary", t.StartBoundary),
                    new XAttribute("Interval", t.Repetition.Interval),
                    new XAttribute("Duration", t.Repetition.Duration))))
            ).Save(m_Folder.TaskFile(Name));
        }

        internal static Task Read(TaskFolder folder, string file)
        {
            XElement root = XElement.Load(file);
            var definition = new TaskDefinition();
            XElement settings = root.Element("Settings");
            definition.Settings.Enabled = (bool)settings.Attribute("Enabled");
            definition.Settings.AllowDemandStart = (bool)settings.Attribute("AllowDemandStart");
            definition.Settings.StartWhenAvailable = (bool)settings.Attribute("StartWhenAvailable");
            definition.Settings.MultipleInstances = (TaskInstancesPolicy)Enum.Parse(typeof(TaskInstancesPolicy), (string)settings.Attribute("MultipleInstances"));
            foreach (XElement exec in root.Element("Actions").Elements("Exec"))
                definition.Actions.Add((string)exec.Element("Path"), (string)exec.Element("Arguments"), (string)exec.Element("WorkingDirectory"));
            foreach (XElement weekly in root.Element("Triggers").Elements("WeeklyTrigger"))
            {
                // A flags value is saved as enum names, e.g. Monday | Friday as "Monday, Friday",
                // which Enum.Parse turns back into the same flags.
                var trigger = new WeeklyTrigger((DaysOfTheWeek)Enum.Parse(typeof(DaysOfTheWeek), (string)weekly.Attribute("DaysOfWeek")), (short)(int)weekly.Attribute("WeeksInterval"));
                trigger.StartBoundary = (DateTime)weekly.Attribute("StartBoundary");
                trigger.Repetition.Interval = (TimeSpan)weekly.Attribute("Interval");
                trigger.Repetition.Duration = (TimeSpan)weekly.Attribute("Duration");
                definition.Triggers.Add(trigger);
            }
            return new Task(folder, Path.GetFileNameWithoutExtension(file), definition);
        }
    }

    public class TaskDefinition
    {
        public ActionCollection Actions { get; } = new ActionCollection();

        public TriggerCollection Triggers { get; } = new TriggerCollection();

        public TaskSettings Settings { get; } = new TaskSettings();
    }

    public class TaskSettings
    {
        public bool Enabled { get; set; } = true;

        public bool AllowDemandStart { get; set; }

        public bool StartWhenAvailable { get; set; }

        public TaskInstancesPolicy MultipleInstances { get; set; }
    }

    public abstract class Action
    {
    }

    public class ExecAction : Action
    {
        public string Path { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }
    }

    public class ActionCollection : IEnumerable<Action>
    {
        private readonly List<Action> m_Actions = new List<Action>();

        public ExecAction Add(string path, string arguments = null, string workingDirectory = null)
        {
            var action = new ExecAction { Path = path, Arguments = arguments, WorkingDirectory = workingDirectory };
            m_Actions.Add(action);
            return action;
        }

        public void Clear()
        {
            m_Actions.Clear();
        }

        public IEnumerator<Action> GetEnumerator()
        {
            return m_Actions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class RepetitionPattern
    {
        public TimeSpan Interval { get; set; }

        public TimeSpan Duration { get; set; }
    }

    public abstract class Trigger
    {
        public abstract TaskTriggerType TriggerType { get; }

        /// <summary>
        /// A new trigger starts now.
        /// </summary>
        public DateTime StartBoundary { get; set; } = DateTime.Now;

        public RepetitionPattern Repetition { get; } = new RepetitionPattern();
    }

    public class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger(DaysOfTheWeek daysOfWeek = DaysOfTheWeek.Sunday, short weeksInterval = 1)
        {
            DaysOfWeek = daysOfWeek;
            WeeksInterval = weeksInterval;
        }

        public override TaskTriggerType TriggerType
        {
            get { return TaskTriggerType.Weekly; }
        }

        public DaysOfTheWeek DaysOfWeek { get; set; }

        public short WeeksInterval { get; set; }
    }

    public class TriggerCollection : IEnumerable<Trigger>
    {
        private readonly List<Trigger> m_Triggers = new List<Trigger>();

        public Trigger Add(Trigger trigger)
        {
            m_Triggers.Add(trigger);
            return trigger;
        }

        public void Clear()
        {
            m_Triggers.Clear();
        }

        public IEnumerator<Trigger> GetEnumerator()
        {
            return m_Triggers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
