/*
 * Empty marker type with no members or behavior of its own.
 */
namespace Zalvotia.Ics.ProjectManagement.Localization
{
    public class ProjectManagementResource
    {
    }
}
