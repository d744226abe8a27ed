/*
 * Expense and income sums, both required and formatted as c2. Their captions come from plural
 * EnumLocalizer entries, not ModelLocalizer.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Views;
 
 public class StatementTotalView : ViewModel
 {
	 /// <summary>
	 /// No Display Order is set here, so DisplayAttribute.GetOrder returns null for both fields.
	 /// </summary>
	 [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.StatementConcept_Expense_Plural))]
	 [Format("c2")]
	 public required float ExpenseTotal { get; set; }

	 [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.StatementConcept_Income_Plural))]
	 [Format("c2")]
	 public required float IncomeTotal { get; set; }
 }
