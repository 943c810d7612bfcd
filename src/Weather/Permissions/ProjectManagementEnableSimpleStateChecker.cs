/*
 * Makes a permission definition available only when the feature checker reports the project
 * management module feature as on; the permission being checked is never looked at.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.ProjectManagement.Features;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;

namespace Zalvotia.Ics.Weather.Permissions
{
    public class ProjectManagementEnableSimpleStateChecker : ISimpleStateChecker<PermissionDefinition>
    {
        public async Task<bool> IsEnabledAsync(SimpleStateCheckerContext<PermissionDefinition> context)
        {
            // The feature checker is resolved from the context's service provider on each call
            // rather than injected.
            return await context.ServiceProvider
                .GetRequiredService<IFeatureChecker>()
                .IsEnabledAsync(ProjectManagementFeatures.EnableModule)
                .ConfigureAwait(false);
        }
    }
}
