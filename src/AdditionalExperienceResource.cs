/*
 * Declares an empty class whose type can anchor resource lookups.
 */
namespace Round.Lib.Localization.i18n.round.resources.en
{
    public class AdditionalExperienceResource
    {
    }
}
