/*
 * Holds a parameter's name, data type, categories, group and two flags. All of them are set once
 * in the constructor and can only be read afterwards, through get-only properties.
 */
using Autodesk.Revit.DB;

namespace Talnelia.Revit
{
    /// <summary>
    /// What ParameterCreation needs to create and bind one user defined parameter.
    /// </summary>
    public class ParameterInfo
    {
        /// <summary>
        /// parameterIsProject is optional and is false when a caller leaves it out.
        /// </summary>
        public ParameterInfo(string parameterName, ParameterType parameterType, CategorySet categories,
            bool parameterForType, BuiltInParameterGroup parameterGroup, bool parameterIsProject = false)
        {
            ParameterName = parameterName;
            ParameterType = parameterType;
            Categories = categories;
            ParameterForType = parameterForType;
            ParameterGroup = parameterGroup;
            ParameterIsProject = parameterIsProject;
        }

        public string ParameterName { get; }
        public ParameterType ParameterType { get; }
        public CategorySet Categories { get; }
        public bool ParameterForType { get; }
        public BuiltInParameterGroup ParameterGroup { get; }
        public bool ParameterIsProject { get; }
    }
}
