/*
 * Registers a localized feature group with a single on/off feature under it. The shared name
 * constants give the definition and the permission checker the same key.
 */
using Zalvotia.Ics.ProjectManagement.Localization;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Zalvotia.Ics.ProjectManagement.Features
{
    public class ProjectManagementFeatureDefinitionProvider : FeatureDefinitionProvider
    {
        public override void Define(IFeatureDefinitionContext context)
        {
            var myGroup =
                context.AddGroup(ProjectManagementFeatures.GroupName,
                                 L("ProjectManagement"));

            // false.ToString() yields "False", which the toggle value type reads as off, so every
            // tenant starts with the module disabled.
            myGroup.AddFeature(ProjectManagementFeatures.EnableModule,
                               defaultValue: false.ToString(),
                               displayName: L("Feature:EnableModule"),
                               description: L("Feature:EnableModuleDescription"),
                               valueType: new ToggleStringValueType());
        }

        /// <summary>
        /// Wraps a key from the module's localization resource for group and feature labels.
        /// </summary>
        private static LocalizableString L(string name)
        {
            return LocalizableString.Create<ProjectManagementResource>(name);
        }
    }
}
