// Stand-in for Volo.Abp.Localization's LocalizableString.
namespace Volo.Abp.Localization;

/// <summary>
/// Unlike ABP, this stub accepts a null name.
/// </summary>
public record LocalizableString(Type ResourceType, string Name)
{
  public static LocalizableString Create<TResource>(string name) => new(typeof(TResource), name);
  public static LocalizableString Create(Type resourceType, string name) => new(resourceType, name);
}
