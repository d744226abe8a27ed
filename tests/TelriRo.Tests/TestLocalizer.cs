using Microsoft.Extensions.DependencyInjection;
using TelriRo.Core.Localization.DependencyInjection;

namespace TelriRo.Tests;

/// <summary>
/// The app's ILocalizer, registered the way Program.cs registers it.
/// </summary>
internal static class TestLocalizer
{
    public static ILocalizer Create() => new ServiceCollection()
        .AddLogging()
        .AddLocalization(options => options.ResourcesPath = "Resources")
        .AddSingleton<ILocalizer, Localizer>()
        .BuildServiceProvider()
        .GetRequiredService<ILocalizer>();
}
