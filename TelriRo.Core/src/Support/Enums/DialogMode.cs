namespace TelriRo.Core.Support.Enums
{
	/// <summary>
	/// Unset is -1, so default(DialogMode) is Add, which is 0. A dialog that was never assigned a
	/// mode behaves as if it is creating a new entity.
	/// </summary>
	public enum DialogMode
	{
		Unset = -1, /* Dialog not used in the component. (Primitive) */
		Add = 0, /* The entity has been created by the user and will be created in the Data Base. (New) */
		Mark = 1, /* The user has marked for deletion the entity. (Deleted) */
		Update = 2, /* The entity has been modified by the user and will be updated in the Data Base. (Modified) */
	}
}
