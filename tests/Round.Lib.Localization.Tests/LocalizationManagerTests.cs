/*
 * Tests LocalizationManager.GetValue in its two forms. The first takes an enum value whose type
 * carries LocalizationResource and is looked up by Prefix plus member name. The second takes a
 * resource type and an explicit key. A missing text is expected to give back the enum name or the
 * key, and an unknown culture gives the key. Optional arguments are formatted into the text, and
 * the culture can come as a name or a CultureInfo.
 */
using System.Globalization;
using Round.Lib.Localization.i18n.round.resources.en;
using Xunit;

namespace Round.Lib.Localization.Tests;

public class LocalizationManagerTests
{
    private readonly LocalizationManager _manager = new();

    /// <summary>
    /// The test expects this resource type to give no text, so the key built from Prefix and member
    /// name, Skill_NotFound, is returned.
    /// </summary>
    [LocalizationResource(typeof(SkillErrorCodesResource), Prefix = "Skill_")]
    private enum SkillError { NotFound }

    [Fact]
    public void EnumGivesTextOfPrefixedKey()
    {
        Assert.Equal("Nothing was found", _manager.GetValue(TestError.NotFound, "en"));
    }

    [Fact]
    public void EnumWithoutTextGivesNameOrKey()
    {
        // DayOfWeek has no LocalizationResource attribute, so its plain member name comes back.
        // TestError has one but no Unknown text, so the prefixed key Err_Unknown is returned.
        Assert.Equal("Monday", _manager.GetValue(DayOfWeek.Monday, "en"));
        Assert.Equal("Err_Unknown", _manager.GetValue(TestError.Unknown, "en"));
    }

    [Fact]
    public void MarkerResourceTypeGivesKey()
    {
        Assert.Equal("Skill_NotFound", _manager.GetValue(SkillError.NotFound, "en"));
    }

    [Fact]
    public void KeyGivesTextOfCulture()
    {
        Assert.Equal("Profil", _manager.GetValue(typeof(ThemedTexts), "Title", "de"));
        Assert.Equal("Profile", _manager.GetValue(typeof(ThemedTexts), "Title", "en"));
    }

    [Fact]
    public void KeyWithoutTextOrUsableCultureGivesKey()
    {
        Assert.Equal("Missing", _manager.GetValue(typeof(ThemedTexts), "Missing", "en"));
        Assert.Equal("Title", _manager.GetValue(typeof(ThemedTexts), "Title", "xx"));
    }

    [Fact]
    public void EmptyCultureUsesCurrentUICulture()
    {
        var saved = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("de");
            // An empty culture name makes the lookup use CurrentUICulture. The finally block
            // restores it for the following tests.
            Assert.Equal("Profil", _manager.GetValue(typeof(ThemedTexts), "Title", ""));
        }
        finally
        {
            CultureInfo.CurrentUICulture = saved;
        }
    }

    [Fact]
    public void FormattedTextTakesArgs()
    {
        var de = new CultureInfo("de");
        // The overloads without a culture are expected to give the English text with 10 formatted
        // in.
        Assert.Equal("Longer than 10 characters", _manager.GetValue(TestError.TooLong, 10));
        Assert.Equal("Mehr als 10 Zeichen", _manager.GetValue(TestError.TooLong, de, 10));
        Assert.Equal("Longer than 5 characters", _manager.GetValue(typeof(ThemedTexts), "Err_TooLong", 5));
        Assert.Equal("Mehr als 5 Zeichen", _manager.GetValue(typeof(ThemedTexts), "Err_TooLong", de, 5));
    }

    [Fact]
    public void DateTimeLemmasComeFromOwnResource()
    {
        Assert.Equal("months", DateTimeLemmaResource.Month2);
        Assert.Equal("hour", _manager.GetValue(typeof(DateTimeLemmaResource), "Hour", "en"));
    }
}
