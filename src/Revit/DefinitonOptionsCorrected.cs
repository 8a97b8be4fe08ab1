using System;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Talnelia.Revit
{
    /// <summary>
    /// Builds external definitions through reflection, because the options type sits in a different
    /// namespace depending on the API version.
    /// </summary>
    public class DefinitonOptionsCorrected
    {
        private static Type m_DefinitionOptionType;
        /// <summary>
        /// resolves the definition creation options type matching the Revit API version
        /// </summary>
        /// <param name="revit2015OrEarlier">true for Revit 2015 or earlier</param>
        public DefinitonOptionsCorrected(bool revit2015OrEarlier)
        {
            // The type is static, so each construction replaces it for all instances; GetType
            // yields null if the name is not in the assembly.
            m_DefinitionOptionType = typeof(Element).Assembly.GetType(revit2015OrEarlier ? "Autodesk.Revit.ApplicationServices.ExternalDefinitionCreationOptions" : "Autodesk.Revit.DB.ExternalDefinitionCreationOptions");
        }

        /// <summary>
        /// creates a new definition
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="parameterType">parameter type/symbol</param>
        /// <returns>API ExternalDefinition type</returns>
        private Object NewExternalDefinitionCreationOptions(string name, ParameterType parameterType)
        {
            object[] args = new object[] { name, parameterType };
            // Requires a constructor on the options type taking a name and a parameter type.
            return Activator.CreateInstance(m_DefinitionOptionType, args);
        }

        /// <summary>
        /// type cast parameter definition to ExternalDefinition API type
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="parameterType">parameter type/symbol</param>
        /// <returns>ExternalDefinition API type</returns>
        public Definition NewDefinition(Definitions definitions, string name, ParameterType parameterType)
        {
            object op = NewExternalDefinitionCreationOptions(name, parameterType);
            // Calls the create method by name; a result that is not a Definition comes back as
            // null.
            return typeof(Definitions).InvokeMember(ShanghaiApp.CreateDefinitionStr, System.Reflection.BindingFlags.InvokeMethod, null, definitions, new object[] { op })
                as Definition;
        }
    }
} // end DefinitionOptionsCorrected class
