/*
 * Turns database models into display text and maps highlighter colors to iText RGB colors.
 * Selector first renames the property through MapProperty and asks FindLocalizableEnumType for a
 * type under that name. It then switches on the model's runtime type to format dates, currency,
 * measures and related customer or employee names, and otherwise falls back to GetPropertyValue.
 * The localizer overload handles note priority and a null model before delegating to it. The four
 * private order helpers each render one feature line as an HTML list item or as a ZPL field. In
 * ZPL mode each rendered line post-increments the order's Initial counter, so the order in which
 * callers invoke them sets the vertical layout of the label.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;
using FluentValidation.Results;
using iText.Kernel.Colors;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions;

public static partial class Extensions
{
    /// <summary>
    /// Each listed HighlighterColor member maps to fixed red, green and blue components, and any
    /// other value, such as an integer cast to the enum, throws ArgumentOutOfRangeException.
    /// </summary>
    public static DeviceRgb Value(this HighlighterColor value)
    {
        (int r, int g, int b) = value switch
        {
            HighlighterColor.Base => (255, 255, 255),
            HighlighterColor.Blue => (0, 0, 255),
            HighlighterColor.Green => (106, 217, 40),
            HighlighterColor.Orange => (255, 112, 2),
            HighlighterColor.Purple => (163, 48, 134),
            HighlighterColor.Red => (229, 34, 55),
            HighlighterColor.Yellow => (255, 209, 0),
            HighlighterColor.LightBlue => (56, 229, 255),
            HighlighterColor.LightGreen => (197, 251, 114),
            HighlighterColor.LightOrange => (255, 192, 158),
            HighlighterColor.LightPurple => (251, 136, 255),
            HighlighterColor.LightRed => (255, 128, 157),
            HighlighterColor.LightYellow => (252, 244, 133),
            HighlighterColor.MediumGray => (160, 160, 160),
            HighlighterColor.Pink => (255, 105, 180),
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };

        // The components are on the 0–255 scale that this DeviceRgb constructor takes.
        return new DeviceRgb(r, g, b);
    }

    /// <summary>
    /// Only a Sale's DeliveryType is renamed, to "SaleDeliveryType". The mapped name feeds only the
    /// enum-type lookup in Selector, while the switch there still matches the original property
    /// name.
    /// </summary>
    private static string MapProperty(this IDatabaseModel model, string propertyName)
    {
        return model switch
        {
            Sale => propertyName switch { nameof(Sale.DeliveryType) => "SaleDeliveryType", _ => propertyName },
            _ => propertyName
        };
    }

    private static string GetPropertyValue(this IDatabaseModel value, string propertyName, Type? type)
    {
        // When an enum type was found, the text comes from that Type's GetDisplayValue without
        // reading the property. Otherwise the model's string indexer supplies the value, and a
        // null there becomes the not-applicable display text.
        return type != null
            ? type.GetDisplayValue()
            : $"{value[propertyName] ?? Shared.NotApplicable.GetDisplayValue()}";
    }

    public static string Selector(this IDatabaseModel value, string propertyName)
    {
        // A null model skips the mapping and keeps the name as given, then still reaches the null
        // arm of the switch below.
        string mappedName = value?.MapProperty(propertyName) ?? propertyName;

        // The type found here is used only by the fallback arms through GetPropertyValue; arms
        // with their own formatting ignore it.
        FindLocalizableEnumType(out Type? type, mappedName);

        // Arms are tried in order, so the first matching model type wins. Dotted names such as
        // "Customer.Name" call Selector again on the related model with "Name", and a null
        // customer or employee there hits the null arm. A Sale's Balance is computed rather than
        // read: Total 1500 and AdvancePayment 500 give 1000 as currency. Hour is the short time of
        // DeliveryDate. A ProcessError with no OrderId passes -1 to ToBaseConcept. A null
        // thickness becomes an empty string.
        return value switch
        {
            GlassSpecs glassSpecs => propertyName switch
            {
                nameof(GlassSpecs.Price) => glassSpecs.Price.ToCurrency(),
                nameof(GlassSpecs.Specs) =>
                    $"{glassSpecs.GlassType?.Name}{Separator}{FromValue(LinearMeasure.MM, glassSpecs.Thickness?.Value)}",
                _ => GetPropertyValue(value, propertyName, type)
            },
            GlassSheet glassSheet => propertyName switch
            {
                nameof(GlassSheet.Specs) =>
                    $"{glassSheet.GlassType?.Name}{Separator}{FromValue(LinearMeasure.MM, glassSheet.Thickness?.Value)}",
                nameof(GlassSheet.Dimensions) =>
                    $"{FromValue(LinearMeasure.M, glassSheet.Width)}{Multiplication}{FromValue(LinearMeasure.M, glassSheet.Height)}",
                _ => GetPropertyValue(value, propertyName, type)
            },
            Note note => propertyName switch
            {
                nameof(Note.Date) => $"{note.Date:d}",
                nameof(Note.Freight) => note.Freight.ToCurrency(),
                nameof(Note.PriorityDate) => $"{note.PriorityDate:d}",
                nameof(Note.PriorityPayment) => note.PriorityPayment.ToCurrency(),
                nameof(Note.Advance) => note.Advance.ToCurrency(),
                nameof(Note.Balance) => note.Balance.ToCurrency(),
                nameof(Note.Total) => note.Total.ToCurrency(),
                "Customer.Name" => note.Customer.Selector(nameof(Note.Customer.Name)),
                "Employee.Name" => note.Employee.Selector(nameof(Note.Employee.Name)),
                _ => GetPropertyValue(value, propertyName, type)
            },
            Sale sale => propertyName switch
            {
                nameof(Sale.Date) => $"{sale.Date:d}",
                nameof(Sale.FreightCost) => sale.FreightCost.ToCurrency(),
                nameof(Sale.DeliveryDate) => $"{sale.DeliveryDate:d}",
                nameof(Sale.Hour) => $"{sale.DeliveryDate:t}",
                nameof(Sale.DeliveryCost) => sale.DeliveryCost.ToCurrency(),
                nameof(Sale.DeliveryType) => sale.DeliveryType.GetDisplayValue(),
                nameof(Sale.AdvancePayment) => sale.AdvancePayment.ToCurrency(),
                nameof(Sale.Balance) => (sale.Total - sale.AdvancePayment).ToCurrency(),
                nameof(Sale.Total) => sale.Total.ToCurrency(),
                "Customer.Name" => sale.Customer.Selector(nameof(Sale.Customer.Name)),
                "Employee.Name" => sale.Employee.Selector(nameof(Sale.Employee.Name)),
                _ => GetPropertyValue(value, propertyName, type)
            },
            ProcessError noteDetailProcessError => propertyName switch
            {
                nameof(ProcessError.OrderId) => noteDetailProcessError.Concept
                    .To<SaleConcept>()
                    .ToBaseConcept(noteDetailProcessError.OrderId ?? -1),
                _ => GetPropertyValue(value, propertyName, type)
            },
            MaquilaProcess process => propertyName switch
            {
                nameof(MaquilaProcess.Thickness) =>
                    FromValue(LinearMeasure.MM, process.Thickness) ?? "",
                nameof(MaquilaProcess.Process) => process.Process.To<MaquilaProcessType>().GetDisplayValue(),
                _ => GetPropertyValue(value, propertyName, type)
            },
            Disaggregated disaggregated => propertyName switch
            {
                nameof(Disaggregated.MeasureType) =>
                    disaggregated.MeasureType.To<MeasurementType>().GetDisplayValue(),
                nameof(Disaggregated.HeightType) => disaggregated.HeightType.To<MeasureType>().GetDisplayValue(),
                _ => GetPropertyValue(value, propertyName, type)
            },
            ExtraPrice extraPrice => propertyName switch
            {
                nameof(ExtraPrice.Thickness) => FromValue(LinearMeasure.MM, extraPrice.Thickness) ?? "",
                nameof(ExtraPrice.DrillingType) => extraPrice.DrillingType.To<DrillingType>().GetDisplayValue(),
                _ => GetPropertyValue(value, propertyName, type)
            },
            NoteChanged noteDetail => propertyName switch
            {
                "Employee.Name" =>
                    noteDetail.Employee.Selector(nameof(NoteChanged.Employee.Name)),
                "Customer.Name" =>
                    noteDetail.Note.Customer.Selector(nameof(NoteChanged.Customer.Name)),
                _ => GetPropertyValue(value, propertyName, type)
            },
            null => Shared.NotApplicable.GetDisplayValue(),
            _ => GetPropertyValue(value, propertyName, type)
        };
    }

    /// <summary>
    /// The same text as the overload above, but a note's Priority shows its localized PriorityType
    /// name rather than the stored number, and a missing model the localized not-applicable text.
    /// </summary>
    public static string Selector(this IDatabaseModel value, string propertyName, ILocalizer localizer) =>
        value switch
        {
            Note { Priority: not null } note when propertyName == nameof(Note.Priority) => note.Priority.To<PriorityType>().ToString(localizer),
            null => localizer.Shared["Not_Applicable"],
            _ => value.Selector(propertyName)
        };

    /// <summary>
    /// When SeamedEdge is set, builds one line. onHtml wraps it in a list-group div, and outside
    /// ZPL the label is wrapped in bold markers. In ZPL the line is framed as a ^FO field at x 30
    /// with y = Initial * RatioY + InitialSpecsY + 40, then ^FD and ^FS. For example, Initial 2
    /// positions this line from 2 and leaves Initial at 3 for the next helper.
    /// </summary>
    private static string SeamedEdge(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak,
        bool onHtml = true)
    {
        // Unset flags and OrderMeasure yield null here, and ?? turns that into string.Empty so
        // callers can concatenate results unconditionally. Any other order type throws.
        return value switch
        {
            OrderCutToSize glass => glass.SeamedEdge
                ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak is LineBreak.Zpl ? "" : BoldMarkerStart)}" +
                  $"{(lineBreak is LineBreak.Zpl ? $"^FO30,{glass.Initial++ * RatioY + InitialSpecsY + 40}^FD" : string.Empty)}" +
                  $"{localizer.Grid["Header_SeamedEdge"]}: {(lineBreak is LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{localizer.Shared["Seamed_Edge"]}{lineBreak.Value()}" +
                  $"{(lineBreak is LineBreak.Zpl ? "^FS" : string.Empty)}" +
                  $"{(onHtml ? "</div>" : string.Empty)}"
                : null,
            OrderMeasure _ => null,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        } ?? string.Empty;
    }

    /// <summary>
    /// Same layout as SeamedEdge, driven by Processed, with the shared "Applicable" text as the
    /// value.
    /// </summary>
    private static string Process(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak,
        bool onHtml = true)
    {
        // Like SeamedEdge, an OrderMeasure is accepted here and yields empty text, so no counter
        // advance happens for it.
        return value switch
        {
            OrderCutToSize glass => glass.Processed
                ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak is LineBreak.Zpl ? "" : BoldMarkerStart)}" +
                  $"{(lineBreak is LineBreak.Zpl ? $"^FO30,{glass.Initial++ * RatioY + InitialSpecsY + 40}^FD" : string.Empty)}" +
                  $"{localizer.Grid["Header_Process"]}: {(lineBreak is LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{localizer.Shared["Applicable"]}{lineBreak.Value()}" +
                  $"{(lineBreak is LineBreak.Zpl ? "^FS" : string.Empty)}" +
                  $"{(onHtml ? "</div>" : string.Empty)}"
                : null,
            OrderMeasure _ => null,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        } ?? string.Empty;
    }

    /// <summary>
    /// Same layout, driven by FlatEdge. There is no OrderMeasure arm, so an OrderMeasure throws
    /// ArgumentOutOfRangeException instead of returning empty text; only OrderCutToSize produces
    /// output.
    /// </summary>
    private static string FlatEdge(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak,
        bool onHtml = true)
    {
        return value switch
        {
            OrderCutToSize glass => glass.FlatEdge
                ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak is LineBreak.Zpl ? "" : BoldMarkerStart)}" +
                  $"{(lineBreak is LineBreak.Zpl ? $"^FO30,{glass.Initial++ * RatioY + InitialSpecsY + 40}^FD" : string.Empty)}" +
                  $"{localizer.Grid["Header_FlatEdge"]}: {(lineBreak is LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{localizer.Shared["Flat_Edge"]}{lineBreak.Value()}" +
                  $"{(lineBreak is LineBreak.Zpl ? "^FS" : string.Empty)}" +
                  $"{(onHtml ? "</div>" : string.Empty)}"
                : null,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        } ?? string.Empty;
    }

    /// <summary>
    /// The line appears only when BevelEdgeType has a value. Its value text joins the localized
    /// bevel process and bevel type, each converted from its stored value with To, using Separator
    /// between them.
    /// </summary>
    private static string BevelEdge(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak,
        bool onHtml = true)
    {
        // Initial advances only when a line is actually emitted, so skipped features leave no
        // vertical gap between the ZPL lines that follow. As with FlatEdge, an OrderMeasure throws
        // here.
        return value switch
        {
            OrderCutToSize glass => glass.BevelEdgeType.HasValue
                ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak is LineBreak.Zpl ? "" : BoldMarkerStart)}" +
                  $"{(lineBreak is LineBreak.Zpl ? $"^FO30,{glass.Initial++ * RatioY + InitialSpecsY + 40}^FD" : string.Empty)}" +
                  $"{localizer.Grid["Header_BevelEdge"]}: {(lineBreak is LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{$"{(glass.BevelEdgeProcess.To<MaquilaProcessType>().ToString<MaquilaProcessType>(localizer, true))}{Separator}{(glass.BevelEdgeType.To<BevelType>().ToString<BevelType>(localizer, true))}"}{lineBreak.Value()}" +
                  $"{(lineBreak is LineBreak.Zpl ? "^FS" : string.Empty)}" +
                  $"{(onHtml ? "</div>" : string.Empty)}"
                : null,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        } ?? string.Empty;
    }
}
