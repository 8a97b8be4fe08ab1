using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Talnelia.Revit
{
    /// <summary>
    /// Creates shared parameters in the plugin's own group of the shared parameter file and binds
    /// them to categories of the active document.
    /// </summary>
    public class ParameterCreation
    {
        private UIApplication m_revitApp;

        /// <summary>
        /// sets up parameter creastion taking into account different version of Revit API
        /// </summary>
        /// <param name="revitApp">Revit API app</param>
        public ParameterCreation(UIApplication revitApp)
        {
            m_revitApp = revitApp;
        }

        /// <summary>
        /// creates specified user defined parameter
        /// </summary>
        /// <param name="parameterInfo">parameter information</param>
        /// <returns>true if parameter is created; false if operation fails</returns>
        public bool CreateUserDefinedParameter(ParameterInfo parameterInfo)
        {
            // Only shared parameters are handled, so project parameters return false before any
            // transaction is started.
            if (parameterInfo.ParameterIsProject)
                return false; // creation of project parameters currently not supported

            // Binding changes the document, so it runs inside this transaction; if it fails to
            // start, nothing has been touched.
            Transaction trans = new Transaction(m_revitApp.ActiveUIDocument.Document, ShanghaiApp.m_BONSAISTR027 /* Shared Parameter Creation */);
            if (trans.Start() != TransactionStatus.Started)
                return false;
            
            try
            {
                // Resolving the group may create an empty shared parameter file and the plugin's
                // group first; null means the file could not be opened.
                DefinitionGroup defGrp = GetSharedGroup();
                if (defGrp == null)
                {
                    trans.RollBack();
                    return false;
                }
                // A definition already in the group with this name is reused, so a repeated call
                // binds the same parameter instead of adding a second one.
                Definition def = defGrp.Definitions.get_Item(parameterInfo.ParameterName);
                if (def == null)
                {
                    DefinitonOptionsCorrected opts = new DefinitonOptionsCorrected(ShanghaiApp.Revit2015OrEarlier);
                    def = opts.NewDefinition(defGrp.Definitions, parameterInfo.ParameterName, parameterInfo.ParameterType);
                }
                ElementBinding binding = null;
                // A type binding attaches the value to element types, and an instance binding
                // attaches it to each element; both use the same category set.
                if (parameterInfo.ParameterForType)
                {
                    binding = m_revitApp.Application.Create.NewTypeBinding(parameterInfo.Categories);
                }
                else
                {
                    binding = m_revitApp.Application.Create.NewInstanceBinding(parameterInfo.Categories);
                }

                bool inserted = m_revitApp.ActiveUIDocument.Document.ParameterBindings.Insert(def, binding,
                    parameterInfo.ParameterGroup);
                if (!inserted)
                {
                    DialogResult res = MessageBox.Show(OurResources.GetString(OurResources.SharedParameterCreationFailed));
                    
                    trans.RollBack();
                    return false;
                }
            }
            catch (Exception ex)
            {
                trans.RollBack();
                MessageBox.Show(string.Format(OurResources.InsertingSharedParameterFailedFormat, ex.Message, ((!string.IsNullOrEmpty(m_revitApp.Application.SharedParametersFilename)) ? m_revitApp.Application.SharedParametersFilename + ".txt" : OurResources.SharedParameterPathNotSet)));
                return false;
            }

            // Commit is reached only after the insert succeeded; every failure path above rolls
            // back instead.
            trans.Commit();
            return true;
        }

        /// <summary>
        /// checks if the shared parameters file exists
        /// </summary>
        /// <returns>true if the file exsists; false if it does not exist</returns>
        public bool ValidateParameterFileExists()
        {
            // The file counts as valid only when a name is set and the file is on disk. Otherwise
            // the application is pointed at the plugin's file, and the pre-repair state is
            // returned, so false means a file was just assigned.
            bool parameterFileValid = (!string.IsNullOrEmpty(m_revitApp.Application.SharedParametersFilename)) && File.Exists(m_revitApp.Application.SharedParametersFilename);
            if (!parameterFileValid)
            { // create shared paramter file for the user
                m_revitApp.Application.SharedParametersFilename = GetSharedParametersFile();
            }
            return parameterFileValid;
        }

        /// <summary>
        /// retrievs the group of parameters created by the plugin
        /// </summary>
        /// <returns>definition group for the plugin</returns>
        private DefinitionGroup GetSharedGroup()
        {
            bool parameterFileValid = ValidateParameterFileExists();

            DefinitionFile defFile = m_revitApp.Application.OpenSharedParameterFile();
            if (defFile == null)
                return null;
            DefinitionGroups defGroups = defFile.Groups;
            DefinitionGroup defGrp = GetMyGroup(defGroups);
            if (defGrp == null)
            {
                // All plugin parameters go into one group named after the plugin, created on first
                // use.
                defGrp = defGroups.Create(ShanghaiApp.MyNameStr);
            }
            return defGrp;
        }

        /// <summary>
        /// get definition group based on plugin's name
        /// </summary>
        /// <param name="groups">definition groups</param>
        /// <returns>definition group corresponding to the plugin</returns>
        private DefinitionGroup GetMyGroup(DefinitionGroups groups)
        {
            foreach (DefinitionGroup grp in groups)
            {
                // A case-insensitive match makes a group that differs only in case get reused
                // rather than duplicated.
                if (string.Equals(grp.Name, ShanghaiApp.MyNameStr, StringComparison.OrdinalIgnoreCase))
                {
                    return grp;
                }
            }
            return null;
        }

        /// <summary>
        /// retrieves shared parameter file name and creates the file if it does not exist
        /// </summary>
        /// <returns>the file name</returns>
        private string GetSharedParametersFile()
        {
            string parameterFileName = ShanghaiApp.ParameterFileName();
            if (!File.Exists(parameterFileName))
            {
                // File.Create returns an open stream; closing it releases the handle so the empty
                // file can be opened as the shared parameter file.
                FileStream fileStream = File.Create(parameterFileName);
                fileStream.Close();
                return parameterFileName;
            }

            return parameterFileName;
        }
    }
} // end ParameterCreation class
