/*
 * Describes what a data grid shows: a selection column, a status column and a set of row actions,
 * where Actions.Visible tells whether any action is on.
 */
namespace TelriRo.Shared.Support.Settings;

public class GridSettings{
    // SelectionEnabled
    public bool SelectionEnabled { get; }

    // Status
    public bool Status { get; }

    // Actions
    public GridActions Actions { get; }

    public GridSettings(bool selectionEnabled = false, bool status = false, GridActions? actions = null){
        SelectionEnabled = selectionEnabled;
        Status = status;

        // With no actions passed, a GridActions with every flag false is used, so Actions is never
        // null and Actions.Visible starts false.
        Actions = actions ?? new();
    }

    public class GridActions{
        // Print
        public bool Print { get; }

        // Restore
        public bool Restore { get; }
        // Delete
        public bool Delete { get; }

        // Update
        public bool Update { get; }
        // Save
        public bool Save { get; set; }

        // Visible
        public bool Visible { get => Print || Restore || Update || Delete || Save; }

        /// <summary>
        /// Only Save can change after construction.
        /// </summary>
        public GridActions(bool print = false, bool restoreDelete = false, bool update = false, bool save = false){
            Print = print;

            // One argument drives both Restore and Delete. For example, new GridActions(false,
            // true) gives Restore = Delete = true and Visible = true.
            Restore = Delete = restoreDelete;
            Update = update;
            Save = save;
        }
    }
}
