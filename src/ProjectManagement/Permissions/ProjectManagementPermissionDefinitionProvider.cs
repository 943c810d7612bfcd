/*
 * Registers the project management permissions with ABP's permission system. First it defines one
 * fixed group with three parent permissions (project info, unit project and part project), each
 * with Create, Update and Delete children, labelled from ProjectManagementResource. Then it
 * resolves every registered IProjectManagementConfig and adds one more group per config. Each of
 * these groups repeats the same tree with the config's Name appended to every permission name, and
 * takes its labels from that config's own localization resource.
 */
using Zalvotia.Ics.ProjectManagement.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;

namespace Zalvotia.Ics.ProjectManagement.Permissions
{
    public class ProjectManagementPermissionDefinitionProvider : PermissionDefinitionProvider
    {
        public override void Define(IPermissionDefinitionContext context)
        {
            // These fixed names carry no suffix and are the base set. The per-config names built
            // in CustomDefine differ from them only by the trailing config Name.
            var myGroup = context.AddGroup("ProjectManagement", L("Permission:ProjectManagement"));

            var projectInfoDefinition = myGroup.AddPermission("ProjectManagement.ProjectInfo", L("Permission:ProjectInfo"));
            projectInfoDefinition.AddChild("ProjectManagement.ProjectInfo.Create", L("Permission:Create"));
            projectInfoDefinition.AddChild("ProjectManagement.ProjectInfo.Update", L("Permission:Update"));
            projectInfoDefinition.AddChild("ProjectManagement.ProjectInfo.Delete", L("Permission:Delete"));

            var unitProjectDefinition = myGroup.AddPermission("ProjectManagement.UnitProject", L("Permission:UnitProject"));
            unitProjectDefinition.AddChild("ProjectManagement.UnitProject.Create", L("Permission:Create"));
            unitProjectDefinition.AddChild("ProjectManagement.UnitProject.Update", L("Permission:Update"));
            unitProjectDefinition.AddChild("ProjectManagement.UnitProject.Delete", L("Permission:Delete"));

            var partProjectDefinition = myGroup.AddPermission("ProjectManagement.PartProject", L("Permission:PartProject"));
            partProjectDefinition.AddChild("ProjectManagement.PartProject.Create", L("Permission:Create"));
            partProjectDefinition.AddChild("ProjectManagement.PartProject.Update", L("Permission:Update"));
            partProjectDefinition.AddChild("ProjectManagement.PartProject.Delete", L("Permission:Delete"));

            // CustomDefine runs after the fixed group is built, so per-config groups are added
            // after it.
            CustomDefine(context);
        }

        private void CustomDefine(IPermissionDefinitionContext context)
        {
            #region CustomConfigInject
            // Asking for IEnumerable yields every registered implementation; with none registered,
            // the loop adds nothing and only the fixed group exists.
            var configList = context.ServiceProvider.GetService<IEnumerable<IProjectManagementConfig>>();
            foreach (var config in configList)
            {
                // This local function captures the current config, so labels resolve against that
                // config's LocalizationResource rather than ProjectManagementResource.
                LocalizableString L2(string name)
                {
                    return LocalizableString.Create(config.LocalizationResource, name);
                }

                // For example, a config named "Hr" gives group "ProjectManagement.Hr" and parent
                // "ProjectManagement.ProjectInfo.Hr". Its children get
                // "ProjectManagement.ProjectInfo.Create.Hr", with the suffix after the action
                // rather than after the parent name.
                var myGroup = context.AddGroup("ProjectManagement." + config.Name, L2("Permission:ProjectManagement." + config.Name));

                var projectInfoDefinition = myGroup.AddPermission("ProjectManagement.ProjectInfo." + config.Name, L2("Permission:ProjectInfo"));
                projectInfoDefinition.AddChild("ProjectManagement.ProjectInfo.Create." + config.Name, L2("Permission:Create"));
                projectInfoDefinition.AddChild("ProjectManagement.ProjectInfo.Update." + config.Name, L2("Permission:Update"));
                projectInfoDefinition.AddChild("ProjectManagement.ProjectInfo.Delete." + config.Name, L2("Permission:Delete"));

                var unitProjectDefinition = myGroup.AddPermission("ProjectManagement.UnitProject." + config.Name, L2("Permission:UnitProject"));
                unitProjectDefinition.AddChild("ProjectManagement.UnitProject.Create." + config.Name, L2("Permission:Create"));
                unitProjectDefinition.AddChild("ProjectManagement.UnitProject.Update." + config.Name, L2("Permission:Update"));
                unitProjectDefinition.AddChild("ProjectManagement.UnitProject.Delete." + config.Name, L2("Permission:Delete"));

                var partProjectDefinition = myGroup.AddPermission("ProjectManagement.PartProject." + config.Name, L2("Permission:PartProject"));
                partProjectDefinition.AddChild("ProjectManagement.PartProject.Create." + config.Name, L2("Permission:Create"));
                partProjectDefinition.AddChild("ProjectManagement.PartProject.Update." + config.Name, L2("Permission:Update"));
                partProjectDefinition.AddChild("ProjectManagement.PartProject.Delete." + config.Name, L2("Permission:Delete"));
            }
            #endregion

        }

        /// <summary>
        /// Only the fixed group uses this helper. All three entities share the same
        /// "Permission:Create", "Permission:Update" and "Permission:Delete" label keys.
        /// </summary>
        private static LocalizableString L(string name)
        {
            return LocalizableString.Create<ProjectManagementResource>(name);
        }
    }
}
