/*
 * Empty ABP module whose only effect is depending on AbpDddDomainModule.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.ProjectManagement
{
    [DependsOn(typeof(AbpDddDomainModule))]
    public class ProjectManagementModule : AbpModule
    {
    }
}
