using Microsoft.Extensions.Localization;

using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions;

/// <summary> Metodos de extension. </summary>
public static partial class Extensions
{
    /// <summary> Obtiene el valor de la <paramref name="propertyName"/> indicada. </summary>
    /// <param name="value"> Entidad de la cual se obtiene el valor de la propiedad. </param>
    /// <param name="propertyName"> Propiedad de la cual se obtiene el valor. </param>
    /// <returns> Valor de la <paramref name="propertyName"/> indicada. </returns>
    public static string? Selector(this ISaleOrderModel value, string propertyName) =>
        value.Selector(propertyName, false, false);

    /// <summary> Obtiene el valor de la <paramref name="propertyName"/> indicada. </summary>
    /// <param name="value"> Entidad de la cual se obtiene el valor de la propiedad. </param>
    /// <param name="propertyName"> Propiedad de la cual se obtiene el valor. </param>
    /// <param name="lineThrough"> Indica si se dibuja la linea al medio del texto. </param>
    /// <param name="isPdf"> Indica si el documento a utilizar es <see langword="PDF" />. </param>
    /// <returns> Valor de la <paramref name="propertyName"/> indicada. </returns>
    /// <exception cref="ArgumentOutOfRangeException"> La <paramref name="propertyName" /> no se reconoce. </exception>
    public static string? Selector(this ISaleOrderModel value, string propertyName, bool lineThrough, bool isPdf)
    {
        // Switches on the name passed in, not the model's own names, so an unknown name throws.
        // ItemStatus always maps to an empty string and so ends up as the not-applicable text
        // below.
        var result = propertyName switch
        {
            nameof(SaleOrderCutToSize.Pieces) => value[nameof(SaleOrderCutToSize.Pieces)]?.ToString(),
            nameof(SaleOrderCutToSize.ItemStatus) => string.Empty,
            nameof(SaleOrderGlassSheet.Dimensions) => value.Dimensions(),
            nameof(SaleOrderCutToSize.Price) => value.Price.ToCurrency(),
            nameof(SaleOrderCutToSize.Total) => value.Total.ToCurrency(),
            nameof(SaleOrderGlassSheet.Specs) => value.Specs(isPdf),
            nameof(SaleOrderCutToSize.Quantity) => value.Quantity.ToString(),
            nameof(SaleOrderCutToSize.Subtotal) => (value["Subtotal"] as float?).ToCurrency(),
            nameof(SaleOrderCutToSize.Adjustments) => (value["Adjustments"] as float?).ToCurrency(),
            nameof(SaleOrderMeasure.MeasureType) => value["MeasureType"].GetDisplayValue(DisplayMode.Name, false),
            nameof(SaleOrderModel.Id) => value.OrderId(),
            "DimensionsExtra" => value.Dimensions(true),
            nameof(SaleOrderView.Concept) => value.Concept(isPdf),
            nameof(SaleOrderModel.SaleId) => value.SaleId.ToString(),
            _ => throw new ArgumentOutOfRangeException(nameof(propertyName), propertyName, null)
        };
        // A null or empty result, such as a missing indexer value or an empty dimensions string,
        // becomes the not-applicable text. That text is returned before the strike-through is
        // applied, so it is never struck through.
        if (string.IsNullOrEmpty(result))
            return GetDisplayValue(Shared.NotApplicable, DisplayMode.Name, false);
        // The result is placed into markup as is, so the caller must render it as HTML for the
        // span to take effect.
        return lineThrough ? $"<span class=\"text-decoration-line-through\">{result}</span>" : result;
    }
    
