/*
 * Abstract base for Blazor components that work with a view type and a model type. It holds the
 * injected services, the cascaded layout, the per-component settings, dialog and modal state, and
 * helpers that drive the layout's progress indicator. Derived components call Initialize once the
 * DisplayMode parameter, the injected services and the cascaded Layout are set, because it reads
 * all of them to build Settings, may set the page title and sets up the list service.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Themes.Base;
using TelriRo.Web.Services;
using TelriRo.Web.Services.Entities;
using TelriRo.Web.Services.Firebase;
using TelriRo.Web.Services.List;
using TelriRo.Web.Services.Notification;
using TelriRo.Web.Services.Pdf;
using TelriRo.Web.Services.Price;
using TelriRo.Web.Services.Theme;
using TelriRo.Web.Services.Utility;
using TelriRo.Web.Services.Zpl;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Support.Storage;

namespace TelriRo.Web.Support.Components.Base
{
	/// <summary>
	/// TView types ViewItem, the grid dialog and the logger category; TModel types ModelItem.
	/// </summary>
	public abstract class BaseComponent<TView, TModel> : ComponentBase
	{
		#region BaseComponent-Parameters
		[Parameter] public ComponentDisplayMode DisplayMode { get; set; }
        /// <summary>
        /// Built by Initialize from the given component, DisplayMode and role, or from the runtime
        /// class name passed through To&lt;Component&gt; when no component is given; null until
        /// that call.
        /// </summary>
        protected ComponentSettings Settings;
		#endregion
		#region BaseComponent-Initialize
		/// <summary>
		///     Define cualquier asignacion necesaria antes de que inicialice el componente
		/// </summary>
		protected void Initialize(UserRole userRole, Component? component = default)
		{
			// se cargan las configuraciones stand alone por defecto
			Settings = new ComponentSettings(component ?? GetType().Name.To<Component>(),  DisplayMode, userRole);
			// Stand-alone components, and FactoryDetail in any display mode, set the page title,
			// but tabs never do.
			if (Settings.DisplayMode == ComponentDisplayMode.StandAlone ||
			    Settings.Component == Component.FactoryDetail)
			{
				if (!Settings.Component.IsATab())
				{
					Layout.PageTitle = Settings.Component.PageTitle(Loc);
				}
			}

			// Runs whatever the display mode, binding the list service to this component's
			// DataService and Component value.
			ListService.Setup(DataService, Settings.Component);
		}
		#endregion
		#region BaseComponent-Parameters-Injects
		/// <summary>
		/// Initialize, ShowProgress and HideProgress all write to Layout, so they need an enclosing
		/// MainLayout to cascade it.
		/// </summary>
		[CascadingParameter] protected MainLayout Layout { get; set; }
		[CascadingParameter] protected Task<AuthenticationState> AuthenticationState { get; set; }
		[Inject] protected IDataService DataService { get; set; }
		[Inject] protected IListService ListService { get; set; }
		[Inject] protected IEntityService EntityService { get; set; }
		[Inject] protected IPriceService PriceService { get; set; }
		[Inject] protected IPdfService PdfService { get; set; }
		[Inject] protected ILocalizer Loc { get; set; }
		[Inject] protected INotificationService NotificationService { get; set; }
		[Inject] protected NavigationManager NavigationManager { get; set; }
		[Inject] protected ILocalStorage LocalStorage { get; set; }
		[Inject] protected IFirebaseService FirebaseService { get; set; }
		[Inject] protected IUtilityService UtilityService { get; set; }
		[Inject] protected IZplService ZplService { get; set; }
		[Inject] protected IThemeService ThemeService { get; set; }
		[Inject] protected ILogger<BaseComponent<TView, TModel>> Logger { get; set; }
		[Inject] protected ITheme Theme { get; set; }
		#endregion
		#region BaseComponent-Properties
		protected TView ViewItem;
		protected TModel ModelItem;

		protected ModalType ModalType;

		protected GridDialog<TView> GridDialog;
		protected PrintDialog PrintDialog;
		#endregion
		/// <summary>
		/// Sets the reason before raising InProgress; HideProgress clears both, putting the reason
		/// back to None.
		/// </summary>
		protected void ShowProgress(ProgressReason progressReason)
		{
			Layout.ProgressReason = progressReason;
			Layout.InProgress = true;
		}

		protected void HideProgress()
		{
			Layout.ProgressReason = ProgressReason.None;
			Layout.InProgress = false;
		}
		#region BaseComponent-Variables
		protected bool ShouldCall { get; set; } = true;
		
		/// <summary>
		/// Lista con parametros html por defecto
		/// </summary>
		protected readonly Dictionary<string, object> EditFormAttributes = new Dictionary<string, object>()
		{
			{ "id", "EnTEtermiKAdINdWInCE" }
		};
		/// <summary>
		/// Like EditFormAttributes, each of these holds only an id entry with its own value, so
		/// forms given different dictionaries render different ids.
		/// </summary>
		protected readonly Dictionary<string, object> EditFormAttributes2 = new Dictionary<string, object>()
		{
			{ "id", "YadykUHBvQiKZVxlEEVd" }
		};		
		protected readonly Dictionary<string, object> EditFormAttributes3 = new Dictionary<string, object>()
		{
			{ "id", "OHCLSRqQYZWtQUOQTCPP" }
		};	
		protected readonly Dictionary<string, object> EditFormAttributes4 = new Dictionary<string, object>()
		{
			{ "id", "iLTNsbYtqxBGPduotOfi" }
		};		
		protected readonly Dictionary<string, object> EditFormAttributes5 = new Dictionary<string, object>()
		{
			{ "id", "mDRPHjEhUUcWvozYdSKA" }
		};
		protected readonly Dictionary<string, object> EditFormAttributes6 = new Dictionary<string, object>()
		{
			{ "id", "QfzjmWiUYswxnKZnJrrr" }
		};

		// Clases que agregan una animacion de cierre a los modales
		protected string ModalCss = string.Empty;
		/// <summary>
		/// Variable que describe que tipo de grid dialog se debe mostrar
		/// </summary>

		protected GridDialogType GridDialogType = GridDialogType.Unknown;
		#endregion
	}
}
