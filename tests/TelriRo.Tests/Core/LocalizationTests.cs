/*
 * Checks that resource texts looked up through ILocalizer, enum display names and navigation
 * labels come out right in es-MX and en-US. Each test sets CurrentUICulture through Use, and the
 * lookups follow that culture. Dispose restores the UI culture captured when the instance was
 * built, so later tests are not left in a culture set here. Two sweeps go through every member of
 * the listed enums and every labelled NavigationPath in both cultures, and their failure messages
 * name the key and the culture.
 */
using System.Globalization;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Tests.Core;

/// <summary>
/// The app's texts in the two cultures it offers (es-MX by default, en-US on request).
/// </summary>
public class LocalizationTests : IDisposable
{
    private readonly CultureInfo _uiCulture = CultureInfo.CurrentUICulture;
    private readonly ILocalizer _localizer = TestLocalizer.Create();

    public void Dispose() => CultureInfo.CurrentUICulture = _uiCulture;

    private static void Use(string culture) => CultureInfo.CurrentUICulture = new CultureInfo(culture);

    [Theory]
    [InlineData("es-MX", "Iniciar sesión", "Agregar cliente")]
    [InlineData("en-US", "Sign in", "Add cliente")]
    public void Texts_looked_up_through_the_localizer_follow_the_culture(string culture, string signIn, string add)
    {
        Use(culture);

        Assert.Equal(signIn, _localizer.Auth["ButtonSignIn_Text"]);
        Assert.Equal(add, _localizer.Shared["ButtonAdd_Text", "cliente"]);
    }

    [Theory]
    [InlineData("es-MX", "Ingreso", "Milímetros", "6mm")]
    [InlineData("en-US", "Income", "Millimeters", "6mm")]
    public void Display_attributes_and_unit_names_follow_the_culture(string culture, string income, string millimeters, string six)
    {
        Use(culture);

        Assert.Equal(income, StatementConcept.Income.ToString(_localizer));
        Assert.Equal(millimeters, LinearMeasure.MM.ToString(_localizer));
        // FromValue gives the number followed by the unit's short suffix, which is the same in
        // both cultures.
        Assert.Equal(six, LinearMeasure.MM.FromValue(_localizer, 6));
        // GetDisplayValue takes no localizer, yet the expected text still follows the UI culture
        // set by Use.
        Assert.Equal(culture == "es-MX" ? "Placa de corte a medida" : "Cut-to-size plate", SaleConcept.CutToSize.GetDisplayValue());
    }

    /// <summary>
    /// Only the enums listed here are swept; a type that is left out is never checked for missing
    /// texts.
    /// </summary>
    public static TheoryData<Type> ShownEnums() => new(
        typeof(UserRole), typeof(TenantId), typeof(StatementConcept), typeof(Book), typeof(DrillingType),
        typeof(FrostedGlassSide), typeof(GlassFittingDeliveryStatus), typeof(GlassFittingDeliveryType),
        typeof(GlassFittingPriceType), typeof(LaminateType), typeof(MeasureType), typeof(MeasurementType),
        typeof(PaymentType), typeof(PersonType), typeof(PriceType), typeof(PriceTypeNoProcess), typeof(SaleConcept),
        typeof(SaleDeliveryType), typeof(SystemSubType), typeof(SystemRemark), typeof(TemperedOption),
        typeof(OrderStatus), typeof(ItemStatus), typeof(MaquilaProcessType), typeof(BevelType), typeof(TemperedProcess));

    [Theory]
    [MemberData(nameof(ShownEnums))]
    public void Every_member_of_a_listed_enum_has_its_text_in_both_cultures(Type enumType)
    {
        foreach (var culture in new[] { "es-MX", "en-US" })
        {
            Use(culture);
            foreach (Enum value in Enum.GetValues(enumType))
                Assert.False(_localizer.Enum[$"{enumType.Name}_{value}"].ResourceNotFound, $"{enumType.Name}_{value} ({culture})");
        }
    }

    [Fact]
    public void Every_navigation_path_with_a_label_reads_as_words()
    {
        foreach (var culture in new[] { "es-MX", "en-US" })
        {
            Use(culture);
            // Paths whose field has no DisplayAttribute are skipped; every labelled path must give
            // a non-blank text.
            foreach (var path in Enum.GetValues<NavigationPath>().Where(i =>
                         typeof(NavigationPath).GetField(i.ToString())!.IsDefined(typeof(System.ComponentModel.DataAnnotations.DisplayAttribute), false)))
                Assert.False(string.IsNullOrWhiteSpace(path.GetDisplayValue()), $"{path} ({culture})");
        }
    }
}
