using System.Globalization;

namespace Round.Lib.Localization;

/// <summary>
/// Resolves culture names to CultureInfo objects, falling back to DefaultCulture whenever a name
/// cannot be used.
/// </summary>
public static class CultureUtils
{
    private static CultureInfo _defaultCulture;

    /// <summary>
    /// Value of default culture for asp .net core application deploy with accept-language middleware use <see cref="CultureUtils.AlwaysUseDefaultCulture"/> as true to prevent switch culture.
    /// </summary>
    public static CultureInfo DefaultCulture
    {
        // Created lazily, so assigning null makes the next read return a new "en" culture again.
        get => _defaultCulture ??= new CultureInfo("en");
        set => _defaultCulture = value;
    }

    /// <summary>
    /// Force use default culture value even if try change it for thread using <see cref="System.Threading.Thread.CurrentThread.CurrentCulture"/> property,
    /// it means result culture value will be always repeated <see cref="CultureUtils.DefaultCulture"/> value.
    /// </summary>
    public static bool AlwaysUseDefaultCulture { get; set; }

    public static CultureInfo CreateCultureOrDefault(string name)
    {
        // Если выставлен параметр использовать всегда культуру по умолчанию - при любом раскладе будет возвращаться культура по умолчанию.
        if (AlwaysUseDefaultCulture)
        {
            return DefaultCulture;
        }

        // The literal text "null", in any letter case, counts as no culture name at all, e.g. a
        // query value of "NULL".
        if (string.IsNullOrWhiteSpace(name) || name.ToLower() == "null")
        {
            return DefaultCulture;
        }

        // An unknown or malformed name throws CultureNotFoundException. It is printed to the
        // console and then replaced by the default culture.
        try
        {
            return new CultureInfo(name);
        }
        catch (Exception e)
        {
            Console.Write(e);
            return DefaultCulture;
        }
    }
}
