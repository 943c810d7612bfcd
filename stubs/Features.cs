// Stand-in for Volo.Abp.Features; FeatureChecker.Values stands for the host's feature store.
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;

namespace Volo.Abp.Features;

[ExposeServices(typeof(FeatureDefinitionProvider))]
public abstract class FeatureDefinitionProvider : ITransientDependency
{
  public abstract void Define(IFeatureDefinitionContext context);
}

public interface IFeatureDefinitionContext
{
  FeatureGroupDefinition AddGroup(string name, LocalizableString displayName);
}

public interface IFeatureChecker
{
  Task<bool> IsEnabledAsync(string name);
}

public record FeatureDefinition(string Name, string DefaultValue, LocalizableString DisplayName, LocalizableString Description, object ValueType);

public record FeatureGroupDefinition(string Name, LocalizableString DisplayName)
{
  public List<FeatureDefinition> Features { get; } = [];

  public void AddFeature(string name, string defaultValue, LocalizableString displayName, LocalizableString description, object valueType) =>
    Features.Add(new(name, defaultValue, displayName, description, valueType));
}

public class FeatureChecker : IFeatureChecker, IFeatureDefinitionContext, ISingletonDependency
{
  public List<FeatureGroupDefinition> Groups { get; } = [];
  public Dictionary<string, string> Values { get; } = [];

  public FeatureChecker(IEnumerable<FeatureDefinitionProvider> providers) { foreach (var provider in providers) provider.Define(this); }

  public FeatureGroupDefinition AddGroup(string name, LocalizableString displayName) { Groups.Add(new(name, displayName)); return Groups[^1]; }

  /// <summary>
  /// Undefined names throw from First and null values throw from bool.Parse here; ABP throws
  /// AbpException for an undefined feature and reads an empty value as false.
  /// </summary>
  public Task<bool> IsEnabledAsync(string name) => Task.FromResult(bool.Parse(Values.GetValueOrDefault(name)
    ?? Groups.SelectMany(g => g.Features).First(f => f.Name == name).DefaultValue));
}
