/*
 * Renders the header above a data grid and relays the user's choices to the parent through event
 * callbacks. The parent passes in the settings, the sale concept and the current values; the
 * header shows a search box, action buttons, price-type and subtype selects, a filter chip row and
 * an options side panel, each shown only when its Settings.Action flag is set. Search and filter
 * text are kept here and always sent to the parent together as one Query pair. The panel, its
 * first accordion item, the filters component and the barcode dialog are reached through
 * references that are captured while rendering, so they exist only after the first render.
 */
#nullable disable
#pragma warning disable 1591

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Extensions;
using System.Collections.Generic;
using System.Linq;
using TelriRo.Web.Shared.DialogTemplates;
using Microsoft.Extensions.Localization;
using TelriRo.Shared.Support;
using static TelriRo.Shared.Support.Constants;

namespace TelriRo.Web.Shared.GridTemplates
{
    public class GridHeader : ComponentBase
    {
        /// <summary>
        /// Captured by the reference capture on the options panel; ShowAsync and HideAsync on it
        /// are valid only after the first render.
        /// </summary>
        private HxOffcanvas? _optionsPanel;
        /// <summary>
        /// Captured from the first accordion item, the filter options item, and expanded once after
        /// the first render.
        /// </summary>
        private HxAccordionItem? _accordionItem;
        /// <summary>
        /// Assigned only when Settings.Action.Options.Filter is set, because GridFilters is
        /// rendered only then.
        /// </summary>
        private GridFilters _gridFilters;
        /// <summary>
        /// Stays null until GridFilters raises ChipsUpdated; the chip row treats null and empty the
        /// same.
        /// </summary>
        private ChipItem[] _chips;
        /// <summary>
        /// Recomputed from SaleConcept on every parameter set, and decides whether the
        /// laminated/duovent button is drawn.
        /// </summary>
        private bool _duovent;
        /// <summary>
        /// The dialog is rendered on every pass, so this is set after the first render whether or
        /// not the barcode button is shown.
        /// </summary>
        private BarcodeDialog? _barcodeDialog;
        [Inject] public ILocalizer Localizer { get; set; } = null!;
        [Parameter][EditorRequired] public ComponentSettings Settings { get; set; } = null!;
        /// <summary>
        /// Defaults to the first entry of Constants.ItemsPerPage; a value of 0 hides the page-size
        /// select in the display options.
        /// </summary>
        [Parameter] public int ItemsPerPage { get; set; } = Constants.ItemsPerPage[0];
        [Parameter] public ComponentDisplayMode DisplayMode { get; set; }
        /// <summary>
        /// Drives the Enabled state of every interactive control here, and the Add, Barcode and
        /// Options click handlers test it again before acting.
        /// </summary>
        [Parameter][EditorRequired] public bool ShouldCall { get; set; }
        [Parameter] public SaleConcept SaleConcept { get; set; }
        [Parameter] public int PriceType { get; set; }
        [Parameter] public int? SystemSubType { get; set; }
        /// <summary>
        /// The tuple is (search term, filter term), and the two are always sent together.
        /// </summary>
        [Parameter] public EventCallback<(string, string)> Query { get; set; }
        [Parameter] public EventCallback<int> ItemsPerPageChanged { get; set; }
        [Parameter] public EventCallback AddClicked { get; set; }
        [Parameter] public EventCallback PrintClicked { get; set; }
        [Parameter] public EventCallback<int> PriceTypeChanged { get; set; }
        [Parameter] public EventCallback DuoventButtonClicked { get; set; }
        [Parameter] public EventCallback<int> SystemSubTypeChanged { get; set; }
        /// <summary>
        /// The handler passes (char, char, int), and each char widens to int, so the parent gets
        /// character codes; for example 'Z' arrives as 90.
        /// </summary>
        [Parameter] public EventCallback<(int, int, int)> OrderScanned { get; set; }

        /// <summary>
        /// Both terms start empty, so the first Query sent carries an empty string for whichever
        /// term has not been set yet.
        /// </summary>
        private string _searchTerm = string.Empty;
        private string _filterTerm = string.Empty;

