using System.Globalization;
using System.Security.Claims;
using System.Text;
using Havit;
using iText.Kernel.Colors;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using DrawingColor = System.Drawing.Color;

namespace TelriRo.Core.Support.Extensions;

public static partial class Extensions
{
    public const string Multiplication = " × ";
    public const string Separator = " — ";
    private const string BoldMarkerStart = "<b>";
    private const string BoldMarkerEnd = "</b>";
    private const string BulletPoint = "";
    private const int InitialSpecsY = 400;
    private const int RatioY = 30;

    /// <summary>
    ///     Defines the string / alpha representation of the wanted color.
    /// </summary>
    /// <param name="canvasStyle">The current canvas style.</param>
    /// <param name="alpha">The wanted alpha.</param>
    /// <returns>A string containing both information.</returns>
    public static string Value(this CanvasStyle canvasStyle,
        float alpha)
    {
        // Unlisted styles fall back to black. Alpha is interpolated with the current culture, so a
        // culture with a decimal comma writes "0,5" inside the rgba string.
        return canvasStyle switch
        {
            CanvasStyle.Black => $"rgba(0, 0, 0, {alpha})",
            CanvasStyle.DarkGray => $"rgba(53, 53, 53, {alpha})",
            CanvasStyle.White => $"rgba(255, 255, 255, {alpha})",
            CanvasStyle.TuftsBlue => $"rgba(65, 125, 193, {alpha})",
            CanvasStyle.Pink => $"rgba(231, 84, 128, {alpha})",
            CanvasStyle.DarkRed => $"rgba(139, 0, 0, {alpha})",
            CanvasStyle.Gray => $"rgba(128, 128, 128, {alpha})",
            _ => $"rgba(0, 0, 0, {alpha})"
        };
    }

    /// <summary>
    ///     Converts the given CanvasContext value to its corresponding integer representation.
    /// </summary>
    /// <param name="canvasContext">The CanvasContext value to convert.</param>
    /// <returns>The integer representation of the given CanvasContext value.</returns>
    public static int ToInt(this CanvasContext canvasContext) => (int)canvasContext;

    /// <summary>
    ///     Retrieves the dimensions associated with the specified enum value.
    /// </summary>
    /// <param name="canvasContext">The enum value.</param>
    /// <returns>
    ///     A tuple containing the width and height dimensions.
    ///     The width is the first item in the tuple, and the height is the
    ///     second item in the tuple.
    /// </returns>
    public static (int width, int height) Dimensions(this CanvasContext canvasContext)
    {
        // A (0, 0) size is returned for the container and every bar context. Any value not listed
        // throws, so each new CanvasContext member needs an entry here.
        return canvasContext switch
        {
            CanvasContext.Container => (0, 0),
            CanvasContext.BaseRegular => (516, 1016),
            CanvasContext.BaseSmall => (300, 815),
            CanvasContext.BaseLeft => (300, 815),
            CanvasContext.BaseRight => (300, 815),
            CanvasContext.BaseSmallShort => (300, 615),
            CanvasContext.BaseSmallTopSingle => (300, 200),
            CanvasContext.BaseSmallTopDouble => (600, 200),
            CanvasContext.BaseRegularShort => (516, 816),
            CanvasContext.BaseRegularTopSingle => (516, 200),
            CanvasContext.BaseRegularTopDouble => (1032, 200),
            CanvasContext.BaseRegularRotated => (1016, 516),
            CanvasContext.BaseRegularSquare => (516, 516),
            CanvasContext.Clip => (60, 52),
            CanvasContext.ClipRotated => (60, 63),
            CanvasContext.ClipTop => (52, 60),
            CanvasContext.ClipBottom => (52, 60),
            CanvasContext.ClipTopRotated => (52, 71),
            CanvasContext.ClipBottomRotated => (52, 71),
            CanvasContext.ClipV => (40, 52),
            CanvasContext.ClipVRotated => (40, 52),
            CanvasContext.Handle => (40, 40),
            CanvasContext.HandleHole => (45, 45),
            CanvasContext.Hinge => (82, 107),
            CanvasContext.HingeTopBivel => (107, 83),
            CanvasContext.HingeBottomBivel => (107, 83),
            CanvasContext.HingeRotated => (83, 120),
            CanvasContext.HingeRotatedInverse => (83, 120),
            CanvasContext.HydraulicPivot1Top => (65, 65),
            CanvasContext.HydraulicPivot1Bottom => (65, 65),
            CanvasContext.HydraulicPivot1Extra => (100, 206),
            CanvasContext.HydraulicPivot2Bottom => (122, 75),
            CanvasContext.Perforation => (35, 35),
            CanvasContext.TrolleyChetumal => (58, 66),
            CanvasContext.TrolleyHuatulco1 => (110, 72),
            CanvasContext.TrolleyHuatulco2 => (58, 78),
            CanvasContext.HandleButterfly => (62, 72),
            CanvasContext.BarRegularH => (0, 0),
            CanvasContext.BarRegularV => (0, 0),
            CanvasContext.BarSmallH => (0, 0),
            CanvasContext.BarSmallV => (0, 0),
            CanvasContext.BarSmallL => (0, 0),
            CanvasContext.BarSmallR => (0, 0),
            CanvasContext.BarSmallShortV => (0, 0),
            CanvasContext.BarSmallShortT => (0, 0),
            CanvasContext.BarRegularDouble => (0, 0),
            CanvasContext.BarSmallRRotated => (0, 0),
            CanvasContext.BarSmallTDouble => (0, 0),
            _ => throw new ArgumentOutOfRangeException(nameof(canvasContext), canvasContext, null)
        };
    }

