/*
 * Holds the feature name constants, giving the key "Ics.ProjectManagement.EnableModule".
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.ProjectManagement.Features
{
    public class ProjectManagementFeatures
    {
        public const string GroupName = "Ics.ProjectManagement";

        public const string EnableModule = GroupName + ".EnableModule";

        /// <summary>
        /// Reflection returns every public constant, including GroupName itself.
        /// </summary>
        public static string[] GetAll()
        {
            return ReflectionHelper.GetPublicConstantsRecursively(typeof(ProjectManagementFeatures));
        }
    }
}
