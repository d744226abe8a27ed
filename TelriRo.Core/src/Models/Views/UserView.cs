/*
 * User list row with a required init-only username and role at orders 1 and 2, just after Id. Role
 * declares UserRole through EnumDataType.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views;

public class UserView : ViewModel
{
	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Username_Label), Order = 1)]
	public required string Username { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Role_Label), Order = 2)]
	[EnumDataType(typeof(UserRole))]
	public required UserRole Role { get; init; }
}