    /// <summary>
    ///     Doc: Extracts and returns the user role from the given claims principal.
    /// </summary>
    public static UserRole GetUserRole(this ClaimsPrincipal user)
    {
        // An Identity that is missing or not authenticated is treated the same as having no role.
        if (user.Identity == null || !user.Identity.IsAuthenticated)
        {
            return UserRole.Unknown;
        }

        var roleClaim = user.FindFirst(ClaimTypes.Role);

        // The role claim text is parsed with To<UserRole>. Only the first role claim is read, so
        // any further roles are ignored. Anonymous users and users without a role claim both get
        // Unknown.
        return roleClaim == null ? UserRole.Unknown : To<UserRole>(roleClaim.Value);
    }

    /// <summary>
    /// The signed-in user as the header shows them: the name, and the role in parentheses.
    /// </summary>
    public static string DisplayInfo(this ClaimsPrincipal user) =>
        $"{user.Identity?.Name} ({user.GetUserRole().GetName()})";

    /// <summary>
    /// Colors are keyed by a 1-based number, with 12 for glass types and 6 for the rest. The two
    /// lists are separate, so the same number gives different colors depending on isGlassType.
    /// </summary>
    private static DrawingColor GetBaseColor(this int value, bool isGlassType)
    {
        var colors = isGlassType
            ? new List<KeyValuePair<int, DrawingColor>>
            {
                new(1, DrawingColor.FromArgb(222, 56, 161)),
                new(2, DrawingColor.FromArgb(255, 89, 56)),
                new(3, DrawingColor.FromArgb(50, 166, 49)),
                new(4, DrawingColor.FromArgb(32, 177, 144)),
                new(5, DrawingColor.FromArgb(50, 162, 193)),
                new(6, DrawingColor.FromArgb(17, 61, 209)),
                new(7, DrawingColor.FromArgb(102, 39, 173)),
                new(8, DrawingColor.FromArgb(193, 55, 55)),
                new(9, DrawingColor.FromArgb(1, 22, 91)),
                new(10, DrawingColor.FromArgb(88, 24, 69)),
                new(11, DrawingColor.FromArgb(255, 195, 0)),
                new(12, DrawingColor.FromArgb(193, 55, 153))
            }
            : new List<KeyValuePair<int, DrawingColor>>
            {
                new(1, DrawingColor.FromArgb(52, 152, 219)),
                new(2, DrawingColor.FromArgb(142, 68, 173)),
                new(3, DrawingColor.FromArgb(241, 196, 15)),
                new(4, DrawingColor.FromArgb(39, 174, 96)),
                new(5, DrawingColor.FromArgb(211, 84, 0)),
                new(6, DrawingColor.FromArgb(231, 76, 60))
            };

        // If value has no entry, for example 0, 13 for glass types or 7 otherwise, FirstOrDefault
        // returns a default pair. Its Value is the empty System.Drawing.Color, with all channels
        // at 0.
        return colors.FirstOrDefault(color => color.Key == value).Value;
    }

    /// <summary>
    /// The same numbering as ToColorAsHex is wrapped in an iText DeviceRgb for PDF drawing.
    /// </summary>
    public static Color ToColor(this int value, bool isGlassType) => new DeviceRgb(GetBaseColor(value,
        isGlassType));

