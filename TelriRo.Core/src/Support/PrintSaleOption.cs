/*
 * Printout choices with Unset pinned to -1, so numbering continues from there: Note is 0,
 * Quotation 1, Orders 2 and Labels 3. The default value is therefore Note, not Unset. Unset takes
 * its caption from SharedLocalizer and the rest take theirs from EnumLocalizer.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support;

public enum PrintSaleOption
{

	[Display(ResourceType = typeof(SharedLocalizer), Name =  nameof(SharedLocalizer.Unset_Text))]
	Unset = -1,
	
	[Display(ResourceType = typeof(EnumLocalizer), Name =  nameof(EnumLocalizer.PrintSaleOption_Note))]
	Note,
	
	[Display(ResourceType = typeof(EnumLocalizer), Name =  nameof(EnumLocalizer.PrintSaleOption_Quotation))]
	Quotation,
	
	[Display(ResourceType = typeof(EnumLocalizer), Name =  nameof(EnumLocalizer.PrintSaleOption_Orders))]
	Orders,
	
	[Display(ResourceType = typeof(EnumLocalizer), Name =  nameof(EnumLocalizer.PrintSaleOption_Labels))]
	Labels
}
