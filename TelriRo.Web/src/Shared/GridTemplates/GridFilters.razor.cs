/*
 * Renders a grid's filter panel by building the render tree by hand, and keeps the chosen filters
 * in local storage. On initialisation the stored FilterModel is read under a key made from the
 * component and the user role, then passed through OnModelChanged. OnModelChanged turns the model
 * into a filter string, sends it to the parent through FilterStringChanged, and writes the model
 * back to storage when that string differs from the last one. BuildRenderTree wraps an
 * HxFilterForm around the model, and BuildFilterContent adds one input for each filter the
 * component supports, mostly through BuildMultiSelect. Chip changes go up to the parent, and the
 * parent can remove a chip through RemoveChipAsync, which uses the captured form reference.
 */
using System.Linq.Expressions;
using Havit;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Models;
using TelriRo.Web.Support.Storage;
using Extensions = TelriRo.Core.Support.Extensions.Extensions;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Shared.Support;
using Option = System.Collections.Generic.KeyValuePair<int, string>;

namespace TelriRo.Web.Shared.GridTemplates;

public class GridFilters : ComponentBase
{
    [Inject]
    public ILocalStorage LocalStorage { get; set; } = default!;

    [Inject]
    public ILocalizer Localizer { get; set; } = default!;

    [Parameter, EditorRequired]
    public ComponentSettings Settings { get; set; } = default!;

    /// <summary>
    /// Used to build the filter string and to decide whether the Status filter is shown; every
    /// other filter is checked against ComponentDisplayMode.Full whatever this value is.
    /// </summary>
    [Parameter, EditorRequired]
    public ComponentDisplayMode DisplayMode { get; set; } = default!;

    [Parameter]
    public EventCallback<ChipItem[]> ChipsUpdated { get; set; } = default!;

    /// <summary>
    /// The flag is false for the load during initialisation and true for changes that come from the
    /// form.
    /// </summary>
    [Parameter]
    public EventCallback<(string filterString, bool update)> FilterStringChanged { get; set; } = default!;

    /// <summary>
    /// Set by the reference capture in BuildRenderTree, so it holds the form only after the first
    /// render; RemoveChipAsync depends on that.
    /// </summary>
    private HxFilterForm<FilterModel> _filterForm = default!;
    private FilterModel _filterModel = new();
    /// <summary>
    /// Starts empty, so on the first OnModelChanged a stored model whose filter string is not empty
    /// counts as changed and is stored again, while a model that yields an empty string is not
    /// written.
    /// </summary>
    private string _filterString = string.Empty;
    /// <summary>
    /// Read once when the component is created and used as the period picker's MaxDate, so the
    /// limit stays at that day for the component's lifetime.
    /// </summary>
    private DateTime _currentDate = DateTime.Today;

    protected override async Task OnInitializedAsync()
    {
        // A new FilterModel is the fallback when nothing is stored under the key; update is false
        // because this is the initial load, not a user edit.
        await OnModelChanged(LocalStorage.Get(Extensions.GridFilters(Settings.Component, Settings.UserRole), new FilterModel()), false);
    }

    public async Task RemoveChipAsync(ChipItem chipItem)
    {
        await _filterForm.RemoveChipAsync(chipItem);
    }

    private async Task OnModelChanged(FilterModel value, bool update)
    {
        _filterModel = value;

        var currentFilterString = _filterModel.FilterString(Settings.Component, DisplayMode);

        // The filter string is the only test for a change, so two models that yield the same
        // string count as unchanged and are not saved again; the parent, sent the same string,
        // keeps the filter it holds.
        var changed = _filterString != currentFilterString;
        _filterString = currentFilterString;

        // The parent is told on every call, even when the string has not changed, and this happens
        // before the model is saved.
        await FilterStringChanged.InvokeAsync((currentFilterString, update));

        if (changed)
        {
            LocalStorage.Set(Extensions.GridFilters(Settings.Component, Settings.UserRole), value);
        }
    }

