using System.Globalization;

namespace Round.Lib.Localization;

/// <summary>
/// Resolves localized text for enum values and resource keys. An empty culture means the current UI
/// culture.
/// </summary>
public interface ILocalizationManager
{
    string GetValue(Enum enumValue, string culture = null);

    string GetValue(Enum enumValue, params object[] args);

    string GetValue(Enum enumValue, CultureInfo culture, params object[] args);

    /// <param name="resourceType">Type of resource for key</param>
    /// <param name="key">Resource key</param>
    /// <param name="culture">Culture info</param>
    /// <returns>Localization text</returns>
    string GetValue(Type resourceType, string key, string culture = null);

    /// <summary>
    /// The text found is used as a composite format string with args.
    /// </summary>
    string GetValue(Type resourceType, string key, params object[] args);

    string GetValue(Type resourceType, string key, CultureInfo culture, params object[] args);
}
