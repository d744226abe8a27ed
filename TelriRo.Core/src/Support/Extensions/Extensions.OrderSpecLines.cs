/*
 * Builds the single localized spec lines of an order (frosted glass, glass design, rounded
 * corners, drilling, perforation, separation) as "label: value" text, either as HTML list-group
 * items with bold markers or as ZPL field commands. Each helper returns an empty string when its
 * gating property is null, so callers can join the results without checking. In ZPL mode each
 * emitted line post-increments the model's shared Initial counter, which sets that line's Y
 * position. The order in which callers invoke these helpers therefore decides the row order on the
 * label. OrderCutToSize and OrderMeasure are the handled models, and anything else throws
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions;

public static partial class Extensions
{
    /// <summary>
    /// Shows the frosted glass line when FrostedGlassType is set. The name comes from the first
    /// list entry whose Id equals FrostedGlassType, and the list must contain that entry, because a
    /// missing match makes the Name access throw NullReferenceException. The side is converted with
    /// To&lt;FrostedGlassSide&gt; and then localized.
    /// </summary>
    private static string FrostedGlass(this IOrderModel value, ILocalizer localizer, IEnumerable<FrostedGlass> list, LineBreak lineBreak, bool onHtml = true)
    {
        switch (value)
        {
            case OrderCutToSize model:
            {
                // The ZPL prefix is evaluated only in Zpl mode, so Initial advances only there and
                // HTML output leaves it unchanged. For example, with Initial 3 the field origin is
                // x 30, y 3*RatioY + InitialSpecsY + 40, and Initial becomes 4. ^FD opens the
                // field data and ^FS closes it, while the bold markers appear only outside ZPL.
                return model.FrostedGlassType is not null
                    ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY + 40}^FD")}{localizer.Grid["Header_FrostedGlass"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{list.FirstOrDefault(data => data.Id == model.FrostedGlassType)!.Name}{Separator}{To<FrostedGlassSide>(model.FrostedGlassSide).ToString(localizer)}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                    : string.Empty;
            }
            // Measured orders use the same layout, but their Y position has no +40 offset, so
            // their rows start 40 dots higher than cut-to-size rows with the same Initial.
            case OrderMeasure model:
            {
                return model.FrostedGlassType is not null
                    ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY}^FD")}{localizer.Grid["Header_FrostedGlass"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{list.FirstOrDefault(data => data.Id == model.FrostedGlassType)!.Name}{Separator}{To<FrostedGlassSide>(model.FrostedGlassSide).ToString(localizer)}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                    : string.Empty;
            }
            // Any other IOrderModel implementation is rejected rather than rendered blank.
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// Gated on either design price being present, and either one is enough. The value printed is
    /// the localized "Applicable" text, not a price, so the line only signals that glass design
    /// applies.
    /// </summary>
    private static string GlassDesign(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak, bool onHtml = true)
    {
        switch (value)
        {
            case OrderCutToSize model:
            {
                // Same ZPL positioning rule as the frosted glass line: +40 for cut-to-size, and
                // Initial advances only when a line is actually emitted.
                return model.MeterDesignPrice is not null || model.TotalDesignPrice is not null
                    ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY + 40}^FD")}{localizer.Modal["GlassDesign_Title"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{localizer.Shared["Applicable"]}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                    : string.Empty;
            }
            case OrderMeasure model:
            {
                return model.MeterDesignPrice is not null || model.TotalDesignPrice is not null
                    ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY}^FD")}{localizer.Modal["GlassDesign_Title"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{localizer.Shared["Applicable"]}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                    : string.Empty;
            }
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }
    
    /// <summary>
    /// Only cut-to-size orders are accepted, and a measured order throws instead of returning an
    /// empty string. The corner name is looked up by matching RoundedCornerType against the list
    /// Id, so the list must contain that Id. The name is followed by RoundedCornerTotal after the
    /// separator.
    /// </summary>
    private static string RoundedCorners(this IOrderModel value, ILocalizer localizer, IEnumerable<RoundedCorner> list, LineBreak lineBreak, bool onHtml = true)
    {
        return value is OrderCutToSize model
            ? model.RoundedCornerType is not null
                ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY + 40}^FD")}{localizer.Modal["RoundedCorners_Title"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{list.FirstOrDefault(data => data.Id == model.RoundedCornerType)!.Name}{Separator}{model.RoundedCornerTotal}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                : string.Empty
            : throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }

    /// <summary>
    /// Gated on DrillingType. The type is converted with To&lt;DrillingType&gt; and localized, and
    /// DrillingNumber follows the separator.
    /// </summary>
    private static string Drilling(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak, bool onHtml = true)
    {
        switch (value)
        {
            case OrderCutToSize model:
            {
                return model.DrillingType is not null
                    ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY + 40}^FD")}{localizer.Modal["Drilling_Title"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{To<DrillingType>(model.DrillingType).ToString(localizer)}{Separator}{model.DrillingNumber}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                    : string.Empty;
            }
            case OrderMeasure model:
            {
                return model.DrillingType is not null
                    ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY}^FD")}{localizer.Modal["Drilling_Title"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{To<DrillingType>(model.DrillingType).ToString(localizer)}{Separator}{model.DrillingNumber}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                    : string.Empty;
            }
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// Gated on PerforationNumber rather than on the type, so a perforation count without a type
    /// still produces a line. In that case the type slot falls back to the localized
    /// "Not_Applicable" text.
    /// </summary>
    private static string Perforation(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak, bool onHtml = true)
    {
        switch (value)
        {
            case OrderCutToSize model:
            {
                // When PerforationNumber is null, no line is produced and Initial stays the same,
                // so later ZPL rows move up one slot.
                return model.PerforationNumber is not null
                    ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY + 40}^FD")}{localizer.Modal["Perforation_Title"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{model.PerforationType ?? localizer.Shared["Not_Applicable"]}{Separator}{model.PerforationNumber}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                    : string.Empty;
            }
            case OrderMeasure model:
            {
                return model.PerforationNumber is not null
                    ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY}^FD")}{localizer.Modal["Perforation_Title"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{model.PerforationType ?? localizer.Shared["Not_Applicable"]}{Separator}{model.PerforationNumber}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                    : string.Empty;
            }
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// Accepts only cut-to-size orders, and measured orders throw here. The line appears only when
    /// the nullable Separation has a value, which is then printed with its default string form.
    /// </summary>
    private static string Separation(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak, bool onHtml = true)
    {
        // Like the other helpers, in Zpl mode this line writes ^FO/^FD/^FS and advances Initial, so
        // the rows of later fields are shifted by it.
        return value is OrderCutToSize model
            ? model.Separation.HasValue
                ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{model.Initial++ * RatioY + InitialSpecsY + 40}^FD")}{localizer.Grid["Header_Separation"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{model.Separation}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                : string.Empty
            : throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }
}
