using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions
{
    /// <summary>
    /// Method extension collection quick labels acquisition.
    /// </summary>
    public static partial class Extensions
    {
        /// <summary>
        /// Radianes
        /// </summary>
        /// <param name="degrees">Grados</param>
        /// <returns>Valor de radianes para los grados</returns>
        private static float Radians(this int degrees)
        {
            // Example: 90 degrees gives 1.5707964 as a float, so the result is rounded to single
            // precision.
            return (float)(degrees * Math.PI / 180);
        }

        /// <summary>
        /// TemperedOption to TabType
        /// </summary>
        /// <param name="value">TemperedOption</param>
        /// <returns>TabType</returns>
        /// <exception cref="ArgumentOutOfRangeException">Exception</exception>
        public static TabType ToTabType(this TemperedOption value)
        {
            // Every option needs an arm here and in ToSystemType; a new TemperedOption member
            // without one throws ArgumentOutOfRangeException at run time.
            return value switch
            {
                TemperedOption.FlatEdge => TabType.FlatEdge,
                TemperedOption.SeamedEdge => TabType.SeamedEdge,
                TemperedOption.Processed => TabType.ProcessTempered,
                TemperedOption.Templates => TabType.TemperedTemplates,

                TemperedOption.Folding => TabType.Folding,
                TemperedOption.Bacalar => TabType.Bacalar,
                TemperedOption.Cozumel => TabType.Cozumel,
                TemperedOption.Oaxaca => TabType.Oaxaca,
                TemperedOption.RioBravo => TabType.RioBravo,
                TemperedOption.Huatulco => TabType.Huatulco,
                TemperedOption.Chetumal => TabType.Chetumal,
                TemperedOption.Libra => TabType.Libra,
                TemperedOption.Acuario => TabType.Acuario,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }

        /// <summary>
        /// TemperedOption to SystemType
        /// </summary>
        /// <param name="value">TemperedOption</param>
        /// <returns>SystemType</returns>
        /// <exception cref="ArgumentOutOfRangeException">Exception</exception>
        public static SystemType ToSystemType(this TemperedOption value)
        {
            // The four edge and template options have no product system and map to Unknown; only
            // the named systems map one to one.
            return value switch
            {
                TemperedOption.FlatEdge => SystemType.Unknown,
                TemperedOption.SeamedEdge => SystemType.Unknown,
                TemperedOption.Processed => SystemType.Unknown,
                TemperedOption.Templates => SystemType.Unknown,

                TemperedOption.Folding => SystemType.Folding,
                TemperedOption.Bacalar => SystemType.Bacalar,
                TemperedOption.Cozumel => SystemType.Cozumel,
                TemperedOption.Oaxaca => SystemType.Oaxaca,
                TemperedOption.RioBravo => SystemType.RioBravo,
                TemperedOption.Huatulco => SystemType.Huatulco,
                TemperedOption.Chetumal => SystemType.Chetumal,
                TemperedOption.Libra => SystemType.Libra,
                TemperedOption.Acuario => SystemType.Acuario,
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }

        public static float GetPrice(this TemperedPrice value, PriceTypeNoProcess priceType, bool template = false)
        {
            return (priceType switch
            {
                PriceTypeNoProcess.Factory => template ? value.TemplatePrice1 : value.NormalPrice1,
                PriceTypeNoProcess.Public => template ? value.TemplatePrice3 : value.NormalPrice3,
                PriceTypeNoProcess.Foreign => template ? value.TemplatePrice2 : value.NormalPrice2,
                _ => throw new ArgumentOutOfRangeException(nameof(priceType), priceType, null)
            }) ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Gets the value can DisplayAttribute.
        /// </summary>
        /// <param name="attribute">DisplayAttribute</param>
        /// <param name="mode">Display Mode</param>
        /// <param name="toLower">Convert part to lower invariant</param>
        /// <param name="args">optional argument to be used if the value has formatting</param>
        /// <returns>The DisplayAttribute value.</returns>
        private static string GetValue(DisplayAttribute? attribute, DisplayMode mode, bool toLower = false, params object?[]? args)
        {
            string? value = mode switch
            {
                DisplayMode.Description => attribute?.GetDescription(),
                DisplayMode.GroupName => attribute?.GetGroupName(),
                DisplayMode.Name => attribute?.GetName(),
                DisplayMode.ShortName => attribute?.GetShortName(),
                _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, null)
            };

            // The label is used as a composite format string, so literal braces in a
            // DisplayAttribute text must be doubled or string.Format throws FormatException; a
            // missing attribute or text gives an empty string.
            string formattedText = string.Format($"{value}", args ?? Array.Empty<object>());

            return toLower ? formattedText.ToLowerInvariant() : formattedText;
        }

        /// <summary>
        /// Display attribute value.
        /// </summary>
        /// <param name="value">Enumeration Value to check attribute DisplayAttribute.</param>
        /// <param name="mode">Display Mode</param>
        /// <param name="toLower">Convert part to lower invariant</param>
        /// <param name="args">optional argument to be used if the value has formatting</param>
        /// <returns>Return value from attribute DisplayAttribute.</returns>
        /// <exception cref="ArgumentNullException">If item == null</exception>
        /// <exception cref="ArgumentException">If IsEnum == false.</exception>
        public static string GetDisplayValue(this object value, DisplayMode mode, bool toLower = false, params object?[]? args)
        {
            if (value == null)
            {
                // Unreachable through the generic GetValue, which checks for null first; it guards
                // direct callers.
                throw new ArgumentNullException(nameof(value));
            }

            if (!value.GetType().IsEnum)
            {
                throw new ArgumentException($"The supplied type is not an enum. {nameof(value)}");
            }

            // Lookup goes by the member name from ToString; a combined flags value or an undefined
            // number has no matching member, so the attribute is null and the result is an empty
            // string.
            MemberInfo? memberInfo = value.GetType().GetMember(value.ToString() ?? string.Empty).FirstOrDefault();
            DisplayAttribute? displayAttribute = memberInfo?.GetCustomAttribute<DisplayAttribute>();

            return GetValue(displayAttribute, mode, toLower, args);
        }

        /// <summary>
        /// The Name of the value's DisplayAttribute, formatted with args.
        /// </summary>
        public static string GetDisplayValue(this object value, params object?[]? args) =>
            GetDisplayValue(value, DisplayMode.Name, false, args);

        /// <summary>
        /// Display attribute value.
        /// </summary>
        /// <param name="item">Item</param>
        /// <param name="property">Property to evaluate</param>
        /// <param name="mode">Display Mode</param>
        /// <param name="toLower">Convert part to lower invariant</param>
        /// <param name="args">optional argument to be used if the value has formatting</param>
        /// <returns>Return value from attribute DisplayAttribute.</returns>
        /// <exception cref="ArgumentException">If item is not property</exception>
        public static string GetDisplayValue<TClass, TProperty>(this TClass item, Expression<Func<TClass, TProperty>> property, DisplayMode mode, bool toLower = false, params object?[]? args)
        {
            if (property.Body is not MemberExpression member)
            {
                throw new ArgumentException("Expression is not a member access $property");
            }

            string propertyName = member.Member.Name;
            // Only the outermost member name is looked up, and only on TClass, so an expression
            // such as x => x.A.B reads the attribute of a property named B on TClass, not on the
            // type of A.
            DisplayAttribute? displayAttribute = typeof(TClass).GetProperty(propertyName)?.GetCustomAttribute<DisplayAttribute>();

            return GetValue(displayAttribute, mode, toLower, args);
        }

        /// <summary>
        /// Get value property.
        /// </summary>
        /// <typeparam name="TItem">Class Type</typeparam>
        /// <typeparam name="TProperty">Property Type</typeparam>
        /// <param name="value">Class Object</param>
        /// <param name="property">Expression </param>
        /// <param name="toLower">To lower</param>
        /// <param name="replaceNullWithEmpty">To empty string</param>
        /// <param name="notApplicable">Return the not applicable text</param>
        /// <returns>Value by expression parameter</returns>
        /// <exception cref="ArgumentException">If expression is not a member access</exception>
        public static string GetValue<TItem, TProperty>(this TItem value, Expression<Func<TItem, TProperty>> property, bool toLower = false, bool replaceNullWithEmpty = false, bool notApplicable = false)
        {
            if (value == null)
            {
                // A null item returns the not-applicable label before the expression is checked,
                // so an invalid expression does not throw in that case.
                return GetDisplayValue(Shared.NotApplicable, DisplayMode.Name);
            }

            // notApplicable overrides everything, including non-null values.
            if (notApplicable)
            {
                return GetDisplayValue(Shared.NotApplicable, DisplayMode.Name);
            }

            if (property.Body is not MemberExpression member)
            {
                throw new ArgumentException("Expression is not a member access $property.");
            }

            // Compiling the expression on every call is costly; avoid this inside large loops.
            TProperty? propertyValue = property.Compile()
                .Invoke(value);

            if (propertyValue == null)
            {
                // replaceNullWithEmpty only affects a null property value; a null item still
                // returns the not-applicable label.
                return replaceNullWithEmpty ? string.Empty : GetDisplayValue(Shared.NotApplicable, DisplayMode.Name);
            }

            // Enum values return their DisplayAttribute name, so toLower and any FormatAttribute
            // on the property are ignored for them.
            if (propertyValue.GetType().IsEnum)
            {
                return propertyValue.GetDisplayValue(DisplayMode.Name);
            }

            PropertyInfo? propertyInfo = typeof(TItem).GetProperty(member.Member.Name);
            Attribute? customAttribute = propertyInfo?.GetCustomAttribute(typeof(FormatAttribute));

            if (customAttribute is FormatAttribute format)
            {
                // The format runs under the current culture, so separators in numbers and dates
                // follow the thread culture; for example "N2" gives 1,234.50 under an English
                // culture. toLower is not applied here.
                return string.Format($"{{0:{format.Format}}}", propertyValue);
            }

            string? text = toLower ? propertyValue.ToString()?.ToLowerInvariant() : propertyValue.ToString();

            return text ?? GetDisplayValue(Shared.NotApplicable, DisplayMode.Name);
        }
    }
}