    public static string ToColorAsHex(this int value,
        bool isGlassType)
    {
        var color = GetBaseColor(value, isGlassType);

        // Only R, G and B are written, each as two uppercase hex digits, and alpha is dropped:
        // (222, 56, 161) becomes "#DE38A1".
        return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
    }

    public static bool IsATab(this Component value) => value switch
    {
        Component.SalesControlCutToSize or Component.SalesControlMeasure or Component.GlassFittingOrdersAll
            or Component.GlassFittingOrdersDetails or Component.PayrollDetails or Component.PayrollPeriods
            or Component.CutToSizeLegacy or Component.SaleNoteLegacy or Component.SystemsLegacy
            or Component.Measure or Component.IncomeStatementDate or Component.IncomeStatementAll
            or Component.IncomeStatementDetails => true,
        _ => false
    };

    /// <summary>
    ///     Whether a wrapper sets the page title for the component; a tab leaves it to its screen.
    /// </summary>
    public static bool RenderTitle(this Component value) => !value.IsATab();

    /// <summary>
    ///     The tab panel of the Tx templates (TxTabPanel) hosts the dashboard; any other component is a
    ///     screen of its own.
    /// </summary>
    public static ComponentType GetComponentType(this Component value) =>
        value == Component.Dashboard ? ComponentType.TabPanel : ComponentType.Tab;

    public static bool IsFeminine(this Component value) => value switch
    {
        Component.GlassFittingBrands or Component.GlassFittingOrdersAll or Component.GlassFittingOrdersDetails
            or Component.GlassSheets or Component.MissingGlassFittings or Component.PayrollDetails
            or Component.PayrollPeriods or Component.SalesLegacy or Component.SaleNoteLegacy => true,
        _ => false
    };

    /// <summary>
    ///     Returns the plural form of the component.
    /// </summary>
    public static string Plural(this Component value, ILocalizer localizer, bool toLower = false)
    {
        // The resource key is the component name plus a suffix, so a renamed enum member needs a
        // matching renamed resource entry.
        var key = GetName(value, false, false) + "_Plural";

        // Lowercasing uses the current culture.
        return toLower ? localizer.Component[key].Value.ToLower() : localizer.Component[key];
    }

    public static string PluralFromCulture(this Component value, ILocalizer localizer) =>
        value.Plural(localizer, !CultureInfo.CurrentCulture.Equals(new CultureInfo("en-US")));

    public static string PluralToLowerFromCulture(this Component value, ILocalizer localizer)
    {
        return !CultureInfo.CurrentCulture.Equals(new CultureInfo("en-US"))
            ? value.Plural(localizer, true)
            : value.Plural(localizer);
    }

    public static string Singular(this Component value, ILocalizer localizer, bool toLower = false)
    {
        var key = GetName(value, false, false) + "_Singular";

        return toLower ? localizer.Component[key].Value.ToLower() : localizer.Component[key];
    }

    public static string SingularFromCulture(this Component value, ILocalizer localizer) =>
        value.Singular(localizer, !CultureInfo.CurrentCulture.Equals(new CultureInfo("en-US")));

    public static string SingularToLowerFromCulture(this Component value, ILocalizer localizer) =>
        !CultureInfo.CurrentCulture.Equals(new CultureInfo("en-US"))
            ? value.Singular(localizer, true)
            : value.Singular(localizer);

    /// <summary>
    ///     Returns the singular or plural form of the component based on the current culture.
    /// </summary>
    public static string PluralOrSingularFromCulture(this Component value, ILocalizer localizer)
    {
        // Cultures other than en-US use the lowercase plural, and en-US uses the singular with its
        // resource casing.
        return !CultureInfo.CurrentCulture.Equals(new CultureInfo("en-US"))
            ? value.Plural(localizer, true)
            : value.Singular(localizer);
    }

    public static string Article(this Component value, ILocalizer localizer, bool toLower = true)
    {
        // Feminine components read the "-Fem" variant of the key, so both keys must exist in the
        // shared resources.
        var article = localizer.Shared["Article" + (value.IsFeminine() ? "-Fem" : string.Empty)];

        return toLower ? article.ToString().ToLower() : article;
    }

    public static string DefiniteArticle(this Component value, ILocalizer localizer, bool toLower = true)
    {
        var article = localizer.Shared["DefiniteArticle" + (value.IsFeminine() ? "-Fem" : string.Empty)];

        return toLower ? article.ToString().ToLower() : article;
    }

