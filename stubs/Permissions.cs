// Stand-in for Volo.Abp.Authorization's permission definitions.
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization.Permissions;

[ExposeServices(typeof(PermissionDefinitionProvider))]
public abstract class PermissionDefinitionProvider : ITransientDependency
{
  public abstract void Define(IPermissionDefinitionContext context);
}

public interface IPermissionDefinitionContext
{
  IServiceProvider ServiceProvider { get; }
  PermissionGroupDefinition AddGroup(string name, LocalizableString displayName);
}

public record PermissionGroupDefinition(string Name, LocalizableString DisplayName)
{
  public List<PermissionDefinition> Permissions { get; } = [];

  /// <summary>
  /// Duplicate permission names are not checked here, whereas ABP rejects a name defined twice with
  /// an AbpException.
  /// </summary>
  public PermissionDefinition AddPermission(string name, LocalizableString displayName) { Permissions.Add(new(name, displayName)); return Permissions[^1]; }
}

public record PermissionDefinition(string Name, LocalizableString DisplayName) : IHasSimpleStateCheckers<PermissionDefinition>
{
  public List<PermissionDefinition> Children { get; } = [];
  public List<ISimpleStateChecker<PermissionDefinition>> StateCheckers { get; } = [];

  /// <summary>
  /// Returns nothing here, whereas ABP's AddChild returns the new child definition.
  /// </summary>
  public void AddChild(string name, LocalizableString displayName) => Children.Add(new(name, displayName));
}

public class PermissionDefinitionManager : IPermissionDefinitionContext, ISingletonDependency
{
  private readonly List<PermissionGroupDefinition> _groups = [];
  public IServiceProvider ServiceProvider { get; }

  public PermissionDefinitionManager(IServiceProvider serviceProvider, IEnumerable<PermissionDefinitionProvider> providers) { ServiceProvider = serviceProvider; foreach (var provider in providers) provider.Define(this); }

  public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName)
  {
    if (_groups.Any(g => g.Name == name)) throw new AbpException($"Permission group {name} is defined twice");
    _groups.Add(new(name, displayName));
    return _groups[^1];
  }

  public List<PermissionGroupDefinition> GetGroups() => _groups;
}
