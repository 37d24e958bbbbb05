/*
 * Resolves localized text either from an enum value or from a resource type and key. Enum lookups
 * read the enum's LocalizationResourceAttribute to pick the resource type and build the key, then
 * fall through to the type-and-key lookup. That lookup keeps one ThemingResourceManager per
 * resource type, built with whatever theme is current at first use, and returns the key itself
 * when the text is missing or lookup throws. The args overloads run the resolved text through
 * string.Format.
 */
using Microsoft.Extensions.Logging;
using Round.Lib.Localization.Impl;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Round.Lib.Localization;

public class LocalizationManager : ILocalizationManager
{
    /// <summary>
    /// Keyed by type full name; a cached manager keeps its first theme, so later theme changes do
    /// not reach that type.
    /// </summary>
    private readonly ConcurrentDictionary<string, ResourceManager> _cachedResources = [];

    [Obsolete("Use LocalizationManager()")]
    public LocalizationManager(ILogger<LocalizationManager> logger)
    { }

    public LocalizationManager()
    {
    }

    public string GetValue(Enum enumValue, string culture = null)
    {
        var enumType = enumValue.GetType();
        // For an enum marked with Prefix "Err_", the member NotFound gives key "Err_NotFound";
        // undefined values give a null name.
        var enumString = Enum.GetName(enumType, enumValue);
        var attr = enumType.GetCustomAttribute<LocalizationResourceAttribute>();
        if (attr is null)
        {
            return enumString;
        }
        var key = attr.Prefix + enumString;

        return GetValue(attr.ResourceType, key, culture);
    }

    public string GetValue(Enum enumValue, params object[] args)
    {
        // The string cast selects the culture-string overload instead of recursing into this
        // params overload.
        return string.Format(GetValue(enumValue, (string)null), args);
    }

    public string GetValue(Enum enumValue, CultureInfo culture, params object[] args)
    {
        // CultureInfo.InvariantCulture has Name "", which the lookup treats as no culture and so
        // uses CurrentUICulture.
        return string.Format(GetValue(enumValue, culture.Name), args);
    }

    public string GetValue(Type resourceType, string key, string culture = null)
    {
        var resName = resourceType.FullName ?? resourceType.Name;
        if (!_cachedResources.TryGetValue(resName, out var resourceManager))
        {
            var theme = ResourceThemeContext.CurrentTheme;
            Console.WriteLine("Try add resource manager: resourceType={0} currentTheme={1}", resourceType.Name, theme);
            // If two threads race, the loser uses its own new manager for this call while the
            // cache keeps the winner's.
            _ = _cachedResources.TryAdd(resName, resourceManager = new ThemingResourceManager(resourceType, theme));
        }

        try
        {
            // An unknown culture name makes the CultureInfo constructor throw, which lands in the
            // catch and yields the key.
            var cult = string.IsNullOrEmpty(culture) ? CultureInfo.CurrentUICulture : new CultureInfo(culture);
            return resourceManager.GetString(key, cult) ?? key;
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Cannot getting resource '{key}' from resource file '{resourceType.Name}'. {ex}");
            return key;
        }
    }

    public string GetValue(Type resourceType, string key, params object[] args)
    {
        return string.Format(GetValue(resourceType, key, (string)null), args);
    }

    public string GetValue(Type resourceType, string key, CultureInfo culture, params object[] args)
    {
        return string.Format(GetValue(resourceType, key, culture.Name), args);
    }
}
