using Xunit;

// The tests change static state (theme, default culture, UI culture), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Round.Lib.Localization.Tests;

/// <summary>
/// Resource type of the tests: ThemedTexts.resx, its "de" culture and its "en.candidate" theme.
/// </summary>
public class ThemedTexts
{
}

[LocalizationResource(typeof(ThemedTexts), Prefix = "Err_")]
public enum TestError
{
    NotFound,
    TooLong,
    Unknown,
}
