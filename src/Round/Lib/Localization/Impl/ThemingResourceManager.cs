using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Round.Lib.Localization.Impl;

/// <summary>
/// A ResourceManager that first looks for a theme-specific embedded resource set and otherwise uses
/// the normal culture lookup of the base class.
/// </summary>
public class ThemingResourceManager : ResourceManager
{
    private readonly Type _resourceSource;
    private readonly Assembly _baseAssembly;
    private readonly ResourceTheme? _theme;
    /// <summary>
    /// Themed sets are cached here, apart from the base class cache, keyed by "language.theme".
    /// Every access must hold a lock on this dictionary.
    /// </summary>
    private readonly Dictionary<string, ResourceSet> _resourceSets = [];

    /// <summary>
    /// The theme is captured once and never changes for this instance.
    /// </summary>
    public ThemingResourceManager(Type resourceSource, ResourceTheme theme) : base(resourceSource)
    {
        this._resourceSource = resourceSource;
        this._baseAssembly = resourceSource.Assembly;
        this._theme = theme;
    }

    protected override ResourceSet InternalGetResourceSet(CultureInfo culture, bool createIfNotExists, bool tryParents)
    {
        // Если текущие ресурсы не включают тему, который включает дополнительный функционал переводов
        if (!_theme.HasValue)
        {
            return base.InternalGetResourceSet(culture, createIfNotExists, tryParents);
        }

        // Если включены доп. ресурсы окружения, то нужно сначала попытаться найти под-локализации для окружения

        // Составным ключом является <текущая культура>.<идентификатор текущего окружения> (например, ru.candidate, ru.employer)
        string thmName = $"{culture.TwoLetterISOLanguageName}.{_theme}";
        ResourceSet rs;

        // Пробуем получить набор для окружения
        lock (this._resourceSets)
        {
            if (this._resourceSets.TryGetValue(thmName, out rs))
            {
                return rs;
            }
        }

        // A themed set that is not found is not cached, so it is looked for again on each call.
        rs = this.GetResourceSet(thmName);
        if (rs != null)
        {
            AddResourceSet(this._resourceSets, thmName, ref rs);
            return rs;
        }

        // Пробуем получить стандартную культуру. считаем, что под-культура тоже должна быть определена, потому сразу пробуем стандартную
        return base.InternalGetResourceSet(culture, createIfNotExists, tryParents);
    }

    private ResourceSet GetResourceSet(string cultureKey)
    {
        // The embedded name follows the base-name convention. For example, with type A.B.Errors it
        // becomes "A.B.Errors.ru.candidate.resources".
        string name = this._resourceSource.FullName + "." + cultureKey + ".resources";

        // Returns null when the assembly has no resource by that exact name, which is
        // case-sensitive.
        var store = this._baseAssembly.GetManifestResourceStream(name);
        if (store == null)
        {
            return null;
        }

        return CreateResourceSet(store);
    }

    private ResourceSet CreateResourceSet(Stream store)
    {
        // ResourceSetType is the set type chosen by the base manager. The arguments are the stream
        // and a boolean, and the stream is handed over to the new set.
        return
        (ResourceSet)Activator.CreateInstance(
            ResourceSetType,
            BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
            null,
            [store, true],
            null);
    }

    /// <summary>
    /// Adds rs under the key, or, if another set is already there, disposes rs unless it is stored
    /// under some other key, and returns the existing set through the ref.
    /// </summary>
    private static void AddResourceSet(Dictionary<string, ResourceSet> localResourceSets, string cultureKey, ref ResourceSet rs)
    {
        // Needs to be a lock, not a ReaderWriterLock, because we need to
        // synchronize the ResourceSet.Dispose call.
        lock (localResourceSets)
        {
            // If another thread added this culture, return that.
            if (localResourceSets.TryGetValue(cultureKey, out ResourceSet lostrs))
            {

                // Note: In certain cases, we can be trying to add a ResourceSet for multiple
                // cultures on the one thread.  This can happen during resource fallback for
                // cultures with more than two characters.
                // If a ResourceSet was added for this culture, perhaps from another thread
                // or perhaps on this thread, but not for this instance, then
                // close the resource set (to release resources earlier) and
                // point it back at the right the resource set.
                if (lostrs != rs)
                {
                    // Note: Without a proper Dispose pattern in place, we run the risk of a
                    // infinite loop of two dependant ResourceSets continually trying to
                    // Dispose one another.
                    if (!localResourceSets.ContainsValue(rs))
                    {
                        rs.Dispose();
                    }
                    rs = lostrs;
                }
                return;
            }

            localResourceSets.Add(cultureKey, rs);
        }
    }
}
