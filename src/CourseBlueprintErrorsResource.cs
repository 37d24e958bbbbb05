/*
 * Declares a public class with no fields, properties or methods.
 */
namespace Round.Lib.Localization.i18n.round.resources.en;

public class CourseBlueprintErrorsResource
{
}