    public static string Preposition(this Component value, ILocalizer localizer, bool toLower = true)
    {
        var preposition = localizer.Shared["Preposition" + (value.IsFeminine() ? "-Fem" : string.Empty)];

        return toLower ? preposition.ToString().ToLower() : preposition;
    }

    /// <summary>
    ///     Checks if the component has an associated filter.
    /// </summary>
    public static bool HasFilter(this Component value, FilterType filterType,
        ComponentDisplayMode displayMode = ComponentDisplayMode.Full)
    {
        return filterType switch
        {
            FilterType.DeliveryStatus => value == Component.GlassFittingOrdersAll,
            FilterType.DeliveryType => value == Component.GlassFittingOrdersAll,
            FilterType.Period => value is Component.SalesLegacy or Component.GlassFittingReport or Component.IncomeStatementAll or Component.CustomerReport,
            FilterType.PriceType => value == Component.GlassFittingReport,
            FilterType.PriorityType => value == Component.ProcessOrders,
            FilterType.Process => value == Component.ProcessOrders,
            FilterType.SaleConcept => value == Component.ProcessOrders,
            FilterType.Status => value is not (Component.MissingGlassFittings or Component.ProcessOrders)
                                 && (int)value is not (59 or 60)
                                 && displayMode == ComponentDisplayMode.Full,
            FilterType.Book => value == Component.GlassFittingOrdersAll,
            _ => false
        };
    }

    private static string BasedTitle(this Component value) => value switch
    {
        Component.CustomerReport or Component.GlassFittingReport or Component.ProcessErrorReport => "ReportTitle",
        Component.GlassFittingOrders => "GlassFittingOrdersTitle",
        Component.Statement => "IncomeStatementTitle",
        Component.Payrolls => "PayrollTitle",
        Component.SalesControlLegacy => "SalesControlTitle",
        _ => "Title"
    };

    /// <summary>
    ///     Returns the title of the page.
    /// </summary>
    public static string PageTitle(this Component value, ILocalizer localizer) =>
        localizer.Grid[value.BasedTitle(), value.PluralOrSingularFromCulture(localizer)];

    /// <summary>
    ///     Returns the title of the modal.
    /// </summary>
    public static string ModalTitle(this Component value, ModalType type, ILocalizer localizer) =>
        localizer.Modal[GetName(type, false, false) + "_Title",
            type == ModalType.Add ? value.DefiniteArticle(localizer) : value.Preposition(localizer),
            localizer.Shared["New" + (value.IsFeminine() ? "-Fem" : string.Empty)].Value.ToLower(),
            value.Singular(localizer, true)];

    /// <summary>
    ///     Returns the filename of the pdf document for the component.
    /// </summary>
    public static string PdfFilename(this Component value, ILocalizer localizer) =>
        localizer.Component[GetName(value, false, false) + "_PdfFilename"];

    /// <summary>
    ///     Returns the title of the report.
    /// </summary>
    public static string PdfTitle(this Component value, ILocalizer localizer) =>
        localizer.Component[GetName(value, false, false) + "_PdfTitle"];

    /// <summary>
    ///     Returns the name of the items per page for the specified component and user role.
    /// </summary>
    /// <param name="value">The component value.</param>
    /// <param name="userRole">The user role value.</param>
    /// <returns>The name of the items per page combined with the enum names.</returns>
    public static string ItemsPerPage(this Component value, UserRole userRole) =>
        GetName(value, false, true) + "_items_per_page_" + GetName(userRole, false, true);

    /// <summary>
    ///     Gets the grid state for a specific component and user role.
    /// </summary>
    /// <param name="value">The component.</param>
    /// <param name="userRole">The user role.</param>
    /// <returns>The grid state for the specified component and user role.</returns>
    public static string GridState(this Component value, UserRole userRole) =>
        GetName(value, false, true) + "_grid_state_" + GetName(userRole, false, true);

    /// <summary>
    ///     Gets the name of the grid filters for the specified component and user role.
    /// </summary>
    /// <param name="value">The component.</param>
    /// <param name="userRole">The user role.</param>
    /// <returns>The name of the grid filters.</returns>
    public static string GridFilters(this Component value, UserRole userRole) =>
        GetName(value, false, true) + "_grid_filters_" + GetName(userRole, false, true);

