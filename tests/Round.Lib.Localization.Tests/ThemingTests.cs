/*
 * Tests how ResourceThemeContext's CurrentTheme, DefaultTheme and UseDefaultTheme choose the theme
 * of lookups. The theme is expected to be read at a manager's first lookup and kept afterwards. A
 * key missing from the themed texts is expected to fall back to the unthemed text. Dispose resets
 * all three settings after each test.
 */
using Xunit;

namespace Round.Lib.Localization.Tests;

public class ThemingTests : IDisposable
{
    private readonly LocalizationManager _manager = new();

    public void Dispose()
    {
        ResourceThemeContext.CurrentTheme = null;
        ResourceThemeContext.DefaultTheme = null;
        ResourceThemeContext.UseDefaultTheme = false;
    }

    [Fact]
    public void ThemeSetBeforeFirstLookupGivesThemedText()
    {
        ResourceThemeContext.CurrentTheme = "candidate";
        Assert.Equal("Candidate profile", _manager.GetValue(typeof(ThemedTexts), "Title", "en"));
        Assert.Equal("Nothing was found", _manager.GetValue(typeof(ThemedTexts), "Err_NotFound", "en"));
    }

    [Fact]
    public void ThemeSetAfterFirstLookupIsNotUsed()
    {
        Assert.Equal("Profile", _manager.GetValue(typeof(ThemedTexts), "Title", "en"));
        ResourceThemeContext.CurrentTheme = "candidate";
        // Still Profile, since the theme in force at this manager's first lookup stays in use.
        Assert.Equal("Profile", _manager.GetValue(typeof(ThemedTexts), "Title", "en"));
    }

    [Fact]
    public void DefaultThemeIsUsedWhereNoThemeWasSet()
    {
        ResourceThemeContext.DefaultTheme = "candidate";
        string text = null;
        // Suppressing flow stops execution-context state set here from reaching the new thread, so
        // it runs with no theme of its own and DefaultTheme applies.
        using (ExecutionContext.SuppressFlow())
        {
            var thread = new Thread(() => text = _manager.GetValue(typeof(ThemedTexts), "Title", "en"));
            thread.Start();
            thread.Join();
        }
        Assert.Equal("Candidate profile", text);
    }

    [Fact]
    public void UseDefaultThemeGivesDefaultThemesText()
    {
        ResourceThemeContext.DefaultTheme = "candidate";
        ResourceThemeContext.UseDefaultTheme = true;
        Assert.Equal("Candidate profile", _manager.GetValue(typeof(ThemedTexts), "Title", "en"));
    }
}
