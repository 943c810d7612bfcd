/*
 * A named system and the type of its localization resource.
 */
namespace Zalvotia.Ics.ProjectManagement
{
    public interface IProjectManagementConfig
    {
        string Name { get; }

        Type LocalizationResource { get; }
    }
}
