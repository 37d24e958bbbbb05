/*
 * Wraps an optional theme name, where a null, empty or blank string gives HasValue false and an
 * empty value. Implicit conversions go between themes and strings in both directions, including
 * the nullable form.
 */
namespace Round.Lib.Localization;

public readonly struct ResourceTheme
{
    private readonly bool _hasValue;

    private readonly string _value;

    public bool HasValue
    {
        get { return _hasValue; }
    }

    private ResourceTheme(string value)
    {
        // A blank value such as "  " counts as no theme, so ThemingResourceManager falls back to
        // plain culture lookup.
        _hasValue = !string.IsNullOrWhiteSpace(value);
        _value = HasValue ? value : string.Empty;
    }

    public override string ToString()
    {
        return _value;
    }

    public static implicit operator ResourceTheme(string value)
    {
        return new ResourceTheme(value ?? string.Empty);
    }

    public static implicit operator ResourceTheme?(string value)
    {
        return new ResourceTheme(value ?? string.Empty);
    }

    public static implicit operator string(ResourceTheme theme)
    {
        return theme._value;
    }

    public static implicit operator string(ResourceTheme? value)
    {
        // A null nullable theme converts to an empty string, not to null.
        return value?._value ?? string.Empty;
    }
}
