/*
 * Prints each value of the Lemma enum with its text for the culture named by the first argument.
 * The optional second argument sets the theme before the first lookup.
 */
using Round.Lib.Localization;
using Round.Lib.Localization.i18n.round.resources.en;

// Usage: Example <culture> [theme]
var culture = CultureUtils.CreateCultureOrDefault(args.Length > 0 ? args[0] : null);
ResourceThemeContext.CurrentTheme = args.Length > 1 ? args[1] : null;

var localization = new LocalizationManager();
foreach (var lemma in Enum.GetValues<Lemma>())
{
    // The culture's name string is passed rather than the CultureInfo itself.
    Console.WriteLine($"{lemma}: {localization.GetValue(lemma, culture.Name)}");
}

[LocalizationResource(typeof(DateTimeLemmaResource))]
enum Lemma
{
    Day, Day1, Day2, Hour, Hour1, Hour2, Minute, Minute1, Minute2, Month, Month1, Month2,
}