    /// <summary>
    /// Disables Sundays in the period calendar and marks them with the text-danger class; every
    /// other day gets a default result.
    /// </summary>
    private CalendarDateCustomizationResult GetCalendarDateCustomization(CalendarDateCustomizationRequest request)
    {
        if (request.Date.DayOfWeek == DayOfWeek.Sunday)
        {
            return new CalendarDateCustomizationResult
            {
                Enabled = false,
                CssClass = "text-danger"
            };
        }

        return new CalendarDateCustomizationResult();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxFilterForm<FilterModel>>(0);
        builder.AddAttribute(1, "Model", _filterModel);
        // Changes the form commits come through here with update set to true, which separates them
        // from the initial load.
        builder.AddAttribute(2, "ModelChanged", EventCallback.Factory.Create<FilterModel>(this, model => OnModelChanged(model, true)));
        builder.AddAttribute(3, "OnChipsUpdated", EventCallback.Factory.Create<ChipItem[]>(this, async chips => await ChipsUpdated.InvokeAsync(chips)));
        // The form passes its own model as context, and the inputs bind to that context.
        // _filterModel is replaced only when ModelChanged fires.
        builder.AddAttribute(4, "ChildContent", (RenderFragment<FilterModel>)(context => content => BuildFilterContent(content, context)));
        // Stores the rendered form instance so that RemoveChipAsync can forward chip removal to
        // it.
        builder.AddComponentReferenceCapture(5, component => _filterForm = (HxFilterForm<FilterModel>)component);
        builder.CloseComponent();
    }

    private void BuildFilterContent(RenderTreeBuilder builder, FilterModel context)
    {
        // Adds validation from the model's data annotations to the form's edit context.
        builder.OpenComponent<DataAnnotationsValidator>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "d-flex flex-column gap-4 mb-2");

        // Each filter block is added only when the component has that filter in Full mode. Each
        // block uses its own outer sequence number (3 to 11) inside a region, so its inner numbers
        // can restart at 0.
        if (Extensions.HasFilter(Settings.Component, FilterType.DeliveryStatus, ComponentDisplayMode.Full))
        {
            BuildMultiSelect(builder, 3, Localizer.Filter["Header_DeliveryStatus"],
                Extensions.ToCollection<GlassFittingDeliveryStatus>(Localizer), false,
                context.DeliveryStatus, value => context.DeliveryStatus = value, () => context.DeliveryStatus,
                chip => chip.AddContent(0, Extensions.ChipSelector(context.DeliveryStatus, Localizer, FilterType.DeliveryStatus)));
        }

        if (Extensions.HasFilter(Settings.Component, FilterType.DeliveryType, ComponentDisplayMode.Full))
        {
            BuildMultiSelect(builder, 4, Localizer.Grid["Header_DeliveryType"],
                Extensions.ToCollection<GlassFittingDeliveryType>(Localizer), false,
                context.DeliveryType, value => context.DeliveryType = value, () => context.DeliveryType,
                chip => chip.AddContent(0, Extensions.ChipSelector(context.DeliveryType, Localizer, FilterType.DeliveryType)));
        }

        if (Extensions.HasFilter(Settings.Component, FilterType.Book, ComponentDisplayMode.Full))
        {
            BuildMultiSelect(builder, 5, Localizer.Filter["Header_Book"],
                Extensions.ToCollection<Book>(Localizer), false,
                context.Book, value => context.Book = value, () => context.Book,
                chip => chip.AddContent(0, Extensions.ChipSelector(context.Book, Localizer, FilterType.Book)));
        }

        if (Extensions.HasFilter(Settings.Component, FilterType.Period, ComponentDisplayMode.Full))
        {
            // The period picker is built inline rather than through BuildMultiSelect because it
            // binds a DateTimeRange instead of a list of options.
            builder.OpenRegion(6);
            builder.OpenElement(0, "div");
            builder.OpenComponent<HxInputDateRange>(1);
            builder.AddAttribute(2, "Label", (string)Localizer.Filter["Header_Period"]);
            builder.AddAttribute(3, "MaxDate", (DateTime?)_currentDate);
            builder.AddAttribute(4, "CalendarDateCustomizationProvider", new CalendarDateCustomizationProviderDelegate(GetCalendarDateCustomization));
            builder.AddAttribute(5, "Value", context.Period);
            builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<DateTimeRange>(this, value => context.Period = value));
            builder.AddAttribute(7, "ValueExpression", (Expression<Func<DateTimeRange>>)(() => context.Period));
            builder.AddAttribute(8, "ChipTemplate", (RenderFragment)(chip => chip.AddContent(0, Extensions.ChipSelector(context.Period, Localizer, ""))));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        if (Extensions.HasFilter(Settings.Component, FilterType.PriceType, ComponentDisplayMode.Full))
        {
            BuildMultiSelect(builder, 7, Localizer.Filter["Header_PriceType"],
                Extensions.ToCollection<GlassFittingPriceType>(Localizer), false,
                context.GlassFittingPriceType, value => context.GlassFittingPriceType = value, () => context.GlassFittingPriceType,
                chip => chip.AddContent(0, Extensions.ChipSelector(context.GlassFittingPriceType, Localizer, "glass_fitting_price_type")));
        }

