namespace Round.Lib.Localization.i18n.round.resources.en;

/// <summary>
/// The class body is empty, so it declares no fields or methods.
/// </summary>
public class MemoryGameErrorResource
{
}