    /// <summary>
    ///     Returns the name of the culture info based on the provided culture info and localizer as a string formatted.
    /// </summary>
    /// <returns>Returns the name of the culture info as a string formatted.</returns>
    public static string GetName(this CultureInfo cultureInfo, ILocalizer localizer) =>
        localizer.Shared[$"CultureName_{cultureInfo.LCID}"];

    /// <summary>
    ///     Extension method to add business days to the current DateTime.
    /// </summary>
    public static DateTime AddBusinessDays(this DateTime current,
        int days)
    {
        // Sign and magnitude are split so one loop serves both directions: days = -3 gives three
        // steps of -1.
        var sign = Math.Sign(days);
        var unsignedDays = Math.Abs(days);

        for (var i = 0; i < unsignedDays; i++)
        {
            // Only Sunday is skipped, so Saturday counts as a business day. The do/while always
            // moves at least one day, so starting on a Sunday with days = 1 still lands on Monday.
            // Negative days walk backwards the same way, and zero returns the input unchanged,
            // time included.
            do
            {
                current = current.AddDays(sign);
            } while (current.DayOfWeek == DayOfWeek.Sunday);
        }

        return current;
    }

    /// <summary>
    ///     Returns first day of the fifthteenth day period.
    /// </summary>
    public static DateTime FirstDayOfPeriod(this DateTime current)
    {
        // This uses the thread culture, so the start of the period follows the culture's first
        // weekday and is always a weekday boundary, not a fixed day of the month.
        var culture = Thread.CurrentThread.CurrentCulture;
        // DayOfWeek values run from Sunday = 0 to Saturday = 6, so the difference can fall to -6.
        // Adding 7 keeps it in 0..6, the number of days back to the culture's first weekday. With
        // Monday first, a Sunday gives -1 + 7 = 6.
        var diff = current.DayOfWeek - culture.DateTimeFormat.FirstDayOfWeek;

        if (diff < 0)
        {
            diff += 7;
        }

        return current.AddDays(-diff).Date;
    }

    /// <summary>
    ///     Returns last day of the fifthteenth day period.
    /// </summary>
    public static DateTime LastDayOfPeriod(this DateTime current)
    {
        // The result is 14 days after the start, so the period spans 15 calendar days including
        // both ends.
        return current.FirstDayOfPeriod().AddDays(14);
    }

    /// <summary>
    ///     Returns first day of the month based on DateTime
    /// </summary>
    /// <param name="value">Date Value</param>
    public static DateTime FirstDayOfMonth(this DateTime value)
    {
        return new DateTime(value.Year, value.Month, 1);
    }

    /// <summary>
    ///     Returns the last day of month. An option "or current" returns the last day of Current Month
    /// </summary>
    public static DateTime LastDayOfMonth(this DateTime value, bool orCurrent)
    {
        // Recursion ends because the inner call passes orCurrent = false. With orCurrent true, any
        // date that is not the last day of its month is returned unchanged, time of day included.
        // For 2024-02-10 14:30 that is the same value, while 2024-02-29 14:30 yields 2024-02-29
        // 00:00.
        if (orCurrent && value.Date != value.LastDayOfMonth(false).Date)
        {
            return value;
        }

        // Going to the first of the next month and stepping back one day handles 28, 29, 30 and 31
        // day months alike: 2024-02-10 gives 2024-03-01, then 2024-02-29.
        return value.FirstDayOfMonth().AddMonths(1).AddDays(-1);
    }

    /// <summary>
    ///     Returns the first day of the week that the specified date is in.
    /// </summary>
    public static DateTime FirstDayOfWeek(this DateTime value)
    {
        var firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
        // This wraps the same way as the period start: with Monday first, a Sunday gives -1 + 7 =
        // 6 days back.
        var diff = value.DayOfWeek - firstDayOfWeek;

        if (diff < 0)
        {
            diff += 7;
        }

        // The time of day is dropped, so every date in the week maps to the same midnight value.
        return value.Date.AddDays(-diff);
    }

    /// <summary>
    ///     Gets the last day of the week that the specified date is in.
    /// </summary>
    /// <param name="value">A date in the week to get the last day from.</param>
    /// <param name="orCurrent">Whether to use the current date if the last day of the week is in the future.</param>
    public static DateTime LastDayOfWeek(this DateTime value, bool orCurrent)
    {
        // Recursion ends because the inner call passes orCurrent = false. With orCurrent true, any
        // date that is not the last day of its week is returned unchanged, time of day included;
        // only the last day itself goes on to the computed result, which has its time stripped.
        if (orCurrent && value.Date != value.LastDayOfWeek(false).Date)
        {
            return value;
        }

        return value.FirstDayOfWeek().AddDays(6);
    }

