/*
 * Builds the navigation side panel for signed-in users by writing its render tree by hand. An
 * outer AuthorizeView shows the panel only to authorized users, and nested AuthorizeView blocks
 * hide groups and links by role. The header shows a localized brand name with a fixed logo, the
 * items template lists the role-gated groups, and the footer shows the current branch office with
 * a localized tooltip. OnInitialized reads the branch office id once, and both the footer label
 * and DataSourceTooltip turn that cached id back into text on each render. The rendered Sidebar is
 * captured into _sidebar, and OpenSidebar, CloseSidebar and every link's Clicked callback go
 * through it, so they work only once the authorized branch has rendered.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Rendering;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components.Authorization;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Functions;
using TelriRo.Web.Support.Functions;
using Extensions = TelriRo.Core.Support.Extensions.Extensions;
using Functions = TelriRo.Web.Support.Functions.Functions;
using TelriRo.Web.Shared.SidebarTemplates.Base;
using TelriRo.Web.Services.Utility;
using TelriRo.Core.Localization.DependencyInjection;

namespace TelriRo.Web.Shared.SidebarTemplates;

/// <summary>
/// Exposes OpenSidebar and CloseSidebar so a parent holding a reference to this component can drive
/// the panel. Both only await the same method on the captured Sidebar, so any exception from it
/// reaches the caller unchanged.
/// </summary>
public class SidebarContainer : ComponentBase
{
    /// <summary>
    /// Used twice for the branch office. OnInitialized uses it once to fix the numeric id, and each
    /// footer render uses it again to get that id's text for the label and for the tooltip
    /// argument.
    /// </summary>
    [Inject] public IUtilityService UtilityService { get; set; } = null!;
    /// <summary>
    /// Sidebar is the resource group for every text in this panel. Each entry reads its label by a
    /// fixed key, so renaming a key here also needs the matching resource entry.
    /// </summary>
    [Inject] public ILocalizer Localizer { get; set; } = null!;

    // ReSharper disable once InconsistentNaming
    private Sidebar _sidebar = null!;
    /// <summary>
    /// Set only in OnInitialized and never changed afterward. A branch office change made while
    /// this component lives is not shown in the footer until the component is created again.
    /// </summary>
    private int _databaseId;

    /// <summary>
    /// Runs once before the first render, so the footer already has an id when BuildRenderTree
    /// first runs. The value returned by GetBranchOffice(true) is turned into the stored int by the
    /// aliased Extensions.ToInt.
    /// </summary>
    protected override void OnInitialized() => _databaseId = Extensions.ToInt(UtilityService.GetBranchOffice(true));

    /// <summary>
    /// Builds the tooltip argument from the branch office text for the cached id. For example, if
    /// GetBranchOffice returns "North", the text is lowered and prefixed to give "tg_north". That
    /// argument is then passed with the DataSource_Tooltip key to the Sidebar localizer. It is
    /// called from the footer on every render, so it follows whatever the service returns for the
    /// id at that moment.
    /// </summary>
    private string DataSourceTooltip() => Localizer.Sidebar["DataSource_Tooltip", $"tg_{UtilityService.GetBranchOffice(_databaseId).ToLower()}"];

    /// <summary>
    /// Close the side panel component
    /// </summary>
    public async Task CloseSidebar() => await _sidebar.CloseSidebar();

    /// <summary>
    /// Open the side panel component
    /// </summary>
    public async Task OpenSidebar() => await _sidebar.OpenSidebar();

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        #region <AuthorizeView>

        // Top-level gate. Only the Authorized fragment is set, so nothing at all is rendered for a
        // user who is not authorized, or while authorization is still being resolved. That
        // includes the Sidebar itself, so _sidebar stays unassigned in those cases.
        __builder.OpenComponent<AuthorizeView>(0);
        // The AuthenticationState context is not read here. The fragment only marks what an
        // authorized user sees.
        __builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)((context) => (__builder2) => {
            // The integer in each Open and Add call is a sequence number the renderer uses to
            // match frames between renders. Each must stay a fixed literal tied to its code
            // position, unique in this method and increasing in source order. A new entry should
            // take fresh numbers rather than reuse one, or diffing can pair the wrong frames and
            // reuse or rebuild the wrong items.
            __builder2.OpenComponent<Sidebar>(2);
            // Passes false to the Sidebar's MultipleItemsExpansion parameter. How that changes the
            // opening of groups is decided inside Sidebar.
            __builder2.AddAttribute(3, "MultipleItemsExpansion", false);
            __builder2.AddAttribute(4, "HeaderTemplate", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<SidebarBrand>(5);
                // The brand name is read from the localizer each time the header fragment renders,
                // not once.
                __builder3.AddAttribute(6, "BrandName", (Localizer.Sidebar["BrandName"]));
                // The logo context argument is not used. The image path and its 35 by 35 size are
                // fixed in the markup string, which AddMarkupContent inserts as raw HTML rather
                // than encoded text.
                __builder3.AddAttribute(7, "LogoTemplate", (RenderFragment<SidebarBrandLogoTemplateContext>)((ctxLogo) => (__builder4) => {
                    __builder4.AddMarkupContent(8, "<img src=\"/v/icon-192.png\" width=\"35\" height=\"35\" alt=\"logo\">");
                }
                ));
            // Closes SidebarBrand. Every Open call in this method is paired with a Close at the
            // same nesting depth, and a missing one leaves the frame tree unbalanced.
            __builder3.CloseComponent();
            }
            ));
            // Lists the menu groups in display order: sales, income statement, orders, inventory,
            // payroll, directory, prices, measures and reports. Each top-level entry is wrapped in
            // its own AuthorizeView, so a user sees only the groups whose role list includes one
            // of their roles.
            __builder2.AddAttribute(9, "ItemsTemplate", (RenderFragment)((__builder3) => {
                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(10);
                // AuthorizeView.Roles takes a comma-separated string of role names and shows the
                // Authorized content to a user in any one of them. So the value ToList builds from
                // its arguments decides who sees the sales group. What the leading true does is
                // defined inside ToList.
                __builder3.AddAttribute(11, "Roles", Functions.UserRole.ToList(true, Core.Support.Enums.UserRole.Production));
                __builder3.AddAttribute(12, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                   #region <SidebarItem>

                   // A group entry: it has ChildContent with nested items but no Href or Clicked
                   // of its own, so it neither navigates nor closes the panel itself.
                   __builder4.OpenComponent<SidebarItem>(13);
                   __builder4.AddAttribute(14, "Text", (Localizer.Sidebar["Sale"]));
                   __builder4.AddAttribute(15, "Icon", (BootstrapIcon.BarChartLine));
                   __builder4.AddAttribute(16, "ChildContent", (RenderFragment)((__builder5) => {
                        #region <AuthorizeView>

                        // Nested gates combine with the outer one, so a child shows only to users
                        // who pass both role lists. This one repeats the group's own list. The
                        // sales control item after it has no gate, so everyone who sees the group
                        // sees it.
                        __builder5.OpenComponent<AuthorizeView>(17);
                        __builder5.AddAttribute(18, "Roles", Functions.UserRole.ToList(true, Core.Support.Enums.UserRole.Production));
                        __builder5.AddAttribute(19, "Authorized", (RenderFragment<AuthenticationState>)((cxt) => (__builder6) => {
                            #region <SidebarItem>

                            __builder6.OpenComponent<SidebarItem>(20);
                            __builder6.AddAttribute(21, "Text", (Localizer.Sidebar["Sale_All"]));
                            __builder6.AddAttribute(22, "Icon", (BootstrapIcon.GraphUp));
                            // The route comes from a NavigationPath member through the aliased
                            // Extensions.ToUrl, not from a string written here. Linking a new page
                            // therefore goes through that enum and its mapping.
                            __builder6.AddAttribute(23, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.SalesAll));
                            // Each link awaits CloseSidebar when clicked. Because the callback is
                            // created with this as its receiver, the container re-renders once the
                            // task completes. A click can only come from a rendered item, and by
                            // then the reference capture has already set _sidebar.
                            __builder6.AddAttribute(24, "Clicked", EventCallback.Factory.Create(this, async () =>
                            {
                                await CloseSidebar();
                            }));
                            __builder6.CloseComponent();

                            #endregion
                        }));
                        __builder5.CloseComponent();

                        #endregion
                        // Emits only the whitespace text between sibling items and carries no
                        // content of its own.
                        __builder5.AddMarkupContent(25, "\n                            ");

                        #region <SidebarItem>

                        // Sale control entry: a direct link with no AuthorizeView of its own.
                        __builder5.OpenComponent<SidebarItem>(26);
                        __builder5.AddAttribute(27, "Text", (Localizer.Sidebar["Sale_Control"]));
                        __builder5.AddAttribute(28, "Icon", (BootstrapIcon.Map));
                        __builder5.AddAttribute(29, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.SalesControl));
                        __builder5.AddAttribute(30, "Clicked", EventCallback.Factory.Create(this, async () =>
                        {
                            await CloseSidebar();
                        }));
                        __builder5.CloseComponent();

                        #endregion
                    }));
                    __builder4.CloseComponent();

                    #endregion
                }));
                __builder3.CloseComponent();

                #endregion
                __builder3.AddMarkupContent(31, "\n                ");

                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(32);
                // Income statement: a single link with no children, shown to Administration or
                // Accounting.
                __builder3.AddAttribute(33, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration, Core.Support.Enums.UserRole.Accounting));
                __builder3.AddAttribute(34, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                    #region <SidebarItem>

                    __builder4.OpenComponent<SidebarItem>(35);
                    __builder4.AddAttribute(36, "Text", (Localizer.Sidebar["Statement_IncomeStatement"]));
                    __builder4.AddAttribute(37, "Icon", (BootstrapIcon.GraphUpArrow));
                    __builder4.AddAttribute(38, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.Statement));
                    __builder4.AddAttribute(39, "Clicked", EventCallback.Factory.Create(this, async () =>
                    {
                        await CloseSidebar();
                    }));
                    __builder4.CloseComponent();

                    #endregion
                }));
                __builder3.CloseComponent();

                #endregion
                __builder3.AddMarkupContent(40, "\n                ");

                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(41);
                // Order group example. The outer roles are Administration, Production and
                // Warehouse, but the only child requires Administration or Warehouse. So a user
                // holding only Production sees the Order header with no items beneath it.
                __builder3.AddAttribute(42, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration, Core.Support.Enums.UserRole.Production, Core.Support.Enums.UserRole.Warehouse));
                __builder3.AddAttribute(43, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                    #region <SidebarItem>

                    __builder4.OpenComponent<SidebarItem>(44);
                    __builder4.AddAttribute(45, "Text", (Localizer.Sidebar["Order"]));
                    __builder4.AddAttribute(46, "Icon", (BootstrapIcon.Calendar));
                    __builder4.AddAttribute(47, "ChildContent", (RenderFragment)((__builder5) => {
                        #region <AuthorizeView>

                        __builder5.OpenComponent<AuthorizeView>(48);
                        __builder5.AddAttribute(49, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration, Core.Support.Enums.UserRole.Warehouse));
                        __builder5.AddAttribute(50, "Authorized", (RenderFragment<AuthenticationState>)((cxt) => (__builder6) => {
                            #region <SidebarItem>

                            __builder6.OpenComponent<SidebarItem>(51);
                            __builder6.AddAttribute(52, "Text", (Localizer.Sidebar["Order_GlassFitting"]));
                            __builder6.AddAttribute(53, "Icon", (BootstrapIcon.Calendar2Week));
                            __builder6.AddAttribute(54, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.OrderGlassFittings));
                            __builder6.AddAttribute(55, "Clicked", EventCallback.Factory.Create(this, async () =>
                            {
                                await CloseSidebar();
                            }));
                            __builder6.CloseComponent();

                            #endregion
                        }));
                        __builder5.CloseComponent();

                        #endregion
                    }));
                    __builder4.CloseComponent();

                    #endregion
                }));
                __builder3.CloseComponent();

                #endregion
                __builder3.AddMarkupContent(56, "\n                ");

                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(57);
                __builder3.AddAttribute(58, "Roles", Functions.UserRole.ToList(true, Core.Support.Enums.UserRole.Production));
                // Inventory group: its three children have no gates of their own, so anyone who
                // passes this check sees all three links.
                __builder3.AddAttribute(59, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                   #region <SidebarItem>

                   __builder4.OpenComponent<SidebarItem>(60);
                   __builder4.AddAttribute(61, "Text", (Localizer.Sidebar["Inventory"]));
                   __builder4.AddAttribute(62, "Icon", (BootstrapIcon.CardChecklist));
                   __builder4.AddAttribute(63, "ChildContent", (RenderFragment)((__builder5) => {
                       #region <SidebarItem>

                       __builder5.OpenComponent<SidebarItem>(64);
                       __builder5.AddAttribute(65, "Text", (Localizer.Sidebar["Inventory_GlassSheets"]));
                       __builder5.AddAttribute(66, "Icon", (BootstrapIcon.List));
                       __builder5.AddAttribute(67, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.InventoryGlassSheets));
                       __builder5.AddAttribute(68, "Clicked", EventCallback.Factory.Create(this, async () =>
                       {
                           await CloseSidebar();
                       }));
                       __builder5.CloseComponent();

                       #endregion
                       __builder5.AddMarkupContent(69, "\n                            ");

                       #region <SidebarItem>

                       __builder5.OpenComponent<SidebarItem>(70);
                       __builder5.AddAttribute(71, "Text", (Localizer.Sidebar["Inventory_GlassFittings"]));
                       __builder5.AddAttribute(72, "Icon", (BootstrapIcon.ListColumns));
                       // In this entry Clicked is added before Href. Component parameters are
                       // matched by name, so the order of attributes inside one component does not
                       // change the result.
                       __builder5.AddAttribute(73, "Clicked", EventCallback.Factory.Create(this, async () =>
                       {
                           await CloseSidebar();
                       }));
                       __builder5.AddAttribute(74, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.InventoryGlassFittings));
                       __builder5.CloseComponent();

                       #endregion
                       __builder5.AddMarkupContent(75, "\n                            ");

                       #region <SidebarItem>

                       __builder5.OpenComponent<SidebarItem>(76);
                       __builder5.AddAttribute(77, "Text", (Localizer.Sidebar["Inventory_GlassFittingBrands"]));
                       __builder5.AddAttribute(78, "Icon", (BootstrapIcon.Tag));
                       __builder5.AddAttribute(79, "Clicked", EventCallback.Factory.Create(this, async () =>
                       {
                           await CloseSidebar();
                       }));
                       __builder5.AddAttribute(80, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.InventoryGlassFittingBrands));
                       __builder5.CloseComponent();

                       #endregion
                   }));
                   __builder4.CloseComponent();

                   #endregion
                }));
                __builder3.CloseComponent();

                #endregion
                __builder3.AddMarkupContent(81, "\n                ");

                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(82);
                // Payroll: a single link limited to Administration.
                __builder3.AddAttribute(83, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration));
                __builder3.AddAttribute(84, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                    #region <SidebarItem>

                    __builder4.OpenComponent<SidebarItem>(85);
                    __builder4.AddAttribute(86, "Text", (Localizer.Sidebar["Payroll"]));
                    __builder4.AddAttribute(87, "Icon", (BootstrapIcon.Wallet2));
                    __builder4.AddAttribute(88, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.Payroll));
                    __builder4.AddAttribute(89, "Clicked", EventCallback.Factory.Create(this, async () =>
                    {
                        await CloseSidebar();
                    }));
                    __builder4.CloseComponent();

                    #endregion
                }));
                __builder3.CloseComponent();

                #endregion
                __builder3.AddMarkupContent(90, "\n                ");

                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(91);
                // Directory group. Customers and Suppliers are ungated children, Employees adds an
                // Administration or Accounting gate, and Users adds an Administration-only gate.
                // All of them sit on top of this outer list built from true, Warehouse and
                // Production.
                __builder3.AddAttribute(92, "Roles", Functions.UserRole.ToList(true, Core.Support.Enums.UserRole.Warehouse, Core.Support.Enums.UserRole.Production));
                __builder3.AddAttribute(93, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                    #region <SidebarItem>

                    __builder4.OpenComponent<SidebarItem>(94);
                    __builder4.AddAttribute(95, "Text", (Localizer.Sidebar["Directory"]));
                    __builder4.AddAttribute(96, "Icon", (BootstrapIcon.Book));
                    __builder4.AddAttribute(97, "ChildContent", (RenderFragment)((__builder5) => {
                        #region <SidebarItem>

                        __builder5.OpenComponent<SidebarItem>(98);
                        __builder5.AddAttribute(99, "Text", (Localizer.Sidebar["Directory_Customers"]));
                        __builder5.AddAttribute(100, "Icon", (BootstrapIcon.Person));
                        __builder5.AddAttribute(101, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.DirectoryCustomers));
                        __builder5.AddAttribute(102, "Clicked", EventCallback.Factory.Create(this, async () =>
                        {
                            await CloseSidebar();
                        }));
                        __builder5.CloseComponent();

                        #endregion
                        __builder5.AddMarkupContent(103, "\n                            ");

                        #region <AuthorizeView>

                        __builder5.OpenComponent<AuthorizeView>(104);
                        // Example: a user who passes the outer Directory check but holds neither
                        // Administration nor Accounting sees Customers and then Suppliers, with no
                        // Employees entry between them.
                        __builder5.AddAttribute(105, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration, Core.Support.Enums.UserRole.Accounting));
                        __builder5.AddAttribute(106, "Authorized", (RenderFragment<AuthenticationState>)((cxt) => (__builder6) => {
                            #region <SidebarItem>

                            __builder6.OpenComponent<SidebarItem>(107);
                            __builder6.AddAttribute(108, "Text", (Localizer.Sidebar["Directory_Employees"]));
                            __builder6.AddAttribute(109, "Icon", (BootstrapIcon.PersonCircle));
                            __builder6.AddAttribute(110, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.DirectoryEmployees));
                            __builder6.AddAttribute(111, "Clicked", EventCallback.Factory.Create(this, async () =>
                            {
                                await CloseSidebar();
                            }));
                            __builder6.CloseComponent();

                            #endregion
                        }));
                        __builder5.CloseComponent();

                        #endregion
                        __builder5.AddMarkupContent(112, "\n                            ");

                        #region <SidebarItem>

                        __builder5.OpenComponent<SidebarItem>(113);
                        __builder5.AddAttribute(114, "Text", (Localizer.Sidebar["Directory_Suppliers"]));
                        __builder5.AddAttribute(115, "Icon", (BootstrapIcon.PersonSquare));
                        __builder5.AddAttribute(116, "Clicked", EventCallback.Factory.Create(this, async () =>
                        {
                            await CloseSidebar();
                        }));
                        __builder5.AddAttribute(117, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.DirectorySuppliers));
                        __builder5.CloseComponent();

                        #endregion
                        __builder5.AddMarkupContent(118, "\n                            ");

                        #region <AuthorizeView>

                        __builder5.OpenComponent<AuthorizeView>(119);
                        // Users is the most restricted directory link: it needs Administration in
                        // addition to passing the outer Directory list.
                        __builder5.AddAttribute(120, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration));
                        __builder5.AddAttribute(121, "Authorized", (RenderFragment<AuthenticationState>)((cxt) => (__builder6) => {
                            #region <SidebarItem>

                            __builder6.OpenComponent<SidebarItem>(122);
                            __builder6.AddAttribute(123, "Text", (Localizer.Sidebar["Directory_Users"]));
                            __builder6.AddAttribute(124, "Icon", (BootstrapIcon.PersonPlusFill));
                            __builder6.AddAttribute(125, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.DirectoryUsers));
                            __builder6.AddAttribute(126, "Clicked", EventCallback.Factory.Create(this, async () =>
                            {
                                await CloseSidebar();
                            }));
                            __builder6.CloseComponent();

                            #endregion
                        }));
                        __builder5.CloseComponent();

                        #endregion
                    }));
                    __builder4.CloseComponent();

                    #endregion
                }));
                __builder3.CloseComponent();

                #endregion
                __builder3.AddMarkupContent(127, "\n                ");

                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(128);
                // Price group: the outer gate is built from true and Production.
                __builder3.AddAttribute(129, "Roles", Functions.UserRole.ToList(true, Core.Support.Enums.UserRole.Production));
                __builder3.AddAttribute(130, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                   #region <SidebarItem>

                   __builder4.OpenComponent<SidebarItem>(131);
                   __builder4.AddAttribute(132, "Text", (Localizer.Sidebar["Price"]));
                   __builder4.AddAttribute(133, "Icon", (BootstrapIcon.CurrencyDollar));
                   __builder4.AddAttribute(134, "ChildContent", (RenderFragment)((__builder5) => {
                       #region <AuthorizeView>

                       __builder5.OpenComponent<AuthorizeView>(135);
                       // One inner gate, built from true and Warehouse, wraps all five price
                       // links. A user who passes the outer check but not this one sees the Price
                       // header with no links under it.
                       __builder5.AddAttribute(136, "Roles", Functions.UserRole.ToList(true, Core.Support.Enums.UserRole.Warehouse));
                       __builder5.AddAttribute(137, "Authorized", (RenderFragment<AuthenticationState>)((cxt) => (__builder6) => {
                           #region <SidebarItem>

                           __builder6.OpenComponent<SidebarItem>(138);
                           __builder6.AddAttribute(139, "Text", (Localizer.Sidebar["Price_CutToSize"]));
                           __builder6.AddAttribute(140, "Icon", (BootstrapIcon.CurrencyEuro));
                           __builder6.AddAttribute(141, "Clicked", EventCallback.Factory.Create(this, async () =>
                           {
                               await CloseSidebar();
                           }));
                           __builder6.AddAttribute(142, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.PriceCutToSize));
                           __builder6.CloseComponent();

                           #endregion
                           __builder6.AddMarkupContent(143, "\n                                    ");

                           #region <SidebarItem>

                           __builder6.OpenComponent<SidebarItem>(144);
                           __builder6.AddAttribute(145, "Text", (Localizer.Sidebar["Price_Tempered"]));
                           __builder6.AddAttribute(146, "Icon", (BootstrapIcon.CashCoin));
                           __builder6.AddAttribute(147, "Clicked", EventCallback.Factory.Create(this, async () =>
                           {
                               await CloseSidebar();
                           }));
                           __builder6.AddAttribute(148, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.PriceTempered));
                           __builder6.CloseComponent();

                           #endregion
                           __builder6.AddMarkupContent(149, "\n                                    ");

                           #region <SidebarItem>

                           __builder6.OpenComponent<SidebarItem>(150);
                           __builder6.AddAttribute(151, "Text", (Localizer.Sidebar["Price_Finishes"]));
                           __builder6.AddAttribute(152, "Icon", (BootstrapIcon.Wallet2));
                           __builder6.AddAttribute(153, "Clicked", EventCallback.Factory.Create(this, async () =>
                           {
                               await CloseSidebar();
                           }));
                           __builder6.AddAttribute(154, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.PriceFinishes));
                           __builder6.CloseComponent();

                           #endregion
                           __builder6.AddMarkupContent(155, "\n                                    ");

                           #region <SidebarItem>

                           __builder6.OpenComponent<SidebarItem>(156);
                           __builder6.AddAttribute(157, "Text", (Localizer.Sidebar["Cost_GlassFittings"]));
                           __builder6.AddAttribute(158, "Icon", (BootstrapIcon.Truck));
                           __builder6.AddAttribute(159, "Clicked", EventCallback.Factory.Create(this, async () =>
                           {
                               await CloseSidebar();
                           }));
                           __builder6.AddAttribute(160, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.PriceGlassFittings));
                           __builder6.CloseComponent();

                           #endregion
                           __builder6.AddMarkupContent(161, "\n                                    ");

                           #region <SidebarItem>

                           __builder6.OpenComponent<SidebarItem>(162);
                           __builder6.AddAttribute(163, "Text", (Localizer.Sidebar["Price_FrostedGlasses"]));
                           __builder6.AddAttribute(164, "Icon", (BootstrapIcon.Wallet));
                           __builder6.AddAttribute(165, "Clicked", EventCallback.Factory.Create(this, async () =>
                           {
                               await CloseSidebar();
                           }));
                           __builder6.AddAttribute(166, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.PriceFrostedGlasses));
                           __builder6.CloseComponent();

                           #endregion
                       }));
                       __builder5.CloseComponent();

                       #endregion
                   }));
                   __builder4.CloseComponent();

                   #endregion
                }));
                __builder3.CloseComponent();

                #endregion
                __builder3.AddMarkupContent(167, "\n\n                ");

                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(168);
                // Measure group, for Administration only, with a single child link that has no
                // gate of its own.
                __builder3.AddAttribute(169, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration));
                __builder3.AddAttribute(170, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                    #region <SidebarItem>

                    __builder4.OpenComponent<SidebarItem>(171);
                    __builder4.AddAttribute(172, "Text", (Localizer.Sidebar["Measure"]));
                    __builder4.AddAttribute(173, "Icon", (BootstrapIcon.Rulers));
                    __builder4.AddAttribute(174, "ChildContent", (RenderFragment)((__builder5) => {
                        #region <SidebarItem>

                        __builder5.OpenComponent<SidebarItem>(175);
                        __builder5.AddAttribute(176, "Text", (Localizer.Sidebar["Measure_Disaggregated"]));
                        __builder5.AddAttribute(177, "Icon", (BootstrapIcon.ListColumns));
                        __builder5.AddAttribute(178, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.MeasureDisaggregated));
                        __builder5.AddAttribute(179, "Clicked", EventCallback.Factory.Create(this, async () =>
                        {
                            await CloseSidebar();
                        }));
                        __builder5.CloseComponent();

                        #endregion
                    }));
                    __builder4.CloseComponent();

                    #endregion
                }));
                __builder3.CloseComponent();

                #endregion
                __builder3.AddMarkupContent(180, "\n\n                ");

                #region <AuthorizeView>

                __builder3.OpenComponent<AuthorizeView>(181);
                // Report group: each child is gated further. Glass fitting reports need
                // Administration or Warehouse, customer reports need Administration, and process
                // error reports need Administration or Production. For example, a Warehouse-only
                // user sees just the glass fitting report, and a Production-only user sees just
                // process errors.
                __builder3.AddAttribute(182, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration, Core.Support.Enums.UserRole.Warehouse, Core.Support.Enums.UserRole.Production));
                __builder3.AddAttribute(183, "Authorized", (RenderFragment<AuthenticationState>)((ctx) => (__builder4) => {
                    #region <SidebarItem>

                    __builder4.OpenComponent<SidebarItem>(184);
                    __builder4.AddAttribute(185, "Text", (Localizer.Sidebar["Report"]));
                    __builder4.AddAttribute(186, "Icon", (BootstrapIcon.WindowX));
                    __builder4.AddAttribute(187, "ChildContent", (RenderFragment)((__builder5) => {
                        #region <AuthorizeView>

                        __builder5.OpenComponent<AuthorizeView>(188);
                        __builder5.AddAttribute(189, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration, Core.Support.Enums.UserRole.Warehouse));
                        __builder5.AddAttribute(190, "Authorized", (RenderFragment<AuthenticationState>)((cxt) => (__builder6) => {
                            #region <SidebarItem>

                            __builder6.OpenComponent<SidebarItem>(191);
                            __builder6.AddAttribute(192, "Text", (Localizer.Sidebar["Report_GlassFittings"]));
                            __builder6.AddAttribute(193, "Icon", (BootstrapIcon.InfoSquare));
                            __builder6.AddAttribute(194, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.ReportGlassFittings));
                            __builder6.AddAttribute(195, "Clicked", EventCallback.Factory.Create(this, async () =>
                            {
                                await CloseSidebar();
                            }));
                            __builder6.CloseComponent();

                            #endregion
                        }));
                        __builder5.CloseComponent();

                        #endregion
                        __builder5.AddMarkupContent(196, "\n                            ");

                        #region <AuthorizeView>

                        __builder5.OpenComponent<AuthorizeView>(197);
                        __builder5.AddAttribute(198, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration));
                        __builder5.AddAttribute(199, "Authorized", (RenderFragment<AuthenticationState>)((cxt) => (__builder6) => {
                            #region <SidebarItem>

                            __builder6.OpenComponent<SidebarItem>(200);
                            __builder6.AddAttribute(201, "Text", (Localizer.Sidebar["Report_Customers"]));
                            __builder6.AddAttribute(202, "Icon", (BootstrapIcon.PersonVideo3));
                            __builder6.AddAttribute(203, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.ReportCustomers));
                            __builder6.AddAttribute(204, "Clicked", EventCallback.Factory.Create(this, async () =>
                            {
                                await CloseSidebar();
                            }));
                            __builder6.CloseComponent();

                            #endregion
                        }));
                        __builder5.CloseComponent();

                        #endregion
                        __builder5.AddMarkupContent(205, "\n                            ");

                        #region <AuthorizeView>

                        __builder5.OpenComponent<AuthorizeView>(206);
                        __builder5.AddAttribute(207, "Roles", Functions.UserRole.ToList(Core.Support.Enums.UserRole.Administration, Core.Support.Enums.UserRole.Production));
                        __builder5.AddAttribute(208, "Authorized", (RenderFragment<AuthenticationState>)((cxt) => (__builder6) => {
                            #region <SidebarItem>

                            __builder6.OpenComponent<SidebarItem>(209);
                            __builder6.AddAttribute(210, "Text", (Localizer.Sidebar["Report_ProcessErrors"]));
                            __builder6.AddAttribute(211, "Icon", (BootstrapIcon.ShieldX));
                            __builder6.AddAttribute(212, "Clicked", EventCallback.Factory.Create(this, async () =>
                            {
                                await CloseSidebar();
                            }));
                            __builder6.AddAttribute(213, "Href", Extensions.ToUrl(Core.Support.Enums.NavigationPath.ReportProcessErrors));
                            __builder6.CloseComponent();

                            #endregion
                        }));
                        __builder5.CloseComponent();

                        #endregion
                    }));
                    __builder4.CloseComponent();

                    #endregion
                }));
                __builder3.CloseComponent();

                #endregion
            }));
            // Footer: a tooltip around a database icon and a label showing the branch office text
            // for the cached id. The footer context argument is not used.
            // GetBranchOffice(_databaseId) is called once for the label and once inside
            // DataSourceTooltip on every footer render.
            __builder2.AddAttribute(214, "FooterTemplate", (RenderFragment<SidebarFooterTemplateContext>)((ctx) => (__builder3) => {
                #region <HxTooltip>

                __builder3.OpenComponent<HxTooltip>(215);
                __builder3.AddAttribute(216, "Text", (DataSourceTooltip()));
                __builder3.AddAttribute(217, "ChildContent", (RenderFragment)((__builder4) => {
                    __builder4.OpenElement(218, "div");
                    // These are Bootstrap utility classes that lay out the icon and the label in a
                    // row with a small gap.
                    __builder4.AddAttribute(219, "class", "d-flex gap-2");
                    __builder4.OpenComponent<HxIcon>(220);
                    __builder4.AddAttribute(221, "Icon", (BootstrapIcon.DatabaseFill));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(222, "\n                        ");
                    __builder4.OpenElement(223, "label");
                    __builder4.AddAttribute(224, "class", "form-label");
                    // AddContent writes the string as a text node, so the branch office text is
                    // HTML-encoded rather than parsed as markup.
                    __builder4.AddContent(225, UtilityService.GetBranchOffice(_databaseId));
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                }));
                __builder3.CloseComponent();

                #endregion
            }));
            // Stores the rendered Sidebar instance in _sidebar. The renderer calls this when the
            // instance is created and again if it is replaced. Until it runs, OpenSidebar and
            // CloseSidebar have no instance to call. It must follow every Sidebar attribute,
            // because the builder rejects an attribute added after a non-attribute frame, so new
            // Sidebar parameters belong before this call.
            __builder2.AddComponentReferenceCapture(226, (__value) => {
                _sidebar = (TelriRo.Web.Shared.SidebarTemplates.Base.Sidebar)__value;
            }
            );
            // Closes the Sidebar opened at the start of the Authorized fragment. Its header,
            // items, footer and reference capture must all stay inside this pair.
            __builder2.CloseComponent();
        }
        ));
        // Closes the outer AuthorizeView, which ends the single root this component renders.
        __builder.CloseComponent();

        #endregion
    }
}
