/*
 * Boots the project management module with one Weather config and prints its permission groups,
 * then checks a Weather.Forecast permission guarded by the module state checker before and after
 * turning the module feature on. Last, it upserts two projects and one unit project and prints the
 * lists and per-year counts.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;
using Zalvotia.Ics.ProjectManagement;
using Zalvotia.Ics.ProjectManagement.Features;
using Zalvotia.Ics.ProjectManagement.Projects;
using Zalvotia.Ics.Weather.Permissions;

// The config must be registered before Initialize; the tests expect one extra permission group
// named after each config's Name.
var app = AbpApplicationFactory.Create<ProjectManagementModule>(o =>
  o.Services.AddSingleton<IProjectManagementConfig>(new WeatherConfig("Weather", typeof(WeatherConfig))));
app.Initialize();
T Get<T>() => app.ServiceProvider.GetRequiredService<T>();
foreach (var group in Get<PermissionDefinitionManager>().GetGroups())
  Console.WriteLine($"{group.Name}: {string.Join(", ", group.Permissions.Select(p => p.Name))}");

var permission = new PermissionDefinition("Weather.Forecast", null) { StateCheckers = { new ProjectManagementEnableSimpleStateChecker() } };
var states = Get<ISimpleStateCheckerManager<PermissionDefinition>>();
Console.WriteLine($"{permission.Name}: {await states.IsEnabledAsync(permission)}");
// Setting the feature to "True" in the in-memory values is what flips the second check; the tests
// expect the first check to give False.
Get<FeatureChecker>().Values[ProjectManagementFeatures.EnableModule] = "True";
Console.WriteLine($"{permission.Name}: {await states.IsEnabledAsync(permission)}");

var projects = Get<IProjectInfoAppService>();
var units = Get<IUnitProjectAppService>();
var bridge = await projects.CreateOrUpdateAsync(null, new() { Code = "P1", Name = "Bridge", Year = 2026 });
await projects.CreateOrUpdateAsync(null, new() { Code = "P2", Name = "Tunnel", Year = 2027 });
await units.CreateOrUpdateAsync(null, new() { ProjectId = bridge.Id, Code = "U1", Name = "Pier" });
foreach (var p in (await projects.GetAllListAsync()).Items) Console.WriteLine($"Project {p.Code} {p.Name} {p.Year}");
foreach (var u in (await units.GetAllListAsync(bridge.Id)).Items) Console.WriteLine($"Unit project {u.Code} {u.Name}");
// Each line is a record's ToString, e.g. "ProjectYearInfo { Year = 2026, ProjectCount = 1 }".
foreach (var y in await projects.GetAllProjectYearInfoAsync()) Console.WriteLine(y);

record WeatherConfig(string Name, Type LocalizationResource) : IProjectManagementConfig;
