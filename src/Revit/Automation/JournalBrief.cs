using System.IO;

namespace Talnelia.Revit.Automation {
    /// <summary>
    /// One scheduled export: the Revit model, the export profile and the folder the workbook goes to.
    /// </summary>
    public class JournalBrief {
        public JournalBrief(string rvt, string profile, string exportTo) {
            Rvt = rvt;
            ProfileName = profile;
            ExportTo = exportTo;
        }

        public string Rvt { get; }
        public string ProfileName { get; }
        public string ExportTo { get; }

        /// <summary>
        /// The model and profile names without extension, as the grid matches its rows.
        /// </summary>
        public string GetTaskName() {
            return Path.GetFileNameWithoutExtension(Rvt) + Path.GetFileNameWithoutExtension(ProfileName);
        }

        /// <summary>
        /// The arguments after the executable, in the order ParseTaskArgs reads them and
        /// ShanghaiApp.ValidAutomationCommandLine accepts them: model, command, profile, folder.
        /// </summary>
        public string GetArguments() {
            return $"\"{Rvt}\" {SetupAutomation.OurCommand} \"{ProfileName}\" \"{ExportTo}\"";
        }
    }
}
