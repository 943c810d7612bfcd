// Stand-in for Volo.Abp.Validation's toggle value type.
namespace Volo.Abp.Validation.StringValues;

public class ToggleStringValueType;
