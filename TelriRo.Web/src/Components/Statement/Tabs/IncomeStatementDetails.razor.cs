/*
 * Partial component class adding one required statement-date parameter to the inherited grid
 * behavior.
 */
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models.Views;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Statement.Tabs {
    public partial class IncomeStatementDetails : GridComponent<StatementView, TelriRo.Core.Models.Statement> {

        /// <summary>
        /// EditorRequired only makes the build warn when a parent omits this; at runtime it can
        /// still be null.
        /// </summary>
        [Parameter, EditorRequired]
        public StatementDateView StatementDate { get; set; }
    }
}
