/*
 * Renders a confirmation modal for a grid action on an item, with a localized title and body, and
 * closes with 0 on accept or as cancelled on cancel. Title and Content build resource keys from
 * Type.GetName() and fill them with words from Settings.Component. Content picks its key and
 * arguments by the runtime type of Item, and Extra adds a Forever suffix when an inactive item is
 * deleted. Text taken from the item is HTML-encoded before it is placed into markup.
 */
using System.Net;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Web.Shared.DialogTemplates;

public class GridDialog<TItem> : HxDialogBase<int>
{
    #region Injections

    [Inject]
    public ILocalizer Localizer
    { get; set; } = null!;

    #endregion // Injections

    #region Fields

    /// <summary>
    /// Bootstrap text colour class passed as one of the format arguments of the generic content
    /// string.
    /// </summary>
    private readonly string _style = "text-primary";

    #endregion // Fields

    #region Properties

    private string Extra
    {
        get
        {
            string extra = string.Empty;
            // The Forever suffix picks a separate resource key when deleting an item that is
            // already inactive.
            if (Type == GridDialogType.Delete && Item.IsActive() == false)
            {
                extra = "Forever";
            }
            return extra;
        }
    }

    #endregion // Properties

    #region Parameters

    [Parameter]
    [EditorRequired]
    public TItem Item
    { get; set; } = default!;

    [Parameter]
    [EditorRequired]
    public GridDialogType Type
    { get; set; }

    [Parameter]
    [EditorRequired]
    public ComponentSettings Settings
    { get; set; } = null!;

    #endregion // Parameters

    #region Derived properties

    /// <summary>
    /// Uses the key "{type name}_Title" with the component's article and singular as arguments; a
    /// null Settings gives empty strings for both.
    /// </summary>
    private string Title
        => Localizer.Dialog[$"{Type.GetName()}_Title", Settings?.Component.Article(Localizer) ?? string.Empty, Settings?.Component.Singular(Localizer) ?? string.Empty];

    /// <summary>
    /// The cast to MarkupString renders the localized text as HTML, which is why item text is
    /// encoded first. The four order types share the key "{type name}_Content-Order" plus the
    /// suffix from OnlyMark, with the encoded concept wrapped in strong. An int or null Item uses
    /// the bare "{type name}_Content" key, and any other item uses the key with Extra and five
    /// arguments.
    /// </summary>
    private MarkupString Content
        => (MarkupString)(Item switch
        {
            OrderCutToSize order
                => (string)Localizer.Dialog[$"{Type.GetName()}_Content-Order{order.OnlyMark(Settings)}", WebUtility.HtmlEncode(order.Concept(Localizer)).WrapIn("strong")],
            OrderGlassFitting order
                => (string)Localizer.Dialog[$"{Type.GetName()}_Content-Order{order.OnlyMark(Settings)}", WebUtility.HtmlEncode(order.Concept(Localizer)).WrapIn("strong")],
            OrderGlassSheet order
                => (string)Localizer.Dialog[$"{Type.GetName()}_Content-Order{order.OnlyMark(Settings)}", WebUtility.HtmlEncode(order.Concept(Localizer)).WrapIn("strong")],
            OrderMeasure order
                => (string)Localizer.Dialog[$"{Type.GetName()}_Content-Order{order.OnlyMark(Settings)}", WebUtility.HtmlEncode(order.Concept(Localizer)).WrapIn("strong")],
            int id
                => (string)Localizer.Dialog[$"{Type.GetName()}_Content"],
            null
                => (string)Localizer.Dialog[$"{Type.GetName()}_Content"],
            _
                => Localizer.Dialog[$"{Type.GetName()}{Extra}_Content", Settings?.Component.Preposition(Localizer) ?? string.Empty, Settings?.Component.SingularFromCulture(Localizer) ?? string.Empty, _style, Type.ToGridOption().PropertyName(Item, Localizer), EncodeText(Type.ToGridOption().PropertyValue(Item, Localizer))].ToString()
        });

    /// <summary>
    /// Only strings are encoded; any other value, such as a number, is passed through unchanged.
    /// </summary>
    private static object EncodeText(object value)
        => value is string text ? WebUtility.HtmlEncode(text) : value;

    #endregion // Derived Properties

    #region Methods

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<HxModal>(0);
        __builder.AddAttribute(1, "Title", Title);
        __builder.AddAttribute(2, "ShowCloseButton", (bool?)false);
        __builder.AddAttribute(3, "BodyTemplate", (RenderFragment)((__builder2) => {
            __builder2.AddContent(4, Content);
        }));
        __builder.AddAttribute(5, "FooterTemplate", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<HxButton>(6);
            __builder2.AddAttribute(7, "Settings", TelriRo.Shared.Support.Constants.ButtonSettingsMap[ButtonType.Cancel]);
            __builder2.AddAttribute(8, "Text", (string)Localizer.Shared["ButtonCancel_Text"]);
            // Cancel closes the dialog as cancelled, so the caller receives no value.
            __builder2.AddAttribute(9, "OnClick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => {
                await base.HideAsCancelledAsync();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(10, "\n        ");
            __builder2.OpenComponent<HxButton>(11);
            __builder2.AddAttribute(12, "Settings", TelriRo.Shared.Support.Constants.ButtonSettingsMap[ButtonType.Accept]);
            __builder2.AddAttribute(13, "Text", (string)Localizer.Shared["ButtonAccept_Text"]);
            // Accept closes with 0, the only value this dialog returns.
            __builder2.AddAttribute(14, "OnClick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => {
                await base.HideAsync(0);
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.AddComponentReferenceCapture(15, (__value) => {
            modal = (HxModal)__value;
        }
        );
        __builder.CloseComponent();
    }

    #endregion // Methods
}