        /// <summary>
        /// The item reference is captured while the offcanvas body renders; that body uses
        /// RenderMode Always, so it is rendered before the panel is first opened and the reference
        /// is there by the time firstRender is handled.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await _accordionItem!.ExpandAsync();
            }
        }

        protected override void OnParametersSet()
        {
            // True for the three laminate concepts and the two duovent concepts, false for all
            // others.
            _duovent = SaleConcept switch
            {
                SaleConcept.LaminateTempered or
                SaleConcept.LaminateNotTempered or
                SaleConcept.LaminateArmored or
                SaleConcept.DuoventTempered or
                SaleConcept.DuoventNotTempered
                    => true,
                _ => false,
            };
        }

        /// <summary>
        /// Items for the price-type select. The five listed concepts get the full PriceType enum,
        /// and every other concept gets PriceTypeNoProcess; both are localized key/label pairs.
        /// </summary>
        private IEnumerable<KeyValuePair<int, string>> Data
        {
            get
            {
                return SaleConcept switch
                {
                    SaleConcept.TemplateNotTempered or
                    SaleConcept.CutToSize or
                    SaleConcept.LaminateNotTempered or
                    SaleConcept.LaminateArmored or
                    SaleConcept.DuoventNotTempered
                        => Localizer.ToCollection<PriceType>(),

                    _ => Localizer.ToCollection<PriceTypeNoProcess>()
                };
            }
        }

        /// <summary>
        /// Items for the subtype select. For Component.Groups the list drops FreeSide and every key
        /// from InProcess1 through InProcess5, inclusive; any other component gets the whole
        /// SystemSubType list.
        /// </summary>
        private IEnumerable<KeyValuePair<int, string>> Data1
        {
            get
            {
                return Settings.Component switch
                {
                    Component.Groups => Localizer.ToCollection<SystemSubType>().Where(i => i.Key != (int)TelriRo.Core.Support.Enums.SystemSubType.FreeSide && (i.Key < (int)TelriRo.Core.Support.Enums.SystemSubType.InProcess1 || i.Key > (int)TelriRo.Core.Support.Enums.SystemSubType.InProcess5)).ToList(),
                    _ => Localizer.ToCollection<SystemSubType>(),
                };
            }
        }

        /// <summary>
        /// The resource key gains "Glass" only for GlassGroups, giving "ButtonAddGlass_Text"
        /// against "ButtonAdd_Text". The component's localized singular name is passed as the
        /// format argument.
        /// </summary>
        private string ButtonAddText =>
            Localizer.Shared["ButtonAdd" + (Settings.Component == Component.GlassGroups ? "Glass" : string.Empty) + "_Text", Settings.Component.Singular(Localizer, true)];
        /// <summary>
        /// For GlassGroups the tooltip is built from the lower-cased localized sale concept.
        /// Otherwise it takes the definite article, the lower-cased "New" or "New-Fem" word chosen
        /// by the component's gender, and the singular name.
        /// </summary>
        private string ButtonAddTooltip =>
            Settings.Component == Component.GlassGroups ?
            Localizer.Shared["ButtonAddGlass_Tooltip", SaleConcept.ToString(Localizer, true).ToLower()] :
            Localizer.Shared["ButtonAdd_Tooltip", Settings.Component.DefiniteArticle(Localizer, true), Localizer.Shared["New" + (Settings.Component.IsFeminine() ? "-Fem" : string.Empty)].Value.ToLower(), Settings.Component.Singular(Localizer, true)];

        /// <summary>
        /// Waits until the dialog closes and raises OrderScanned only when the result is
        /// Successful. A cancelled dialog raises nothing.
        /// </summary>
        private async Task OpenBarcodeDialog()
        {
            // The result value is a nullable (char, char, int) triple; a successful result can
            // still carry null.
            DialogResult<(char, char, int)?> dialog = await _barcodeDialog!.ShowAsync();
            if (dialog.Successful)
            {
                (char orderTypeKey, char orderShopKey, int orderNo) = dialog.Value ?? new('Z', 'Z', -1);
                await OrderScanned.InvokeAsync((orderTypeKey, orderShopKey, orderNo));
            }
        }

        /// <summary>
        /// Stores the new search text, then sends it with the current filter text, so a search
        /// change keeps any active filter.
        /// </summary>
        private async Task OnSearchQueryChanged(string value)
        {
            _searchTerm = value;
            await Query.InvokeAsync((_searchTerm, _filterTerm));
        }

        /// <summary>
        /// Item1 is the filter text and Item2 says whether to query now. Only a changed filter is
        /// stored, and it is sent only when Item2 is true. For example, ("x", false) with the
        /// current filter "" stores "x" without querying, and the next search change carries it.
        /// </summary>
        private async Task OnFilterStringChanged((string, bool) value)
        {
            if (_filterTerm != value.Item1)
            {
                _filterTerm = value.Item1;
                if (value.Item2)
                {
                    await Query.InvokeAsync((_searchTerm, _filterTerm));
                }
            }

            // Runs even when the filter is unchanged, so each filter report closes the options
            // panel.
            await _optionsPanel!.HideAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals that are unique within this method, so the
            // renderer's diff can match frames between renders; keep them unique and unchanged
            // when editing.
            builder.OpenElement(0, "div");
            // Orders gets no bottom margin; every other component gets mb-4.
            builder.AddAttribute(1, "class", "row " + (Settings.Component != Component.Orders ? "mb-4" : string.Empty));
            // The search box reports each query through OnSearchQueryChanged, which also resends
            // the current filter.
            if (Settings.Action.Search)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "col-12 col-sm-7 col-md-6 mb-3 mb-sm-0 d-flex");
                builder.OpenComponent<GridSearchBox>(4);
                builder.AddAttribute(5, "SearchQueryChanged", EventCallback.Factory.Create<string>(this, OnSearchQueryChanged));
                builder.AddAttribute(6, "ShouldCall", ShouldCall);
                builder.CloseComponent();
                builder.CloseElement();
            }

            if (Settings.Action.Visible)
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "col-auto ms-auto d-flex gap-2");

                if (Settings.Action.PriceType)
                {
                    builder.OpenElement(9, "h6");
                    builder.AddAttribute(10, "class", "col-form-label");
                    builder.AddContent(11, Localizer.Header["Label_PriceType"].Value);
                    builder.CloseElement();
                    // The select value is an int key, and ValueSelector and TextSelector read the
                    // key and the localized label of each pair.
                    builder.OpenComponent<HxSelect<int, KeyValuePair<int, string>>>(12);
                    builder.AddAttribute(13, "Data", Data);
                    builder.AddAttribute(14, "Value", PriceType);
                    builder.AddAttribute(15, "ValueExpression", (Expression<Func<int>>)(() => PriceType));
                    builder.AddAttribute(16, "ValueSelector", new Func<KeyValuePair<int, string>, int>(item => item.Key));
                    // Stores the new value in the local parameter before raising PriceTypeChanged,
                    // so this component shows the choice before the parent renders again.
                    builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<int>(this, async (int value) =>
                    {
                        PriceType = value;
                        await PriceTypeChanged.InvokeAsync(PriceType);
                    }));
                    builder.AddAttribute(18, "TextSelector", new Func<KeyValuePair<int, string>, string>(item => item.Value));
                    builder.AddAttribute(19, "Nullable", false);
                    // AutoSort is off, so the options keep the order the localizer returns.
                    builder.AddAttribute(20, "AutoSort", false);
                    builder.AddAttribute(21, "Enabled", ShouldCall);
                    builder.CloseComponent();
                }

                if (_duovent)
                {
                    builder.OpenComponent<HxButton>(22);
                    builder.AddAttribute(23, "Color", ThemeColor.Secondary);
                    builder.AddAttribute(24, "Outline", true);
                    // DuoventTempered gets the duovent label
                    // and every other double-glazing concept gets the laminated label. The
                    // resolved text is then looked up again as a key in Localizer.Header.
                    builder.AddAttribute(25, "Text", Localizer.Header[SaleConcept != SaleConcept.DuoventTempered ? Localizer.Header["ButtonLaminated_Text"].Value : Localizer.Header["ButtonDuovent_Text"].Value].Value);
                    // Any click raises DuoventButtonClicked; this handler does not test ShouldCall
                    // itself and relies on the button's Enabled state.
                    builder.AddAttribute(26, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await DuoventButtonClicked.InvokeAsync()));
                    builder.AddAttribute(27, "Enabled", ShouldCall);
                    builder.CloseComponent();
                }

                if (Settings.Action.Print)
                {
                    builder.OpenComponent<HxButton>(28);
                    // Appearance comes from the shared ButtonSettingsMap entry for the button
                    // type; the parent handles the click directly through PrintClicked.
                    builder.AddAttribute(29, "Settings", ButtonSettingsMap[ButtonType.Print]);
                    builder.AddAttribute(30, "Enabled", ShouldCall);
                    builder.AddAttribute(31, "Tooltip", Localizer.Shared["ButtonPrint_Tooltip"].Value);
                    builder.AddAttribute(32, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, PrintClicked));
                    builder.CloseComponent();
                }

                if (Settings.Action.Add)
                {
                    builder.OpenComponent<HxButton>(33);
                    builder.AddAttribute(34, "Settings", ButtonSettingsMap[ButtonType.Add]);
                    builder.AddAttribute(35, "Text", ButtonAddText);
                    builder.AddAttribute(36, "Tooltip", ButtonAddTooltip);
                    builder.AddAttribute(37, "Enabled", ShouldCall);
                    // The ShouldCall check repeats the Enabled gate, so a click that arrives while
                    // the button is disabled is ignored.
                    builder.AddAttribute(38, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await AddClicked.InvokeAsync();
                        }
                    }));
                    builder.CloseComponent();
                }

                if (Settings.Action.Barcode)
                {
                    builder.OpenComponent<HxButton>(39);
                    builder.AddAttribute(40, "Settings", ButtonSettingsMap[ButtonType.Barcode]);
                    builder.AddAttribute(41, "Tooltip", Localizer.Header["ButtonBarcode_Tooltip"].Value);
                    builder.AddAttribute(42, "Enabled", ShouldCall);
                    // Opens the barcode dialog only while ShouldCall is true; the scanned order
                    // then reaches the parent through OrderScanned.
                    builder.AddAttribute(43, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await OpenBarcodeDialog();
                        }
                    }));
                    builder.CloseComponent();
                }

                if (Settings.Action.SystemSubType)
                {
                    builder.OpenElement(44, "h6");
                    builder.AddAttribute(45, "class", "col-form-label");
                    builder.AddContent(46, Localizer.Header["Label_SystemSubtype"].Value);
                    builder.CloseElement();
                    builder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(47);
                    builder.AddAttribute(48, "Data", Data1);
                    builder.AddAttribute(49, "Value", SystemSubType);
                    builder.AddAttribute(50, "ValueExpression", (Expression<Func<int?>>)(() => SystemSubType));
                    builder.AddAttribute(51, "ValueSelector", new Func<KeyValuePair<int, string>, int?>(item => item.Key));
                    // When the user picks the null item, the local value becomes null but
                    // GetValueOrDefault sends 0 to the parent.
                    builder.AddAttribute(52, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? value) =>
                    {
                        SystemSubType = value;
                        await SystemSubTypeChanged.InvokeAsync(SystemSubType.GetValueOrDefault());
                    }));
                    builder.AddAttribute(53, "TextSelector", new Func<KeyValuePair<int, string>, string>(item => item.Value));
                    // Nullable allows an empty choice, shown as Select_NullItem; NullDataText is
                    // shown when Data1 has no items.
                    builder.AddAttribute(54, "Nullable", true);
                    builder.AddAttribute(55, "NullText", Localizer.Form["Select_NullItem"].Value);
                    builder.AddAttribute(56, "NullDataText", Localizer.Form["Select_NullData"].Value);
                    builder.AddAttribute(57, "AutoSort", false);
                    builder.AddAttribute(58, "Enabled", ShouldCall);
                    builder.CloseComponent();
                }

                if (Settings.Action.Options.Visible)
                {
                    builder.OpenComponent<HxButton>(59);
                    builder.AddAttribute(60, "Settings", ButtonSettingsMap[ButtonType.Options]);
                    builder.AddAttribute(61, "Enabled", ShouldCall);
                    builder.AddAttribute(62, "Tooltip", Localizer.Header["ButtonOptions_Tooltip"].Value);
                    // Shows the offcanvas options panel that is rendered further down; the
                    // reference is set after the first render.
                    builder.AddAttribute(63, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await _optionsPanel!.ShowAsync();
                        }
                    }));
                    builder.CloseComponent();
                }

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "row d-flex mt-2 mt-md-5 mb-2");
            // The info text key is the component name followed by "_Info", looked up in the
            // component resources.
            if (Settings.Action.Info)
            {
                builder.OpenElement(66, "div");
                builder.AddAttribute(67, "class", "col-12 col-md-auto mt-4 mt-md-0 order-last order-md-first d-flex justify-content-end align-items-center");
                builder.OpenElement(68, "label");
                builder.AddAttribute(69, "class", "text-primary my-auto");
                builder.AddContent(70, Localizer.Component[Settings.Component.GetName(false, false) + "_Info"].Value);
                builder.CloseElement();
                builder.CloseElement();
            }

            if (Settings.Action.Options.Visible)
            {
                builder.OpenElement(71, "div");
                builder.AddAttribute(72, "class", "d-flex col justify-content-end");
                builder.OpenElement(73, "label");
                builder.AddAttribute(74, "class", "col-form-label");
                builder.AddContent(75, Localizer.Header["Chips_Title"].Value);
                // When there are no chips, the "empty" label is shown next to the title; otherwise
                // a blank spacer is shown before the chip list.
                if (_chips == null || !_chips.Any())
                {
                    builder.OpenElement(76, "span");
                    builder.AddAttribute(77, "class", "text-primary ms-1");
                    builder.AddContent(78, Localizer.Header["Chips_Empty"].Value);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(79, "<span class=\"me-2\"></span>");
                }
                builder.CloseElement();
                builder.OpenComponent<HxChipList>(80);
                builder.AddAttribute(81, "Chips", _chips);
                // Removal is delegated to the captured GridFilters instance. The chips shown here
                // change only when ChipsUpdated delivers a new array.
                builder.AddAttribute(82, "OnChipRemoveClick", EventCallback.Factory.Create<ChipItem>(this, async (ChipItem chip) => await _gridFilters.RemoveChipAsync(chip)));
                builder.AddAttribute(83, "CssClass", "my-auto");
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();

            // The options panel holds two accordion items, filter options and display options.
            // Each shows a notice instead of its content when its option flag is off.
            builder.OpenComponent<HxOffcanvas>(84);
            builder.AddAttribute(85, "Title", Localizer.Header["PanelOptions_Title"].Value);
            builder.AddAttribute(86, "Size", OffcanvasSize.Small);
            // With RenderMode Always, the panel body, including GridFilters and the accordion
            // items, is rendered while the panel is hidden, so their references and chip updates
            // are available before it is first opened.
            builder.AddAttribute(87, "RenderMode", OffcanvasRenderMode.Always);
            builder.AddAttribute(88, "BodyTemplate", (RenderFragment)(panelBuilder =>
            {
                panelBuilder.OpenComponent<HxAccordion>(89);
                panelBuilder.AddAttribute(90, "ChildContent", (RenderFragment)(accordionBuilder =>
                {
                    accordionBuilder.OpenComponent<HxAccordionItem>(91);
                    accordionBuilder.AddAttribute(92, "HeaderTemplate", (RenderFragment)(headerBuilder =>
                        headerBuilder.AddContent(93, Localizer.Header["Header_FilterOptions"].Value)));
                    accordionBuilder.AddAttribute(94, "BodyTemplate", (RenderFragment)(bodyBuilder =>
                    {
                        if (Settings.Action.Options.Filter)
                        {
                            bodyBuilder.OpenComponent<GridFilters>(95);
                            bodyBuilder.AddAttribute(96, "Settings", Settings);
                            bodyBuilder.AddAttribute(97, "DisplayMode", DisplayMode);
                            // GridFilters reports (filter text, query now) pairs, which
                            // OnFilterStringChanged handles as described there.
                            bodyBuilder.AddAttribute(98, "FilterStringChanged", EventCallback.Factory.Create<(string, bool)>(this, OnFilterStringChanged));
                            // Replaces the chip array wholesale with whatever GridFilters sends.
                            bodyBuilder.AddAttribute(99, "ChipsUpdated", EventCallback.Factory.Create<ChipItem[]>(this, (ChipItem[] chips) => { _chips = chips; }));
                            bodyBuilder.AddComponentReferenceCapture(100, component => _gridFilters = (GridFilters)component);
                            bodyBuilder.CloseComponent();
                        }
                        else
                        {
                            bodyBuilder.OpenElement(101, "div");
                            bodyBuilder.AddAttribute(102, "class", "row");
                            bodyBuilder.OpenElement(103, "h6");
                            bodyBuilder.AddAttribute(104, "class", "d-flex justify-content-center");
                            bodyBuilder.AddContent(105, Localizer.Header["FilterOptions_Disabled"].Value);
                            bodyBuilder.CloseElement();
                            bodyBuilder.CloseElement();
                        }
                    }));
                    accordionBuilder.AddComponentReferenceCapture(106, component => _accordionItem = (HxAccordionItem)component);
                    accordionBuilder.CloseComponent();

                    accordionBuilder.OpenComponent<HxAccordionItem>(107);
                    accordionBuilder.AddAttribute(108, "HeaderTemplate", (RenderFragment)(headerBuilder =>
                        headerBuilder.AddContent(109, Localizer.Header["Header_DisplayOptions"].Value)));
                    accordionBuilder.AddAttribute(110, "BodyTemplate", (RenderFragment)(bodyBuilder =>
                    {
                        if (Settings.Action.Options.Display)
                        {
                            bodyBuilder.OpenElement(111, "div");
                            bodyBuilder.AddAttribute(112, "class", "row g-2 align-items-center");
                            bodyBuilder.OpenElement(113, "div");
                            bodyBuilder.AddAttribute(114, "class", "col-auto");
                            bodyBuilder.OpenElement(115, "label");
                            bodyBuilder.AddAttribute(116, "class", "col-form-label");
                            bodyBuilder.AddContent(117, Localizer.Header["DisplayOptions_IPPStart"].Value);
                            bodyBuilder.CloseElement();
                            bodyBuilder.CloseElement();
                            bodyBuilder.OpenElement(118, "div");
                            bodyBuilder.AddAttribute(119, "class", "col-auto");
                            // When ItemsPerPage is 0 the select is left out, but the surrounding
                            // labels are still rendered.
                            if (ItemsPerPage != 0)
                            {
                                bodyBuilder.OpenComponent<HxSelect<int, int>>(120);
                                bodyBuilder.AddAttribute(121, "Data", Constants.ItemsPerPage);
                                bodyBuilder.AddAttribute(122, "Value", ItemsPerPage);
                                bodyBuilder.AddAttribute(123, "ValueExpression", (Expression<Func<int>>)(() => ItemsPerPage));
                                // Unlike the price-type select, this does not update the local
                                // ItemsPerPage; the selected value changes here only when the
                                // parent sends back a new parameter.
                                bodyBuilder.AddAttribute(124, "ValueChanged", EventCallback.Factory.Create<int>(this, async (int value) => await ItemsPerPageChanged.InvokeAsync(value)));
                                bodyBuilder.AddAttribute(125, "TextSelector", new Func<int, string>(value => value.ToString()));
                                bodyBuilder.AddAttribute(126, "Nullable", false);
                                bodyBuilder.CloseComponent();
                            }
                            bodyBuilder.CloseElement();
                            bodyBuilder.OpenElement(127, "div");
                            bodyBuilder.AddAttribute(128, "class", "col-auto");
                            bodyBuilder.OpenElement(129, "span");
                            bodyBuilder.AddAttribute(130, "class", "col-form-label");
                            bodyBuilder.AddContent(131, Localizer.Header["DisplayOptions_IPPEnd"].Value);
                            bodyBuilder.CloseElement();
                            bodyBuilder.CloseElement();
                            bodyBuilder.CloseElement();
                        }
                        else
                        {
                            bodyBuilder.OpenElement(132, "div");
                            bodyBuilder.AddAttribute(133, "class", "row");
                            bodyBuilder.OpenElement(134, "h6");
                            bodyBuilder.AddAttribute(135, "class", "d-flex justify-content-center");
                            bodyBuilder.AddContent(136, Localizer.Header["DisplayOptions_Disabled"].Value);
                            bodyBuilder.CloseElement();
                            bodyBuilder.CloseElement();
                        }
                    }));
                    accordionBuilder.CloseComponent();
                }));
                panelBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(137, component => _optionsPanel = (HxOffcanvas)component);
            builder.CloseComponent();

            // Rendered on every pass, with no content of its own here, so OpenBarcodeDialog can
            // call ShowAsync on the captured reference.
            builder.OpenComponent<BarcodeDialog>(138);
            builder.AddComponentReferenceCapture(139, component => _barcodeDialog = (BarcodeDialog)component);
            builder.CloseComponent();
        }
    }
}
