/*
 * Holds app-wide fixed values for the shared UI. These are a map from each button kind to its
 * Havit Bootstrap color, icon, outline flag and CSS class; the grid page sizes 10, 20 and 50, with
 * the first as the default; the supported cultures, with es-MX first as the default; and HTML
 * attributes for buttons that stay on show but do not react. Every member is a static readonly
 * field built once, when the class is first used, and callers all share the same instances.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Shared.Support;

/// <summary>
/// The static initializer sets the fields up in declaration order. An exception thrown there, such
/// as from a duplicate key in the map, surfaces as a TypeInitializationException on first use of
/// any member.
/// </summary>
public static class Constants
{
    #region Button
    /// <summary>
    /// The collection initializer calls Add for each pair, so listing a key twice throws while the
    /// class initializes. A kind left out has no entry, and reading it through the indexer throws
    /// KeyNotFoundException, so each new ButtonType needs a line here. Properties not set keep the
    /// ButtonSettings defaults. SaveOutliner and SaveContained differ only in Outline, which gives
    /// an outlined rather than a filled primary button. Placeholder uses Bootstrap's invisible
    /// class, which hides the button while keeping the space it takes.
    /// </summary>
    public static readonly IDictionary<ButtonType, ButtonSettings> ButtonSettingsMap = new Dictionary<ButtonType, ButtonSettings>()
    {
        // ButtonType.Scan
        {ButtonType.Scan, new ButtonSettings(){Color = ThemeColor.Primary, Icon = BootstrapIcon.UpcScan}},

        // ButtonType.Add
        {ButtonType.Add, new ButtonSettings(){Color = ThemeColor.Secondary}},

        // ButtonType.Delete
        {ButtonType.Delete, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.TrashFill}},

        // ButtonType.Print
        {ButtonType.Print, new ButtonSettings(){Color = ThemeColor.Info, Icon = BootstrapIcon.ArrowDownRightSquare}},

        // ButtonType.User
        {ButtonType.User, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.PersonFill, CssClass = "ms-1 mt-auto"}},

        // ButtonType.SuppSimpleMove
        {ButtonType.SuppSimpleMove, new ButtonSettings(){Color = ThemeColor.Danger, Icon = BootstrapIcon.Trash2}},

        // ButtonType.Patron
        {ButtonType.Patron, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.PersonVcardFill, CssClass = "ms-1 mt-auto"}},

        // ButtonType.Filters
        {ButtonType.Filters, new ButtonSettings(){Color = ThemeColor.None, Icon = BootstrapIcon.Filter}},

        // ButtonType.Info
        {ButtonType.Info, new ButtonSettings(){Color = ThemeColor.None, Icon = BootstrapIcon.QuestionLg}},

        // ButtonType.Placeholder
        {ButtonType.Placeholder, new ButtonSettings(){Color = ThemeColor.Link, Icon = BootstrapIcon.Dot, CssClass = "invisible"}},

        // ButtonType.PlusSlashMinus
        {ButtonType.PlusSlashMinus, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.PlusSlashMinus}},

        // ButtonType.Print2
        {ButtonType.Print2, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.Printer}},

        // ButtonType.Reset
        {ButtonType.Reset, new ButtonSettings(){Color = ThemeColor.Info, Icon = BootstrapIcon.ArrowCounterclockwise}},

        // ButtonType.SaveOutliner
        {ButtonType.SaveOutliner, new ButtonSettings(){Color = ThemeColor.Primary, Outline = true}},

        // ButtonType.SaveContained
        {ButtonType.SaveContained, new ButtonSettings(){Color = ThemeColor.Primary}},

        // ButtonType.Edit
        {ButtonType.Edit, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.Pencil}},
        
        // ButtonType.Update
        {ButtonType.Update, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.Save}},

        // The styles the screens name beyond those above.
        {ButtonType.Accept, new ButtonSettings(){Color = ThemeColor.Primary, Icon = BootstrapIcon.Check}},
        {ButtonType.AddExtra, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.Plus}},
        {ButtonType.Apply, new ButtonSettings(){Color = ThemeColor.Primary}},
        {ButtonType.Barcode, new ButtonSettings(){Color = ThemeColor.Primary, Icon = BootstrapIcon.UpcScan}},
        {ButtonType.Cancel, new ButtonSettings(){Color = ThemeColor.Secondary}},
        {ButtonType.Clear, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.X}},
        {ButtonType.Clone, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.FilePlus}},
        {ButtonType.Close, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.XLg}},
        {ButtonType.Default, new ButtonSettings(){Color = ThemeColor.Secondary, Outline = true}},
        {ButtonType.Expand, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.Layers}},
        {ButtonType.FetchPrice, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.CurrencyDollar}},
        {ButtonType.Help, new ButtonSettings(){Color = ThemeColor.None, Icon = BootstrapIcon.QuestionLg}},
        {ButtonType.Lock, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.Lock}},
        {ButtonType.Option, new ButtonSettings(){Color = ThemeColor.Secondary}},
        {ButtonType.Options, new ButtonSettings(){Color = ThemeColor.None, Icon = BootstrapIcon.Gear}},
        {ButtonType.Restore, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.ArrowCounterclockwise}},
        {ButtonType.SaleExtras, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.PlusSlashMinus}},
        {ButtonType.Save, new ButtonSettings(){Color = ThemeColor.Primary, Icon = BootstrapIcon.Save}},
        {ButtonType.SavePrice, new ButtonSettings(){Color = ThemeColor.Primary, Icon = BootstrapIcon.Save}},
        {ButtonType.Search, new ButtonSettings(){Color = ThemeColor.Primary, Icon = BootstrapIcon.Search}},
        {ButtonType.SearchCustomer, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.PersonCircle}},
        {ButtonType.SearchEmployee, new ButtonSettings(){Color = ThemeColor.Secondary, Icon = BootstrapIcon.Person}},
        {ButtonType.Select, new ButtonSettings(){Color = ThemeColor.Primary}},
        {ButtonType.ShowExtras, new ButtonSettings(){Color = ThemeColor.Info, Icon = BootstrapIcon.Eye}},
    };
    #endregion

    #region Grid
    /// <summary>
    /// The page sizes a grid offers; the first is the default.
    /// </summary>
    public static readonly int[] ItemsPerPage = [10, 20, 50];
    #endregion

    #region Culture
    /// <summary>
    /// The cultures the app has texts for; the first is the default.
    /// </summary>
    public static readonly string[] SupportedCultures = ["es-MX", "en-US"];
    #endregion

    #region Attributes
    /// <summary>
    /// Attributes that leave a button on show but out of reach of clicks and the keyboard.
    /// </summary>
    public static readonly Dictionary<string, object> ReadonlyAttributes = new() { { "tabindex", "-1" }, { "style", "pointer-events: none;" } };
    #endregion
}
