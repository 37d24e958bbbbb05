/*
 * Marks an enum with the resource type and key prefix for its localized names.
 */
namespace Round.Lib.Localization;

[AttributeUsage(AttributeTargets.Enum)]
public class LocalizationResourceAttribute(Type resourceType) : Attribute
{
    public Type ResourceType { get; } = resourceType;

    public string Prefix { get; set; } = string.Empty;
}
