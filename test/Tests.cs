/*
 * xUnit tests that each boot a fresh application through Start, so stored entities and feature
 * values never carry over between tests. They check the module feature's default and its effect on
 * the state checker, the permission groups built for each config, and the upsert, list,
 * year-count, paging and delete behavior of both app services.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;
using Volo.Abp.Validation.StringValues;
using Xunit;
using Zalvotia.Ics.ProjectManagement;
using Zalvotia.Ics.ProjectManagement.Features;
using Zalvotia.Ics.ProjectManagement.Projects;
using Zalvotia.Ics.Weather.Permissions;

public record Config(string Name, Type LocalizationResource) : IProjectManagementConfig;

public class Tests
{
  /// <summary>
  /// Each config is registered as IProjectManagementConfig before Initialize; the same instance
  /// passed twice is registered twice.
  /// </summary>
  private static T Start<T>(params IProjectManagementConfig[] configs)
  {
    var app = AbpApplicationFactory.Create<ProjectManagementModule>(o => { foreach (var c in configs) o.Services.AddSingleton(c); });
    app.Initialize();
    return app.ServiceProvider.GetRequiredService<T>();
  }

  [Fact]
  public async Task Feature_is_off_by_default_and_drives_the_state_checker()
  {
    Assert.Equal(["Ics.ProjectManagement", "Ics.ProjectManagement.EnableModule"], ProjectManagementFeatures.GetAll().Order());
    var services = Start<IServiceProvider>();
    var features = services.GetRequiredService<FeatureChecker>();
    Assert.IsType<ToggleStringValueType>(features.Groups.Single(g => g.Name == ProjectManagementFeatures.GroupName).Features[0].ValueType);
    var permission = new PermissionDefinition("P", null) { StateCheckers = { new ProjectManagementEnableSimpleStateChecker() } };
    var states = services.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>();
    Assert.False(await states.IsEnabledAsync(permission));
    features.Values[ProjectManagementFeatures.EnableModule] = "True";
    Assert.True(await states.IsEnabledAsync(permission));
  }

  [Fact]
  public void Fixed_group_and_one_group_per_distinct_config()
  {
    var sys1 = new Config("Sys1", typeof(Config));
    var groups = Start<PermissionDefinitionManager>(sys1).GetGroups();
    Assert.Equal(["ProjectManagement", "ProjectManagement.Sys1"], groups.Select(g => g.Name));
    var p = groups[1].Permissions[0];
    Assert.Equal((typeof(Config), "ProjectManagement.ProjectInfo.Create.Sys1"), (p.DisplayName.ResourceType, p.Children[0].Name));
    // Two copies of one config ask for the same group name twice, which AddGroup rejects with
    // AbpException.
    Assert.Throws<AbpException>(() => Start<PermissionDefinitionManager>(sys1, sys1));
  }

  [Fact]
  public async Task Project_crud_lists_and_upserts()
  {
    var projects = Start<IProjectInfoAppService>();
    // Creates project A with no Name; the next call has the same tenant, SysNo and Code, so it
    // sets that project's Name to "New".
    var a = await projects.CreateOrUpdateAsync(null, new() { Code = "A", Year = 1 });
    await projects.CreateOrUpdateAsync(null, new() { Code = "A", Name = "New", Year = 1 });
    var found = await projects.GetOrCreateAsync(null, new() { Code = "A" });
    // A different tenant misses the key and adds a second Default project with Year 0; B lands in
    // SysNo "S", so the default list has 2 items.
    var other = await projects.CreateOrUpdateAsync(Guid.NewGuid(), new() { Code = "A" });
    await projects.GetOrCreateAsync(null, new() { Code = "B", Year = 1, SysNo = "S" });
    Assert.Equal((a.Id, "New", 2), (found.Id, found.Name, (await projects.GetAllListAsync()).Items.Count));
    // Years across all three are 0 for the other-tenant project and 1 for A and B, hence (0, 1)
    // and (1, 2).
    Assert.Equal([new(0, 1), new(1, 2)], await projects.GetAllProjectYearInfoAsync());
    // Year then Code descending gives the order other, B, A; skipping one and taking one leaves B,
    // while TotalCount counts all 3.
    var page = await projects.GetListAsync(new() { Sorting = "Year, Code desc", SkipCount = 1, MaxResultCount = 1 });
    Assert.Equal((3, "B"), (page.TotalCount, page.Items.Single().Code));
    await projects.DeleteAsync(other.Id);
    await Assert.ThrowsAsync<AbpException>(() => projects.GetAsync(other.Id));
  }

  [Fact]
  public async Task Unit_project_list_by_project_and_upserts()
  {
    var units = Start<IUnitProjectAppService>();
    var a = await units.CreateOrUpdateAsync(null, new() { Code = "A" });
    await units.CreateOrUpdateAsync(null, new() { Code = "A", Name = "New" });
    var found = await units.GetOrCreateAsync(null, new() { Code = "A" });
    // Same SysNo and Code as A, but a ProjectId other than A's empty Guid, so a separate record is
    // created.
    var other = await units.GetOrCreateAsync(null, new() { Code = "A", ProjectId = Guid.NewGuid() });
    Assert.Equal((a.Id, "New", 2), (found.Id, found.Name, (await units.GetAllListAsync(null)).Items.Count));
    Assert.Equal(other.Id, (await units.GetAllListAsync(other.ProjectId)).Items.Single().Id);
  }
}