    /// <summary> Obtiene la cadena de estilo CSS del <paramref name="value" />. </summary>
    /// <param name="value"> Estado del elemento a evaluar. </param>
    /// <param name="active"> Indica si es estado es activo o no. </param>
    /// <returns> Cadena de estilo CSS. </returns>
    /// <exception cref="ArgumentOutOfRangeException"> El <paramref name="value" /> no se reconoce. </exception>
    public static string? GetCss(this ItemStatus value, bool active = true) =>
        value switch
        {
            ItemStatus.Unchanged => null,
            ItemStatus.Added => "text-success-emphasis",
            ItemStatus.Modified => "text-info-emphasis",
            ItemStatus.Deleted =>
                $"text-danger-emphasis {(!active ? "text-decoration-line-through" : string.Empty)}",
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    
    /// <summary> Obtiene el valor de la <paramref name="propertyName"/> indicada. </summary>
    /// <param name="value"> Entidad de la cual se obtiene el valor de la propiedad. </param>
    /// <param name="propertyName"> Propiedad de la cual se obtiene el valor. </param>
    /// <param name="localizer"> Localizador de cadenas de caracteres que soporta multiples idiomas. </param>
    /// <returns> Valor de la <paramref name="propertyName"/> indicada. </returns>
    [Obsolete("Using ViewModels for reports send the entire ViewModel so we need to be able to return the values directly.")]
    public static string? Selector(this IViewModel? value, string propertyName, ILocalizer localizer)
    {
        // Same mapping as in the overload without a localizer. The mapped name is used only for
        // the foreign-key check, while the switch and the property lookup below still use the name
        // as given.
        var mapped = value?.MapProperty(propertyName) ?? propertyName;
        // The type found here goes to every GetPropertyValue fallback. Changing the check changes
        // which columns come out blank or raw.
        FindLocalizableEnumType(out var type, mapped);
        // Patterns are tried in order, so a view type listed earlier wins over any base type
        // listed later. The null arm must stay before the discard arm, and a null view gives the
        // localized not-applicable text.
        return value switch
        {
            CustomerReportView v => propertyName.Equals(nameof(CustomerReportView.Total)) ?
                v.Total.ToCurrency(localizer) : value.GetPropertyValue(propertyName, localizer, type),
            GlassFittingView v => propertyName switch
            {
                nameof(GlassFittingView.PriceWithGlass) => v.PriceWithGlass.ToCurrency(localizer),
                nameof(GlassFittingView.PriceWithoutGlass) => v.PriceWithoutGlass.ToCurrency(localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            GlassFittingPriceView v => propertyName.Equals(nameof(GlassFittingPriceView.Price)) ?
                v.Price.ToCurrency(localizer) : value.GetPropertyValue(propertyName, localizer, type),
            GlassFittingReportView v => propertyName switch
            {
                nameof(GlassFittingReportView.Date) => $"{v.Date:d}",
                nameof(GlassFittingReportView.Price) => v.Price.ToCurrency(localizer),
                nameof(GlassFittingReportView.Total) => v.Total.ToCurrency(localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            GlassSheetView v => propertyName switch
            {
                nameof(SaleOrderView.Dimensions) => (v.Width, v.Height).ToDimensions(LinearMeasure.M),
                nameof(GlassSheetView.Specs) => $"{v.Type}{Separator}{LinearMeasure.MM.FromValue(v.Thickness)}",
                nameof(GlassSheetView.Price) => v.Price.ToCurrency(localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            NoteView v => propertyName switch
            {
                nameof(NoteView.Date) => $"{v.Date:d}",
                nameof(NoteView.Total) => v.Total.ToCurrency(localizer),
                nameof(NoteView.Balance) => v.Balance.ToCurrency(localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            SaleView v => propertyName switch
            {
                nameof(SaleView.Date) => $"{v.Date:d}",
                nameof(SaleView.Total) => v.Total.ToCurrency(),
                nameof(SaleView.Advance) => v.Advance.ToCurrency(),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            SellersReportView v => propertyName.Equals(nameof(SellersReportView.Date)) ?
                $"{v.Date:d}" : value.GetPropertyValue(propertyName, localizer, type),
            OrderCutToSizeDetailsView v => propertyName switch
            {
                nameof(SaleOrderView.Id) => $"{v.Concept.To<SaleConcept>().ToBaseConcept(v.Id)} | {v.Selector(nameof(SaleOrderView.Concept), localizer)}",
                nameof(OrderCutToSizeDetailsView.PriorityDate) =>
                    $"{v.PriorityDate:d}{(v.Priority.To<SaleDeliveryType>() is not SaleDeliveryType.High ? string.Empty : $" | {v.PriorityDate:HH}:{v.PriorityDate:mm}")}",
                nameof(GlassSheetView.Specs) => v.GetSpecs(localizer),
                nameof(SaleOrderView.Dimensions) => (v.Width, v.Height).ToDimensions(LinearMeasure.CM, localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            OrderGlassSheetDetailsView v => propertyName switch
            {
                nameof(SaleOrderView.Id) => $"{v.Concept.To<SaleConcept>().ToBaseConcept(v.Id)} | {v.Selector(nameof(SaleOrderView.Concept), localizer)}",
                nameof(OrderGlassSheetDetailsView.PriorityDate) =>
                    $"{v.PriorityDate:d}{(v.Priority.To<SaleDeliveryType>() is not SaleDeliveryType.High ? string.Empty : $" | {v.PriorityDate:HH}:{v.PriorityDate:mm}")}",
                nameof(GlassSheetView.Specs) => v.GetSpecs(localizer),
                nameof(SaleOrderView.Dimensions) => (v.Width, v.Height).ToDimensions(LinearMeasure.M, localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            OrderMeasureDetailsView v => propertyName switch
            {
                nameof(SaleOrderView.Id) =>
                    $"{v.Concept.To<SaleConcept>().ToBaseConcept(v.Id)} | {v.Selector(nameof(SaleOrderView.Concept), localizer)}",
                nameof(OrderMeasureDetailsView.PriorityDate) =>
                    $"{v.PriorityDate:d}{(v.Priority.To<SaleDeliveryType>() is not SaleDeliveryType.High ? string.Empty : $" | {v.PriorityDate:HH}:{v.PriorityDate:mm}")}",
                nameof(OrderMeasureDetailsView.MeasureType) => v.MeasureType is null ? localizer.Shared["Not_Applicable"] :
                    v.MeasureType.To<MeasureType>().ToString(localizer, true),
                nameof(GlassSheetView.Specs) => v.GetSpecs(localizer),
                nameof(SaleOrderView.Dimensions) => (v.Width, v.Height).ToDimensions(LinearMeasure.CM, localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            OrderGlassFittingView v => propertyName.Equals(nameof(OrderGlassFittingView.Date)) ?
                $"{v.Date:d}" : value.GetPropertyValue(propertyName, localizer, type),
            OrderProcessView v => propertyName switch
            {
                nameof(OrderProcessView.Id) => $"{v.Concept.To<SaleConcept>().ToBaseConcept(v.Id)} | {v.Status.To<OrderStatus>().ToString(localizer, true)}",
                nameof(GlassSheetView.Specs) => v.Concept.To<SaleConcept>().ToBaseConcept(v.Id),
                nameof(OrderProcessView.Date) => $"{v.Date:d}{(v.Priority.To<SaleDeliveryType>() is not SaleDeliveryType.High ? string.Empty : $" | {v.Date:HH}:{v.Date:mm}")}",
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            StatementView v => propertyName switch
            {
                nameof(StatementView.Date) => $"{v.Date:d}",
                nameof(StatementView.Total) => v.Total.ToCurrency(localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            PayrollView v => propertyName switch
            {
                nameof(PayrollView.Period) => $"{v.StartDate:d} - {v.EndDate:d}",
                nameof(PayrollView.Total) => v.Total.ToCurrency(localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            PayrollPeriodView v => propertyName.Equals(nameof(PayrollPeriodView.Period)) ?
                $"{v.StartDate:d} - {v.EndDate:d}" : value.GetPropertyValue(propertyName, localizer, type),
            ProcessErrorReportView v => propertyName switch
            {
                nameof(ProcessErrorReportView.Date) => $"{v.Date:d}",
                nameof(ProcessErrorReportView.OrderId) => v.Concept.To<SaleConcept>().ToBaseConcept(v.OrderId ?? -1),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            TemperedPriceView v => propertyName switch
            {
                nameof(TemperedPriceView.Specs) => $"{v.Type}{Separator}{LinearMeasure.MM.FromValue(localizer, v.Thickness)}",
                nameof(TemperedPriceView.NormalPrice1) => v.NormalPrice1.ToCurrency(localizer),
                nameof(TemperedPriceView.TemplatePrice1) => v.TemplatePrice1.ToCurrency(localizer),
                nameof(TemperedPriceView.NormalPrice2) => v.NormalPrice2.ToCurrency(localizer),
                nameof(TemperedPriceView.TemplatePrice2) => v.TemplatePrice2.ToCurrency(localizer),
                nameof(TemperedPriceView.NormalPrice3) => v.NormalPrice3.ToCurrency(localizer),
                nameof(TemperedPriceView.TemplatePrice3) => v.TemplatePrice3.ToCurrency(localizer),
                _ => value.GetPropertyValue(propertyName, localizer, type)
            },
            null => localizer.Shared["Not_Applicable"],
            _ => value.GetPropertyValue(propertyName, localizer, type)
        };
    }

    /// <summary> Obtiene el valor de la <paramref name="propertyName"/> indicada. </summary>
    /// <param name="value"> Entidad de la cual se obtiene el valor de la propiedad. </param>
    /// <param name="propertyName"> Propiedad de la cual se obtiene el valor. </param>
    /// <param name="type"> Tipo de la propiedad. </param>
    /// <returns> Valor de la <paramref name="propertyName"/> indicada. </returns>
    private static string? GetPropertyValue(this IViewModel value, string propertyName, Type? type) =>
        type is not null ? string.Empty :
        $"{value[propertyName] ?? GetDisplayValue(Shared.NotApplicable, DisplayMode.Name, false)}";

    /// <summary> Obtiene el valor de la <paramref name="propertyName"/> indicada. </summary>
    /// <param name="value"> Entidad de la cual se obtiene el valor de la propiedad. </param>
    /// <param name="propertyName"> Propiedad de la cual se obtiene el valor. </param>
    /// <returns> Valor de la <paramref name="propertyName"/> indicada. </returns>
    [Obsolete("Using ViewModels for reports send the entire ViewModel so we need to be able to return the values directly.")]
    public static string? Selector(this IViewModel? value, string propertyName)
    {
        // Maps the requested name before checking it, so a renamed column can still be found as a
        // localizable foreign key. When value is null the name is checked as given.
        var mapped = value?.MapProperty(propertyName) ?? propertyName;
        // Only the out type is used. Any non-null type makes GetPropertyValue return an empty
        // string, so a foreign-key column shows blank here and not its raw key value.
        FindLocalizableEnumType(out var type, mapped);
        // GlassSheetView has its own case for dimensions, specs and price. Every other view goes
        // through the plain property lookup, and a null view shows the not-applicable text.
        return value switch
        {
            GlassSheetView v => propertyName switch
            {
                nameof(SaleOrderView.Dimensions) => (v.Width, v.Height).ToDimensions(LinearMeasure.M),
                nameof(GlassSheetView.Specs) => $"{v.Type}{Separator}{LinearMeasure.MM.FromValue(v.Thickness)}",
                nameof(GlassSheetView.Price) => v.Price.ToCurrency(),
                _ => value.GetPropertyValue(propertyName, type)
            },
            null => GetDisplayValue(Shared.NotApplicable, DisplayMode.Name, false),
            _ => value.GetPropertyValue(propertyName, type)
        };
    }
}
