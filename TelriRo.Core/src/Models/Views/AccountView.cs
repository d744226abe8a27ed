/*
 * A read-only account row whose members are all required and fixed at creation. Display Order sets
 * the columns as Date, Name, Customer, then Total. Total is labelled as the available amount and
 * shown as two-decimal currency.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Views
{
	public class AccountView : ViewModel
	{
		[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Date_Label), Order = 1)]
        [Format("g")]
        public required DateTime Date
		{
			get;
			init;
		}

		[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.AccountName_Label), Order = 2)]
		public required string Name
		{
			get;
			init;
		}

		[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Customer_Label), Order = 3)]
		public required string Customer
		{
			get;
			init;
		}

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.AvailableTotal_Label), Order = 4)]
        [Format("c2")]
        public required float Total
        {
			get;
			init;
        }
	}
}
