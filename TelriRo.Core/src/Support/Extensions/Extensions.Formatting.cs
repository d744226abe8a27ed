/*
 * Formats view models, order data and numbers into display strings, and derives the ordered
 * production steps for an order. Display helpers such as GetValue, GetSpecs and Selector read a
 * view or order and fall back to a localized "Not_Applicable" text or to an empty string when data
 * is missing, while the GetProcessList overloads choose which OrderStatus steps apply from an
 * order's flags and concept. The ProcessOrder helpers all read only the first entry of Orders
 * through FirstOrder, so they need a non-empty order list. The numeric helpers round or truncate
 * money and sizes to two places or whole units.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.ViewModels;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using Microsoft.Extensions.Localization;

namespace TelriRo.Core.Support.Extensions
{
    /// <summary>
    /// Contains extension methods.
    /// </summary>
    public static partial class Extensions
    {
        /// <summary>
        /// Glass type and thickness are stored as "text;suffix" pairs: part 0 is shown and part 1
        /// is appended to the tag name, so "Clear;3" becomes
        /// "&lt;GlassType3&gt;Clear&lt;/GlassType&gt;". Thickness part 0 must parse as an int and
        /// is shown with the millimetre short name; a value without ';' fails when part 1 is read.
        /// </summary>
        private static string GetSpecs(this IViewModel value, ILocalizer localizer)
        {
            switch (value)
            {
                case OrderCutToSizeDetailsView cutToSize:
                {
                    var glassType = cutToSize.GlassType?.Split(";") ?? throw new InvalidOperationException();
                    var thickness = cutToSize.Thickness?.Split(";") ?? throw new InvalidOperationException();

                    return $"<GlassType{glassType[1]}>{glassType[0]}</GlassType>{Separator}<Thickness{thickness[1]}>{LinearMeasure.MM.FromValue(localizer, int.Parse(thickness[0]))}</Thickness>";
                }
                case OrderGlassSheetDetailsView glassSheet:
                {
                    var glassType = glassSheet.GlassType?.Split(";") ?? throw new InvalidOperationException();
                    var thickness = glassSheet.Thickness?.Split(";") ?? throw new InvalidOperationException();

                    return $"<GlassType{glassType[1]}>{glassType[0]}</GlassType>{Separator}<Thickness{thickness[1]}>{LinearMeasure.MM.FromValue(int.Parse(thickness[0]))}</Thickness>";
                }
                case OrderMeasureDetailsView measure:
                {
                    var glassType = measure.GlassType?.Split(";") ?? throw new InvalidOperationException();
                    var thickness = measure.Thickness?.Split(";") ?? throw new InvalidOperationException();

                    return $"<GlassType{glassType[1]}>{glassType[0]}</GlassType>{Separator}<Thickness{thickness[1]}>{LinearMeasure.MM.FromValue(localizer, int.Parse(thickness[0]))}</Thickness>";
                }
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Renames a few property names per view type; any other name or view type passes through,
        /// e.g. "Type" on a CustomerView becomes "PersonType" while "Name" stays "Name".
        /// </summary>
        private static string MapProperty(this IViewModel model, string propertyName)
        {
            return model switch
            {
                CustomerView => propertyName == "Type" ? "PersonType" : propertyName,
                EmployeeView => propertyName == "Role" ? "UserRole" : propertyName,
                GlassFittingReportView => propertyName == "PriceType" ? "GlassFittingPriceType" : propertyName,
                ProcessErrorReportView => propertyName == "Process" ? "OrderStatus" : propertyName,
                NoteView => propertyName == "Process" ? "OrderStatus" : propertyName,
                OrderCutToSizeDetailsView => propertyName switch
                {
                    "Concept" => "SaleConcept",
                    "Priority" => "SaleDeliveryType",
                    _ => propertyName
                },
                OrderGlassSheetDetailsView => propertyName switch
                {
                    "Concept" => "SaleConcept",
                    "Priority" => "SaleDeliveryType",
                    _ => propertyName
                },
                OrderMeasureDetailsView => propertyName switch
                {
                    "Concept" => "SaleConcept",
                    "Priority" => "SaleDeliveryType",
                    _ => propertyName
                },
                OrderProcessView => propertyName switch
                {
                    "Concept" => "SaleConcept",
                    "Priority" => "SaleDeliveryType",
                    _ => propertyName
                },
                SaleOrderGlassFittingView => propertyName == "DeliveryType" ? "GlassFittingDeliveryType" : propertyName,
                OrderGlassFittingView => propertyName switch
                {
                    "DeliveryType" => "GlassFittingDeliveryType",
                    "DeliveryStatus" => "GlassFittingDeliveryStatus",
                    _ => propertyName
                },
                StatementView => propertyName == "Concept" ? "StatementConcept" : propertyName,
                SupplierView => propertyName == "Type" ? "PersonType" : propertyName,
                TemperedPriceView => propertyName == "Process" ? "TemperedProcess" : propertyName,
                UserView => propertyName == "Role" ? "UserRole" : propertyName,
                _ => propertyName
            };
        }

        /// <summary>
        /// With an enum type the raw cell goes through EnumToString; otherwise the cell is printed
        /// as text, or the localized "Not_Applicable" when it is null.
        /// </summary>
        private static string GetPropertyValue(this IViewModel value, string propertyName, ILocalizer localizer, Type? type)
        {
            if (type is not null)
                return EnumToString(type, value[propertyName], localizer);

            return $"{value[propertyName] ?? localizer.Shared["Not_Applicable"]}";
        }

        /// <summary>
        /// Builds the steps in production order, always starting with Cut and ending with Delivery
        /// and Delivered. For a FlatEdgeTempered or ProcessTempered concept with any processing,
        /// FlatEdge is placed before Process; the later FlatEdge check then skips it to avoid a
        /// duplicate, e.g. ProcessTempered with Processed and FlatEdge set gives Cut, FlatEdge,
        /// Process, Tempered, Delivery, Delivered.
        /// </summary>
        public static IEnumerable<OrderStatus> GetProcessList(this OrderCutToSizeDetailsView value)
        {
            var result = new List<OrderStatus> { OrderStatus.Cut };
            var concept = To<SaleConcept>(value.Concept);

            if (value.PerforationNumber.HasValue || value.DrillingType.HasValue || value.CornerType.HasValue || value.SeamedEdge || value.Processed)
            {
                if (concept is SaleConcept.FlatEdgeTempered or SaleConcept.ProcessTempered)
                    result.Add(OrderStatus.FlatEdge);

                result.Add(OrderStatus.Process);
            }

            if (value.FlatEdge && !result.Any(i => i == OrderStatus.FlatEdge))
                result.Add(OrderStatus.FlatEdge);

            if (value.BevelEdgeType.HasValue)
                result.Add(OrderStatus.BevelEdge);

            if (concept is SaleConcept.FlatEdgeTempered
                or SaleConcept.SeamedEdgeTempered
                or SaleConcept.TemplateTempered
                or SaleConcept.LaminateTempered
                or SaleConcept.DuoventTempered
                or SaleConcept.ProcessTempered)
                result.Add(OrderStatus.Tempered);

            if (value.FrostedGlassType.HasValue || value.Design)
                result.Add(OrderStatus.FrostedGlass);

            result.Add(OrderStatus.Delivery);
            result.Add(OrderStatus.Delivered);

            return result;
        }

        /// <summary>
        /// Default steps for an order with no processing data.
        /// </summary>
        public static IEnumerable<OrderStatus> GetProcessList()
        {
            return new List<OrderStatus> { OrderStatus.Cut, OrderStatus.Delivery, OrderStatus.Delivered };
        }

        /// <summary>
        /// Measure orders always get FlatEdge, Process and Tempered; only frosted glass depends on
        /// the order's fields.
        /// </summary>
        public static IEnumerable<OrderStatus> GetProcessList(this OrderMeasureDetailsView value)
        {
            var result = new List<OrderStatus> { OrderStatus.Cut };

            result.Add(OrderStatus.FlatEdge);
            result.Add(OrderStatus.Process);
            result.Add(OrderStatus.Tempered);

            if (value.FrostedGlassType.HasValue || value.Design)
                result.Add(OrderStatus.FrostedGlass);

            result.Add(OrderStatus.Delivery);
            result.Add(OrderStatus.Delivered);

            return result;
        }

        /// <summary>
        /// Checks run in order: a null cell, the "IsActive" flag, enums, an explicit format, then
        /// plain text. A format such as "N2" is placed into "{0:N2}" before formatting the cell.
        /// </summary>
        public static string GetValue(this IViewModel value, DisplayData displayData)
        {
            var cell = value[displayData.Key];

            if (cell is null)
                return GetDisplayValue(Shared.NotApplicable, DisplayMode.Name, false);

            if (displayData.Key == "IsActive" && cell is bool isActive)
                return GetDisplayValue(isActive ? Shared.Active : Shared.Inactive, DisplayMode.Name, false);

            if (displayData.IsEnum)
                return GetDisplayValue(cell, DisplayMode.Name, false);

            if (displayData.Format is not null)
                return string.Format("{0:" + displayData.Format + "}", cell);

            return cell.ToString() ?? GetDisplayValue(Shared.NotApplicable, DisplayMode.Name, false);
        }

        /// <summary>
        /// The enum's name is the resource key, with "-Short" appended for the short form.
        /// </summary>
        public static string ToString(this LinearMeasure value, ILocalizer localizer, bool shortName = false)
        {
            return localizer.Enum[GetName<LinearMeasure>(value, true, false) + (shortName ? "-Short" : string.Empty)];
        }

        /// <summary>
        /// The localizer overloads take the unit name from localizer.Enum, the others from
        /// GetDisplayValue; all return an empty string for a missing value, otherwise the number
        /// followed by the unit's short name.
        /// </summary>
        public static string FromValue(this LinearMeasure linearMeasure, ILocalizer localizer, int? value)
        {
            if (!value.HasValue)
                return string.Empty;

            return $"{value}{ToString(linearMeasure, localizer, true)}";
        }

        public static string FromValue(this LinearMeasure linearMeasure, ILocalizer localizer, float? value)
        {
            if (!value.HasValue)
                return string.Empty;

            return $"{value}{ToString(linearMeasure, localizer, true)}";
        }

        public static string FromValue(this LinearMeasure linearMeasure, int? value)
        {
            if (!value.HasValue)
                return string.Empty;

            return $"{value}{GetDisplayValue(linearMeasure, DisplayMode.ShortName, false)}";
        }

        public static string FromValue(this LinearMeasure linearMeasure, float? value)
        {
            if (!value.HasValue)
                return string.Empty;

            return $"{value}{GetDisplayValue(linearMeasure, DisplayMode.ShortName, false)}";
        }

        /// <summary>
        /// Zpl yields no text just like Empty; an undefined value throws.
        /// </summary>
        public static string Value(this LineBreak value)
        {
            return value switch
            {
                LineBreak.Empty => string.Empty,
                LineBreak.Lf => "\n",
                LineBreak.Br => "<br>",
                LineBreak.Zpl => string.Empty,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }

        /// <summary>
        /// Clears each foreign key whose related entity is missing or inactive, changing the entity
        /// in place and returning it. A navigation that is null counts as inactive, so the id is
        /// cleared too. Types not listed are returned untouched.
        /// </summary>
        public static TItem InactiveForeignKey<TItem>(this TItem value)
        {
            switch (value)
            {
                case GlassFitting glassFitting:
                    if (!(glassFitting.GlassFittingBrand?.IsActive ?? false))
                        glassFitting.GlassFittingBrandId = null;

                    return (TItem)Convert.ChangeType(glassFitting, typeof(TItem));
                case GlassFittingPrice glassFittingPrice:
                    if (!(glassFittingPrice.GlassFitting?.IsActive ?? false))
                        glassFittingPrice.GlassFittingId = null;

                    if (!(glassFittingPrice.Supplier?.IsActive ?? false))
                        glassFittingPrice.SupplierId = null;

                    return (TItem)Convert.ChangeType(glassFittingPrice, typeof(TItem));
                case GlassSheet glassSheet:
                    if (!(glassSheet.GlassType?.IsActive ?? false))
                        glassSheet.GlassTypeId = null;

                    if (!(glassSheet.Thickness?.IsActive ?? false))
                        glassSheet.ThicknessId = null;

                    return (TItem)Convert.ChangeType(glassSheet, typeof(TItem));
                case Payroll payroll:
                    if (!(payroll.Employee?.IsActive ?? false))
                        payroll.EmployeeId = null;

                    if (!(payroll.PayrollPeriod?.IsActive ?? false))
                        payroll.PayrollPeriodId = null;

                    return (TItem)Convert.ChangeType(payroll, typeof(TItem));
                case TemperedPrice temperedPrice:
                    if (!(temperedPrice.GlassSpecs?.IsActive ?? false))
                        temperedPrice.GlassSpecsId = null;

                    // GlassSpecs may have been kept here even when its own id was just cleared, so
                    // its thickness is still checked while the object is present.
                    if (temperedPrice.GlassSpecs is not null && !(temperedPrice.GlassSpecs.Thickness?.IsActive ?? false))
                        temperedPrice.GlassSpecs.ThicknessId = null;

                    return (TItem)Convert.ChangeType(temperedPrice, typeof(TItem));
                default:
                    return value;
            }
        }

        /// <summary>
        /// Non-greedy, so each &lt;li&gt;...&lt;/li&gt; pair on a line is matched separately and
        /// its inner text is captured.
        /// </summary>
        [GeneratedRegex("<li>(.*?)</li>")]
        private static partial Regex ListRegex();

        public static string Formatted(this float? value)
        {
            return value.HasValue ? value.Value.Formatted() : "";
        }

        /// <summary>
        /// No nonzero float is as small as this threshold, so only whole numbers print without
        /// decimals: 3f gives "3", 3.5f gives "3.50".
        /// </summary>
        public static string Formatted(this float value)
        {
            if (Math.Abs(value % 1f) <= 4.94e-322)
                return $"{value:0}";

            return $"{value:0.00}";
        }

        /// <summary>
        /// A missing value prints as zero currency without a localizer and as "Not_Applicable" with
        /// one.
        /// </summary>
        public static string ToCurrency(this float? value, ILocalizer? localizer = null, bool canBeNegative = false)
        {
            if (value.HasValue)
                return value.Value.ToCurrency(localizer, canBeNegative);

            return localizer is null ? 0f.ToCurrency(null, false) : (string)localizer.Shared["Not_Applicable"];
        }

        /// <summary>
        /// A negative value prints as currency only when allowed or when no localizer is given;
        /// otherwise it becomes "Not_Applicable".
        /// </summary>
        public static string ToCurrency(this float value, ILocalizer? localizer = null, bool hasNegative = false)
        {
            if (value >= 0f || hasNegative || localizer is null)
                return value.ToString("C", CultureInfo.CurrentCulture);

            return localizer.Shared["Not_Applicable"];
        }

        /// <summary>
        /// A missing decimal uses the float path, so it also prints as zero currency without a
        /// localizer.
        /// </summary>
        public static string ToCurrency(this decimal? value, ILocalizer? localizer = null, bool canBeNegative = false)
        {
            if (value.HasValue)
                return value.Value.ToCurrency(localizer, canBeNegative);

            return localizer is null ? 0f.ToCurrency(null, false) : (string)localizer.Shared["Not_Applicable"];
        }

        public static string ToCurrency(this decimal value, ILocalizer? localizer = null, bool hasNegative = false)
        {
            if (value >= decimal.Zero || hasNegative || localizer is null)
                return value.ToString("C", CultureInfo.CurrentCulture);

            return localizer.Shared["Not_Applicable"];
        }

        public static string ToLower(this string value, bool apply)
        {
            return apply ? value.ToLower() : value;
        }

        /// <summary>
        /// Splits on single spaces and upper-cases only the first letter of each word, leaving the
        /// rest as is, then joins without spaces: "glass type" becomes "GlassType". Empty pieces
        /// from repeated spaces are skipped.
        /// </summary>
        public static string ToPascalCase(this string value)
        {
            var words = value.Split(' ');

            for (var index = 0; index < words.Length; index++)
            {
                if (words[index].Length > 0)
                    words[index] = char.ToUpper(words[index][0]) + words[index].Substring(1);
            }

            return string.Join(string.Empty, words);
        }

        public static float Truncate(this float value)
        {
            return value;
        }

        /// <summary>
        /// A missing value becomes zero.
        /// </summary>
        public static decimal Decimal(this float? value)
        {
            return value.HasValue ? Decimal(value.GetValueOrDefault()) : decimal.Zero;
        }

        public static decimal Decimal(this float value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Cuts toward zero at two places before converting, e.g. 12.349m becomes 1234 hundredths
        /// and then about 12.34f; -1.239m becomes -1.23.
        /// </summary>
        public static float Float(this decimal value)
        {
            return (float)Math.Truncate(100m * value) / 100f;
        }

        public static decimal Truncate(this decimal value)
        {
            return Math.Truncate(100m * value) / 100m;
        }

        /// <summary>
        /// A fraction of 0.5 or more rounds up to the next whole number: 10.5 gives 11.5 minus 0.5,
        /// which is 11. Smaller fractions, and negative values whose remainder is negative, are
        /// returned unchanged.
        /// </summary>
        public static decimal NewSize(this decimal value)
        {
            var fraction = value % decimal.One;
            var roundUp = fraction >= 0.5m;
            var result = value + (roundUp ? 1 : 0);

            return roundUp ? result - fraction : result;
        }

        /// <summary>
        /// Captured &lt;li&gt; texts come first in their original order, then any text left after
        /// removing them as one last item: "a&lt;li&gt;b&lt;/li&gt;" gives items "b" then "a". All
        /// are wrapped in one list-group &lt;ul&gt;.
        /// </summary>
        public static string GetAsList(this string value)
        {
            var items = new List<string>();

            foreach (Match match in ListRegex().Matches(value))
                items.Add(match.Groups[1].Value.Trim());

            var remainder = ListRegex().Replace(value, "");

            if (!string.IsNullOrWhiteSpace(remainder))
                items.Add(remainder.Trim());

            var sb = new StringBuilder("<ul class=\"list-group list-group-flush\">");
            items.ForEach(item => sb.Append($"<li class=\"list-group-item list-group-item-transparent\">{item}</li>"));
            sb.Append("</ul>");

            return sb.ToString();
        }

        /// <summary>
        /// Every selector reads only the first order; fg is used only by "frosted-glass". An
        /// unknown selector throws, and an empty result becomes "Not_Applicable".
        /// </summary>
        public static string Selector(this ProcessOrder value, string selector, ILocalizer localizer, IEnumerable<FrostedGlass>? fg = null)
        {
            if (value is null)
                return string.Empty;

            var result = selector switch
            {
                "quantity" => value.FirstOrder().Quantity.ToString(),
                "seamed-edge" => SeamedEdge(value.FirstOrder(), localizer, LineBreak.Empty, false),
                "frosted-glass" => FrostedGlass(value.FirstOrder(), localizer, fg, LineBreak.Empty, false),
                "glass-design" => GlassDesign(value.FirstOrder(), localizer, LineBreak.Empty, false),
                "drilling" => Drilling(value.FirstOrder(), localizer, LineBreak.Empty, false),
                "perforation" => Perforation(value.FirstOrder(), localizer, LineBreak.Empty, false),
                _ => throw new ArgumentOutOfRangeException(nameof(selector), selector, null)
            };

            return string.IsNullOrEmpty(result) ? localizer.Shared["Not_Applicable"] : result;
        }

        /// <summary>
        /// Throws when Orders is null or empty, so callers need at least one order.
        /// </summary>
        public static TelriRo.Core.Models.Base.IOrderModel FirstOrder(this ProcessOrder value)
        {
            var result = value.Orders?.FirstOrDefault();

            if (result is null)
                throw new InvalidOperationException("Order list is not initialized");
            
            return result;
        }
        
        /// <summary>
        /// Null when the first order is not an OrderMeasure; an empty order list still throws
        /// through FirstOrder.
        /// </summary>
        public static OrderMeasure? FirstMeasureOrder(this ProcessOrder value)
        {
            var result = value.FirstOrder() as OrderMeasure;

            return result;
        }

        /// <summary>
        /// An extension rather than a member, so that it answers true for a line that is not there
        /// instead of throwing.
        /// </summary>
        public static bool IsNull(this OrderMeasure? value) => value is null;

        /// <summary>
        /// Throws both for a null order and when the first order is not a measure.
        /// </summary>
        public static OrderMeasure ToMeasureModel(this ProcessOrder value)
        {
            if (value is null)
                throw new InvalidOperationException();
            
            var result = value.FirstMeasureOrder() ?? throw new InvalidOperationException();
            
            return result;
        }

        /// <summary>
        /// The concept is read from the first measure order and converted with
        /// To&lt;SaleConcept&gt;.
        /// </summary>
        public static SaleConcept ToSaleConcept(this ProcessOrder value)
        {
            if (value is null)
                throw new InvalidOperationException();
            
            var order = value.FirstMeasureOrder() ?? throw new InvalidOperationException();
            var result = To<SaleConcept>(order.Concept);
            
            return result;
        }

        /// <summary>
        /// Failures throw from ToSaleConcept instead of yielding null.
        /// </summary>
        public static bool? IsFinishedMeasure(this ProcessOrder value)
        {
            var result = value.ToSaleConcept() == SaleConcept.FinishedMeasure;

            return result;
        }
        
        /// <summary>
        /// Keys 0 to 7 give each size a fixed position, and null sizes are kept so positions do not
        /// shift.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, float?>> OrderMeasures(this ProcessOrder value)
        {
            var order = value.FirstMeasureOrder() ?? throw new InvalidOperationException();

            var result = new List<KeyValuePair<int, float?>>
            {
                new(0, order.FixedWidth),
                new(1, order.FixedHeight),
                new(2, order.DoorWidth),
                new(3, order.DoorHeight),
                new(4, order.Width),
                new(5, order.Height),
                new(6, order.ExtraWidth),
                new(7, order.ExtraHeight),
            };

            return result;
        }
    }
}
