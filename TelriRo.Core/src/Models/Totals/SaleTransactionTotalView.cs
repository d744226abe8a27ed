/*
 * View holding one required Total, with the Total_Label caption and c2 currency format.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Totals;
 
 public class SaleTransactionTotalView : ViewModel
 {
	 [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Total_Label))]
	 [Format("c2")]
	 public required float Total { get; set; }
 }
