/*
 * Declares an empty public class under the same resources namespace.
 */
namespace Round.Lib.Localization.i18n.round.resources.en;

public class FillwordErrorCodesResource
{
}
