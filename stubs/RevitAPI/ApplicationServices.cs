// Stand-in for Revit's application services (part of the Revit API; Revit is not rebuilt).
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
        public ControlledApplication(string versionNumber, string versionBuild)
        {
            VersionNumber = versionNumber;
            VersionBuild = versionBuild;
        }

        public string VersionNumber { get; }
        public string VersionBuild { get; }

        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;

        /// <summary>Raised by the host once it has opened a document.</summary>
        public void OnDocumentOpened(Document document)
        {
            DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs(document));
        }
    }

    public class Application
    {
        public Application(ControlledApplication controlledApplication, string username)
        {
            VersionNumber = controlledApplication.VersionNumber;
            VersionBuild = controlledApplication.VersionBuild;
            Username = username;
        }

        public string VersionNumber { get; }
        public string VersionBuild { get; }
        public string Username { get; }
        public Creation.Application Create { get; } = new Creation.Application();

        /// <summary>The shared parameter file (a text file, see DefinitionFile).</summary>
        public string SharedParametersFilename { get; set; } = "";

        /// <summary>Opens a model file of the stand-in's format (see Document.Load).</summary>
        public Document OpenDocumentFile(string filePath)
        {
            Document document = Document.Load(filePath);
            document.Application = this;
            return document;
        }

        /// <summary>The shared parameter file read anew; null where no file is set or it does not exist.</summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename) || !System.IO.File.Exists(SharedParametersFilename)) return null;
            return new DefinitionFile(SharedParametersFilename);
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public class DocumentOpenedEventArgs : EventArgs
    {
        public DocumentOpenedEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
