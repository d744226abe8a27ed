/*
 * Extension helpers that turn enums into names, localized text, tab ids, URLs and database names,
 * parse strings and ints back into enums, and map dialog and grid options onto model ids.
 * Localized enum text is looked up in localizer.Enum under the key "TypeName_MemberName", which
 * GetName builds when localization is true; ToString, ToKeyValuePair and ToStringKeyValuePair go
 * through it, and EnumToString builds the same key by hand. Lists for pickers come from
 * ToEnumCollection, ToCollection and ToStringCollection, which hide the same four OrderStatus
 * members in two separate places. The object helpers give Id, IsActive, JSON deep copies and tag
 * wrapping for the four model interfaces the grid code accepts.
 */
#nullable disable
#pragma warning disable IDE0130

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions
{
    public static partial class Extensions
    {
        #region Enum

        /// <summary>
        /// Builds a tab id from the member name, so a named member M gives "Tab-M".
        /// </summary>
        public static string ToTabId(this Component value)
        {
            // Enum.GetName returns null for a value that is not a named member, e.g.
            // (Component)999, and that case throws below.
            var result = Enum.GetName(typeof(Component), value);
            return "Tab-" + (result ?? throw new InvalidOperationException("Unknown component name"));
        }

        /// <summary>
        /// Lists an enum's members sorted by their int value, hiding a member named "Unset" unless
        /// showUnset is true. OrderStatus also hides Removed, Backed, Cancelled and Returned, and
        /// PaymentType hides Platform, BankTransfer and Deposit.
        /// </summary>
        public static IEnumerable<TEnum> ToEnumCollection<TEnum>(bool showUnset = false) where TEnum : Enum
        {
            // The sort uses Convert.ToInt32, so the order follows the numeric values and not the
            // declaration order.
            var list = Enum
                .GetValues(typeof(TEnum))
                .Cast<TEnum>()
                .OrderBy(i => Convert.ToInt32(i))
                .ToList();

            // The test is on the member's text, so any enum with a member named Unset is filtered,
            // whatever its value.
            if (!showUnset)
                list = list.Where(i => i.ToString() != "Unset").ToList();

            // The type patterns only match when TEnum is exactly OrderStatus or PaymentType; every
            // other enum falls to the last arm and comes back unchanged.
            return list switch
            {
                IEnumerable<OrderStatus> results
                    => results.Where(i => !(i is OrderStatus.Removed or OrderStatus.Backed or OrderStatus.Cancelled
                        or OrderStatus.Returned)).Cast<TEnum>(),

                IEnumerable<PaymentType> results
                    => results.Where(i => !(i is PaymentType.Platform or PaymentType.BankTransfer or PaymentType.Deposit))
                        .Cast<TEnum>(),

                _ => list
            };
        }

        /// <summary>
        /// Gives the member name, with an optional "TypeName_" prefix that forms the localization
        /// key; e.g. OrderStatus.Removed with localization and toLower gives "orderstatus_removed".
        /// </summary>
        public static string GetName<TEnum>(this TEnum value, bool localization = false, bool toLower = false)
            where TEnum : Enum
        {
            // Both checks run before any name is built, so whatever they reject never reaches
            // Enum.GetName.
            EnumValueCheck(value);
            EnumTypeCheck(value);

            var localized = localization ? $"{value.GetType().Name}_" : string.Empty;
            // When the value is not a named member, Enum.GetName gives null and the interpolation
            // leaves only the prefix, e.g. "OrderStatus_".
            var result = $"{localized}{Enum.GetName(typeof(TEnum), value)}";

            return toLower ? result.ToLower() : result;
        }

        public static int ToInt<TEnum>(this TEnum value) where TEnum : Enum =>
            Convert.ToInt32(value);

        /// <summary>
        /// With asEnum, looks up "TypeName_Member" in localizer.Enum and passes arguments to it.
        /// Without asEnum, only TabType is accepted and is looked up by its bare member name in
        /// localizer.Tab; any other enum type throws ArgumentOutOfRangeException.
        /// </summary>
        public static string ToString<TEnum>(this TEnum value, ILocalizer localizer, bool asEnum = true,
            params object[] arguments) where TEnum : Enum
        {
            EnumValueCheck(value);
            EnumTypeCheck(value);

            if (asEnum)
                return localizer.Enum[GetName<TEnum>(value, true), arguments];

            if (typeof(TEnum) == typeof(TabType))
                return localizer.Tab[GetName<TEnum>(value), arguments];

            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        /// <summary>
        /// Parses a member name or numeric text after EnumDefinedCheck has seen the raw text; a
        /// null string goes to Enum.Parse as an empty string, which Enum.Parse rejects with an
        /// ArgumentException.
        /// </summary>
        public static TEnum To<TEnum>(this string value) where TEnum : struct, Enum
        {
            EnumDefinedCheck<TEnum>(value);
            return Enum.Parse<TEnum>(value ?? string.Empty);
        }

        /// <summary>
        /// Checks the number as text, then hands it to the int? overload, which checks it once more
        /// before converting.
        /// </summary>
        public static TEnum To<TEnum>(this int value) where TEnum : Enum
        {
            EnumDefinedCheck<TEnum>($"{value}");
            return To<TEnum>((int?)value);
        }

        /// <summary>
        /// A null value becomes the text "" for the check and -1 for Enum.ToObject, which does not
        /// need -1 to be a defined member.
        /// </summary>
        public static TEnum To<TEnum>(this int? value) where TEnum : Enum
        {
            EnumDefinedCheck<TEnum>($"{value}");
            return (TEnum)Enum.ToObject(typeof(TEnum), value ?? -1);
        }

        /// <summary>
        /// Gives the member name for a boxed value. UserRole accepts numeric text such as "2",
        /// which goes through To&lt;UserRole&gt;(int), or a member name, which goes through
        /// To&lt;UserRole&gt;(string), and both pass through GetName. Other types use Enum.GetName
        /// with null treated as -1, and an undefined value yields an empty string.
        /// </summary>
        private static string EnumValue(this Type type, object value) =>
            (type == typeof(UserRole)
                ? GetName(int.TryParse($"{value}", out var integer)
                    ? integer.To<UserRole>()
                    : To<UserRole>($"{value}"))
                : Enum.GetName(type, value ?? -1)) ?? string.Empty;

        /// <summary>
        /// Builds the same "TypeName_Member" key as GetName with localization, but from a runtime
        /// Type and a boxed value, so it works where TEnum is not known at compile time.
        /// </summary>
        private static string EnumToString(this Type type, object value, ILocalizer localizer,
            params object[] arguments) =>
            localizer.Enum[$"{type.Name}_{type.EnumValue(value)}", arguments];

        /// <summary>
        /// Pairs the int value with its localized text; string.Empty is passed as the single format
        /// argument, so arguments holds one empty string rather than none.
        /// </summary>
        private static KeyValuePair<int, string> ToKeyValuePair<TEnum>(this TEnum value, ILocalizer localizer)
            where TEnum : Enum =>
            new(value.ToInt(), value.ToString(localizer, true, string.Empty));

        /// <summary>
        /// Keys on the member name rather than the int value and passes no format arguments.
        /// </summary>
        private static KeyValuePair<string, string> ToStringKeyValuePair<TEnum>(this TEnum value, ILocalizer localizer)
            where TEnum : Enum =>
            new(value.GetName(), value.ToString(localizer, true));

        /// <summary>
        /// Yields (int value, localized text) pairs in the order Enum.GetValues gives them, after
        /// GetValues has removed the hidden OrderStatus members; the list is built eagerly, so the
        /// localizer is read once per call.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, string>> ToCollection<TEnum>(this ILocalizer localizer)
            where TEnum : Enum =>
            GetValues<TEnum>().Cast<object>().Select(o => ((TEnum)o).ToKeyValuePair(localizer)).ToList();

        /// <summary>
        /// Not an extension method, so it is called as
        /// Extensions.ToStringCollection&lt;T&gt;(localizer); the keys are member names, as
        /// ToStringKeyValuePair returns them.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> ToStringCollection<TEnum>(ILocalizer localizer)
            where TEnum : Enum =>
            GetValues<TEnum>().Cast<object>().Select(o => ((TEnum)o).ToStringKeyValuePair(localizer)).ToList();

        /// <summary>
        /// Only OrderStatus is filtered here, with the same four members as ToEnumCollection, so a
        /// change to that set has to be made in both places. Unset and the PaymentType members are
        /// not hidden on this path.
        /// </summary>
        private static IEnumerable<TEnum> GetValues<TEnum>()
        {
            var values = Enum.GetValues(typeof(TEnum));

            if (typeof(TEnum) == typeof(OrderStatus))
                values = values
                    .Cast<OrderStatus>()
                    .Where(i => !(i is OrderStatus.Removed or OrderStatus.Backed or OrderStatus.Cancelled
                        or OrderStatus.Returned))
                    .ToArray();

            return values.Cast<TEnum>();
        }

        /// <summary>
        /// Maps a property name that equals one of the listed enum type names to that type, e.g.
        /// "OrderStatus" to typeof(OrderStatus); any other name sets type to null, so callers must
        /// check for null.
        /// </summary>
        private static void FindLocalizableEnumType(out Type type, string propertyName)
        {
            type = propertyName switch
            {
                nameof(TenantId) => typeof(TenantId),
                nameof(GlassFittingDeliveryType) => typeof(GlassFittingDeliveryType),
                nameof(GlassFittingDeliveryStatus) => typeof(GlassFittingDeliveryStatus),
                nameof(GlassFittingPriceType) => typeof(GlassFittingPriceType),
                nameof(PersonType) => typeof(PersonType),
                nameof(SaleDeliveryType) => typeof(SaleDeliveryType),
                nameof(OrderStatus) => typeof(OrderStatus),
                nameof(SaleConcept) => typeof(SaleConcept),
                nameof(StatementConcept) => typeof(StatementConcept),
                nameof(TemperedProcess) => typeof(TemperedProcess),
                nameof(UserRole) => typeof(UserRole),
                nameof(Book) => typeof(Book),
                _ => null
            };
        }

        /// <summary>
        /// Joins height and width with Multiplication between them, each formatted by FromValue
        /// with the given unit and localizer; null sides are handed on to FromValue as they are.
        /// </summary>
        private static string ToDimensions(
            this (float? Height, float? Width) value,
            LinearMeasure linearMeasure,
            ILocalizer localizer) =>
            FromValue(linearMeasure, localizer, value.Height)
            + Multiplication
            + FromValue(linearMeasure, localizer, value.Width);

        /// <summary>
        /// Same layout as the localized overload, but FromValue is called without a localizer.
        /// </summary>
        private static string ToDimensions(this (float? Height, float? Width) value, LinearMeasure linearMeasure) =>
            FromValue(linearMeasure, value.Height)
            + Multiplication
            + FromValue(linearMeasure, value.Width);

        /// <summary>
        /// Maps each tenant to "tg_" plus its name in lower case, e.g. TallUnit gives
        /// "tg_tallunit"; a new TenantId member throws here until it gets its own arm.
        /// </summary>
        public static string ToDatabase(this TenantId value) =>
            value switch
            {
                TenantId.Aguascalientes => "tg_aguascalientes",
                TenantId.Durango => "tg_durango",
                TenantId.Mazatlan => "tg_mazatlan",
                TenantId.Torreon => "tg_torreon",
                TenantId.Chihuahua => "tg_chihuahua",
                TenantId.Cancun => "tg_cancun",
                TenantId.Henenlui => "tg_henenlui",
                TenantId.Acuario => "tg_acuario",
                TenantId.TallUnit => "tg_tallunit",
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };

        /// <summary>
        /// The address of a place: the routes the pages already have, else "/{first word}/{other
        /// words joined by '-'}" in lower case, e.g. DirectoryCustomers gives /directory/customers. A
        /// redirect address goes along as the "redirect" query parameter.
        /// </summary>
        public static string ToUrl(this NavigationPath value, string? redirect = null) =>
            (value switch
            {
                NavigationPath.Root => "/",
                NavigationPath.SalesAll => "/sale/all",
                NavigationPath.SalesControl => "/sale/control",
                NavigationPath.SalesControlEditing => "/sale/viewer",
                NavigationPath.Statement => "/statement",
                NavigationPath.Payroll => "/Payrolls",
                _ => Regex.Matches(value.ToString(), "[A-Z][a-z]*").Select(i => i.Value.ToLowerInvariant()).ToList() is var words
                    ? $"/{words[0]}{(words.Count > 1 ? "/" + string.Join("-", words.Skip(1)) : string.Empty)}"
                    : string.Empty
            }) + (redirect is null ? string.Empty : $"?redirect={Uri.EscapeDataString(redirect)}");

        /// <summary>
        /// Add, Update and Delete map to the message of the same name; every other ServiceType,
        /// including any added later, falls back to Get.
        /// </summary>
        public static NotificationMessage ToNotificationMessage(this ServiceType value) =>
            value switch
            {
                ServiceType.Add => NotificationMessage.Add,
                ServiceType.Update => NotificationMessage.Update,
                ServiceType.Delete => NotificationMessage.Delete,
                _ => NotificationMessage.Get
            };

        #endregion Enum

        #region Object

        /// <summary>
        /// Deep-copies by a Json.NET round trip with default settings, so only members Json.NET
        /// serializes survive. A null item serializes to "null", comes back null and throws
        /// InvalidOperationException.
        /// </summary>
        public static TItem CloneItem<TItem>(this TItem item) =>
            JsonConvert.DeserializeObject<TItem>(JsonConvert.SerializeObject(item))
            ?? throw new InvalidOperationException();

        /// <summary>
        /// Wraps the value's text in a tag, e.g. 5.WrapIn("b") gives "&lt;b&gt;5&lt;/b&gt;".
        /// </summary>
        public static string WrapIn(this object value, string wrapper) => $"<{wrapper}>{value}</{wrapper}>";

        /// <summary>
        /// When wrap is false, returns the plain text; otherwise only the opening tag carries the
        /// index, with null read as 0, e.g. (5, "b", 2, true) gives "&lt;b2&gt;5&lt;/b&gt;".
        /// </summary>
        private static string WrapIn(object value, string wrapper, int? index, bool wrap) =>
            !wrap ? $"{value}" : $"<{wrapper}{index ?? 0}>{value}</{wrapper}>";

        /// <summary>
        /// Reads Id from whichever of the four model interfaces matches first in the listed order;
        /// null or any other type throws ArgumentOutOfRangeException, because a null value matches
        /// no type pattern.
        /// </summary>
        public static int Id<TItem>(this TItem value) =>
            value switch
            {
                IDatabaseModel model
                    => model.Id,

                IOrderModel model
                    => model.Id,

                IViewModel model
                    => model.Id,

                ISaleOrderModel model
                    => model.Id,

                _
                    => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };

        /// <summary>
        /// Reads IsActive with the same interface order and the same throwing rules as Id.
        /// </summary>
        public static bool IsActive<TItem>(this TItem value) =>
            value switch
            {
                IDatabaseModel model
                    => model.IsActive,

                IOrderModel model
                    => model.IsActive,

                IViewModel model
                    => model.IsActive,

                ISaleOrderModel model
                    => model.IsActive,

                _
                    => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };

        /// <summary>
        /// Hands the value to block and gives back what block returns, so that a value reached
        /// with ?. can be worked on in the same expression.
        /// </summary>
        public static TResult Let<T, TResult>(this T value, Func<T, TResult> block) => block(value);

        #endregion Object

        #region GridDialogType

        /// <summary>
        /// Produces "Label: a, b, c", using GetDisplayValue for both the filter type and each
        /// argument; an empty args list leaves just "Label: ".
        /// </summary>
        private static string FilterValuesText(IEnumerable<object> args, FilterType filterType) =>
            $"{GetDisplayValue(filterType)}: {string.Join(", ", args.Select(i => GetDisplayValue(i)))}";
        
        /// <summary>
        /// Covers only Delete, Print, Restore and Unknown; any other dialog type throws.
        /// </summary>
        public static GridOption ToGridOption(this GridDialogType value) =>
            value switch
            {
                GridDialogType.Delete => GridOption.Delete,
                GridDialogType.Print => GridOption.Print,
                GridDialogType.Restore => GridOption.Restore,
                GridDialogType.Unknown => GridOption.Unknown,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
            };

        /// <summary>
        /// Gives the header label for the item's key column; every accepted case resolves to
        /// localizer.Grid["Header_Id"]. SavePrice accepts only IDatabaseModel, Unknown gives an
        /// empty string whatever the item, and any other combination throws, including a null item.
        /// </summary>
        public static string PropertyName<TItem>(this GridOption value, TItem item, ILocalizer localizer) =>
            value switch
            {
                GridOption.Delete
                    => item switch
                    {
                        IDatabaseModel
                            => localizer.Grid["Header_Id"],

                        IOrderModel
                            => localizer.Grid["Header_Id"],

                        IViewModel
                            => localizer.Grid["Header_Id"],

                        ISaleOrderModel
                            => localizer.Grid["Header_Id"],

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.Print
                    => item switch
                    {
                        IDatabaseModel
                            => localizer.Grid["Header_Id"],

                        IOrderModel
                            => localizer.Grid["Header_Id"],

                        IViewModel
                            => localizer.Grid["Header_Id"],

                        ISaleOrderModel
                            => localizer.Grid["Header_Id"],

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.Restore
                    => item switch
                    {
                        IDatabaseModel
                            => localizer.Grid["Header_Id"],

                        IOrderModel
                            => localizer.Grid["Header_Id"],

                        IViewModel
                            => localizer.Grid["Header_Id"],

                        ISaleOrderModel
                            => localizer.Grid["Header_Id"],

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.SavePrice
                    => item switch
                    {
                        IDatabaseModel
                            => localizer.Grid["Header_Id"],

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.Update
                    => item switch
                    {
                        IDatabaseModel
                            => localizer.Grid["Header_Id"],

                        IOrderModel
                            => localizer.Grid["Header_Id"],

                        IViewModel
                            => localizer.Grid["Header_Id"],

                        ISaleOrderModel
                            => localizer.Grid["Header_Id"],

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.Unknown
                    => string.Empty,

                _
                    => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };

        /// <summary>
        /// Gives the Id text that goes with PropertyName's label, accepting the same options and
        /// item kinds, so the two calls succeed or throw together. IOrderModel and IViewModel
        /// selectors receive the localizer, while IDatabaseModel and ISaleOrderModel selectors do
        /// not.
        /// </summary>
        public static string PropertyValue<TItem>(this GridOption value, TItem item, ILocalizer localizer) =>
            value switch
            {
                GridOption.Delete
                    => item switch
                    {
                        IDatabaseModel model
                            => model.Selector(nameof(IDatabaseModel.Id)),

                        IOrderModel model
                            => model.Selector(nameof(IOrderModel.Id), localizer),

                        IViewModel model
                            => model.Selector(nameof(IViewModel.Id), localizer),

                        ISaleOrderModel model
                            => model.Selector(nameof(ISaleOrderModel.Id)),

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.Print
                    => item switch
                    {
                        IDatabaseModel model
                            => model.Selector(nameof(IDatabaseModel.Id)),

                        IOrderModel model
                            => model.Selector(nameof(IOrderModel.Id), localizer),

                        IViewModel model
                            => model.Selector(nameof(IViewModel.Id), localizer),

                        ISaleOrderModel model
                            => model.Selector(nameof(ISaleOrderModel.Id)),

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.Restore
                    => item switch
                    {
                        IDatabaseModel model
                            => model.Selector(nameof(IDatabaseModel.Id)),

                        IOrderModel model
                            => model.Selector(nameof(IOrderModel.Id), localizer),

                        IViewModel model
                            => model.Selector(nameof(IViewModel.Id), localizer),

                        ISaleOrderModel model
                            => model.Selector(nameof(ISaleOrderModel.Id)),

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.SavePrice
                    => item switch
                    {
                        IDatabaseModel model
                            => model.Selector(nameof(IDatabaseModel.Id)),

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.Update
                    => item switch
                    {
                        IDatabaseModel model
                            => model.Selector(nameof(IDatabaseModel.Id)),

                        IOrderModel model
                            => model.Selector(nameof(IOrderModel.Id), localizer),

                        IViewModel model
                            => model.Selector(nameof(IViewModel.Id), localizer),

                        ISaleOrderModel model
                            => model.Selector(nameof(ISaleOrderModel.Id)),

                        _
                            => throw new ArgumentOutOfRangeException(nameof(item), item, null),
                    },
                GridOption.Unknown
                    => string.Empty,
                
                _
                    => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };

        #endregion GridDialogType
    }
}
