using Havit;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Validation;

namespace TelriRo.Shared.Templates.Dialogs
{
	public partial class TxDateFilterDialog : HxDialogBase<DateTimeRange>
	{
		[Inject] public required ILocalizer Localizer { get; set; }
		[Parameter][EditorRequired] public required DateTime MaxDate { get; set; }

		/// <summary>
		/// Gives the form a fixed id, so the footer's submit button, which stands outside the form
		/// element, can target it.
		/// </summary>
		private readonly Dictionary<string, object> _editFormAttributes = new() { { "id", "EnTEtermiKAdINdWInCE" } };
		private FilterModel _model;

		/// <summary>
		/// Both ends of the range start at MaxDate, so an unchanged dialog returns a single-day
		/// range.
		/// </summary>
		protected override void OnInitialized() => _model = new() { DateTimeRange = new(MaxDate, MaxDate) };
	}
}