    /// <summary>
    ///     Extension method to convert a DateTimeRange object to a short string representation.
    /// </summary>
    /// <returns>A short string representation of the DateTimeRange object.</returns>
    public static string ToShortString(this DateTimeRange value)
    {
        // Both ends must be set, otherwise the result is null rather than a partial string.
        if (!value.StartDate.HasValue || !value.EndDate.HasValue)
        {
            return null;
        }

        // Dates are formatted with the current culture's short date pattern and joined with "_".
        return value.StartDate?.ToShortDateString() + "_" + value.EndDate?.ToShortDateString();
    }

    /// <summary>
    ///     Returns the text of a filter chip: the filter's header and the texts of the chosen options,
    ///     e.g. "Priority: High, Urgent".
    /// </summary>
    public static string ChipSelector(List<KeyValuePair<int, string>> value, ILocalizer localizer, FilterType filterType) =>
        ChipSelector(value, localizer, filterType.GetName());

    /// <summary>
    ///     Returns the text of a filter chip. The filter is named as in FilterType or in snake case
    ///     ("glass_fitting_price_type"); a name with no "Header_" text in the filter resources gives
    ///     the chosen texts alone.
    /// </summary>
    public static string ChipSelector(List<KeyValuePair<int, string>> value, ILocalizer localizer, string filterName) =>
        ChipText(localizer, filterName, string.Join(", ", value.Select(i => i.Value)));

    /// <summary>
    ///     Returns the text of a period filter chip, its dates in the current culture's short date
    ///     pattern.
    /// </summary>
    public static string ChipSelector(DateTimeRange value, ILocalizer localizer, string filterName) =>
        ChipText(localizer, filterName, $"{value.StartDate?.ToShortDateString()} - {value.EndDate?.ToShortDateString()}");

    private static string ChipText(ILocalizer localizer, string filterName, string text)
    {
        var name = string.Concat(filterName.Split('_', StringSplitOptions.RemoveEmptyEntries)
            .Select(i => char.ToUpperInvariant(i[0]) + i[1..]));
        var header = localizer.Filter[$"Header_{name}"];

        return header.ResourceNotFound ? text : $"{header.Value}: {text}";
    }

    /// <summary>
    ///     Returns the dialog ID for the specified value.
    /// </summary>
    /// <returns>The dialog ID for the specified value.</returns>
    public static string GetDialogId(this DialogType value)
    {
        // GetName returns null for a value that is not defined in DialogType, which makes this
        // throw.
        var name = Enum.GetName(typeof(DialogType), value) ?? throw new InvalidOperationException();
        var builder = new StringBuilder();

        for (var index = 0; index < name.Length; index++)
        {
            var character = name[index];

            // Every uppercase letter after the first starts a new underscore-separated segment,
            // and the first letter stays as it is until the final lowercase pass. For example
            // "ConfirmDelete" becomes "confirm_delete_dialog". Consecutive capitals each get their
            // own underscore.
            if (char.IsUpper(character) && index > 0)
            {
                builder.Append('_');
                builder.Append(char.ToLower(character));
            }
            else
            {
                builder.Append(character);
            }
        }

        builder.Append("_dialog");

        return builder.ToString().ToLower();
    }

    private static void EnumValueCheck<TEnum>(this TEnum value) where TEnum : Enum
    {
        if (value is null)
        {
            throw new InvalidOperationException("The supplied value is null.");
        }
    }

    private static void EnumTypeCheck<TEnum>(this TEnum value) where TEnum : Enum
    {
        if (!value.GetType().IsEnum)
        {
            throw new InvalidOperationException("The supplied value is not an enum.");
        }
    }

    private static void EnumDefinedCheck<TEnum>(this string value) where TEnum : Enum
    {
        if (value == null)
        {
            throw new InvalidOperationException("The supplied value is null.");
        }
    }

    private static KeyValuePair<int, string> ToKeyValuePair<TEnum>(this TEnum value) where TEnum : Enum
    {
        // The key is the integer value of the enum and the text is its display name.
        return new KeyValuePair<int, string>(ToInt(value), GetDisplayValue(value, DisplayMode.Name, false));
    }
}
