/*
 * Tests CultureUtils.CreateCultureOrDefault against its two static settings, DefaultCulture and
 * AlwaysUseDefaultCulture. xUnit builds a new instance for each test and disposes it afterwards.
 * Dispose resets both settings, so a setting changed in one test does not reach the next.
 */
using System.Globalization;
using Xunit;

namespace Round.Lib.Localization.Tests;

public class CultureUtilsTests : IDisposable
{
    public void Dispose()
    {
        CultureUtils.DefaultCulture = null;
        CultureUtils.AlwaysUseDefaultCulture = false;
    }

    [Fact]
    public void NameGivesItsCulture()
    {
        Assert.Equal("ru", CultureUtils.CreateCultureOrDefault("ru").Name);
    }

    [Fact]
    public void UnusableNameGivesDefault()
    {
        var fr = CultureUtils.DefaultCulture = new CultureInfo("fr");
        Assert.Same(fr, CultureUtils.CreateCultureOrDefault(null));
        Assert.Same(fr, CultureUtils.CreateCultureOrDefault("  "));
        Assert.Same(fr, CultureUtils.CreateCultureOrDefault("NULL"));
        // A null, blank, "NULL" or unknown name like "xx" is expected to return the very instance
        // held in DefaultCulture, not a new culture.
        Assert.Same(fr, CultureUtils.CreateCultureOrDefault("xx"));
    }

    [Fact]
    public void AlwaysUseDefaultCultureIgnoresName()
    {
        CultureUtils.AlwaysUseDefaultCulture = true;
        Assert.Equal("en", CultureUtils.CreateCultureOrDefault("ru").Name);
    }

    [Fact]
    public void DefaultCultureSetToNullIsEnAgain()
    {
        CultureUtils.DefaultCulture = new CultureInfo("fr");
        CultureUtils.DefaultCulture = null;
        // With DefaultCulture cleared, the fallback is expected to be en again.
        Assert.Equal("en", CultureUtils.CreateCultureOrDefault(null).Name);
    }
}