        if (Extensions.HasFilter(Settings.Component, FilterType.PriorityType, ComponentDisplayMode.Full))
        {
            BuildMultiSelect(builder, 8, Localizer.Filter["Header_PriorityType"],
                Extensions.ToCollection<PriorityType>(Localizer), false,
                context.PriorityType, value => context.PriorityType = value, () => context.PriorityType,
                chip => chip.AddContent(0, Extensions.ChipSelector(context.PriorityType, Localizer, FilterType.PriorityType)));
        }

        if (Extensions.HasFilter(Settings.Component, FilterType.SaleConcept, ComponentDisplayMode.Full))
        {
            // Keeps only options whose numeric value is below 5 or above 10, so 4 and 11 are
            // listed while 5 through 10 are dropped. Passing null for autoSort leaves the
            // multiselect's own AutoSort default in place.
            BuildMultiSelect(builder, 9, Localizer.Filter["Header_SaleConcept"],
                Extensions.ToCollection<SaleConcept>(Localizer).Where(i => Extensions.ToInt(Extensions.To<SaleConcept>(i.Key)) is < 5 or > 10), null,
                context.SaleConcept, value => context.SaleConcept = value, () => context.SaleConcept,
                chip => chip.AddContent(0, Extensions.ChipSelector(context.SaleConcept, Localizer, FilterType.SaleConcept)));
        }

        // The Process filter appears only for the Administration role, and its list leaves out the
        // NotApplicable status.
        if (Settings.UserRole == UserRole.Administration && Extensions.HasFilter(Settings.Component, FilterType.Process, ComponentDisplayMode.Full))
        {
            BuildMultiSelect(builder, 10, Localizer.Filter["Header_Process"],
                Extensions.ToCollection<OrderStatus>(Localizer).Where(i => i.Key != Extensions.ToInt(OrderStatus.NotApplicable)), false,
                context.Process, value => context.Process = value, () => context.Process,
                chip => chip.AddContent(0, Extensions.ChipSelector(context.Process, Localizer, FilterType.Process)));
        }

        // Unlike the other filters, Status is checked against the current DisplayMode.
        if (Extensions.HasFilter(Settings.Component, FilterType.Status, DisplayMode))
        {
            BuildMultiSelect(builder, 11, Localizer.Filter["Header_Status"],
                Extensions.ToCollection<Status>(Localizer), false,
                context.Status, value => context.Status = value, () => context.Status,
                chip => chip.AddContent(0, Extensions.ChipSelector(context.Status, Localizer, "status")));
        }

        builder.CloseElement();

        // The apply button is placed after the filter container; submitting the form is what
        // commits the model through ModelChanged.
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "d-flex justify-content-end");
        builder.OpenComponent<HxSubmit>(14);
        builder.AddAttribute(15, "Settings", Constants.ButtonSettingsMap[ButtonType.Apply]);
        builder.AddAttribute(16, "Text", (string)Localizer.Shared["ButtonApply_Text"]);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Adds one labelled HxMultiSelect inside its own region, using the sequence number the caller
    /// passes. It binds to a List of key/value options on the form's context through the given
    /// setter and expression.
    /// </summary>
    private void BuildMultiSelect(RenderTreeBuilder builder, int sequence, string label, IEnumerable<Option> data, bool? autoSort,
        List<Option> value, Action<List<Option>> valueChanged, Expression<Func<List<Option>>> valueExpression, RenderFragment chipTemplate)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.OpenComponent<HxMultiSelect<Option, Option>>(1);
        builder.AddAttribute(2, "Label", label);
        builder.AddAttribute(3, "Data", data);

        // The AutoSort attribute is set only when a value is given, so a null caller leaves the
        // component default untouched.
        if (autoSort.HasValue)
        {
            builder.AddAttribute(4, "AutoSort", autoSort.Value);
        }

        // The identity selector makes each selected value the whole key/value pair, so the bound
        // list holds both the numeric key and the localized text.
        builder.AddAttribute(5, "ValueSelector", (Func<Option, Option>)(i => i));
        builder.AddAttribute(6, "TextSelector", (Func<Option, string>)(i => i.Value));
        builder.AddAttribute(7, "EmptyText", (string)Localizer.Form["Select_NullItem"]);
        builder.AddAttribute(8, "NullDataText", (string)Localizer.Form["Select_NullData"]);
        builder.AddAttribute(9, "Value", value);
        // The callback runs the caller's setter, which writes the new list straight into the
        // context model's property.
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<List<Option>>(this, valueChanged));
        builder.AddAttribute(11, "ValueExpression", valueExpression);
        builder.AddAttribute(12, "ChipTemplate", chipTemplate);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
