/*
 * Turns a screen identifier, a display mode and a user role into fixed UI permission flags, all
 * worked out once in the constructor and exposed through read-only properties. One switch on the
 * component decides which of two settings objects to build. One is an action object whose flags
 * say whether view, edit, details and delete are visible. The other is a grid object that sets the
 * column chooser, saved state, row selection and the create, edit, delete and copy options. Most
 * screens give the stronger grid rights only to Administration in Full mode, and some also admit
 * Accounting or Warehouse. Components that need neither object leave both null, and a component
 * with no case throws.
 */
using TelriRo.Core.Support.Components.Settings.Actions;
using TelriRo.Core.Support.Components.Settings.Grid;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Components.Settings;

/// <summary>
/// The class has no behaviour beyond construction: callers read the three inputs back together with
/// the derived Action and Grid, and none of the properties has a setter, so the values cannot be
/// changed after the constructor returns.
/// </summary>
public class ComponentSettings
{
    /// <summary>
    /// Selects the case in the constructor's switch that supplies Action and Grid; the other two
    /// inputs only change flags inside that case.
    /// </summary>
    public Component Component { get; }
    /// <summary>
    /// Only ComponentDisplayMode.Full is ever tested, so every other mode gets the same result as
    /// any mode that is not Full.
    /// </summary>
    public ComponentDisplayMode DisplayMode { get; }
    /// <summary>
    /// The role checks here use only Administration, Accounting and Warehouse; any other role gets
    /// just the flags that are unconditional for the component.
    /// </summary>
    public UserRole UserRole { get; }

    /// <summary>
    /// Null for components whose case never assigns it, such as SignIn, the other cases that only
    /// break, and SaleNote, so check for null before reading its flags.
    /// </summary>
    public ComponentAction? Action { get; }
    /// <summary>
    /// Null when the case builds no grid, as for Statement, ProcessOrders, Systems and the cases
    /// that only break.
    /// </summary>
    public ComponentGrid? Grid { get; }
 

    /// <summary>
    /// Every combination of role and mode is accepted; only the component can make construction
    /// fail, through the default branch.
    /// </summary>
    public ComponentSettings(Component component, ComponentDisplayMode displayMode, UserRole userRole)
    {
        Component = component;
        DisplayMode = displayMode;
        UserRole = userRole;
        // The conditions use C# pattern combinators, so in userRole is UserRole.Administration or
        // UserRole.Warehouse && displayMode is ComponentDisplayMode.Full the or binds inside the
        // pattern and the && applies to the whole result. Warehouse in Full mode gives true, and
        // Warehouse outside Full gives false. Keep this grouping when adding a role to a
        // condition, because placing the new role after the && test changes the result.
        switch (component)
        {
            // These components get neither settings object, so both Action and Grid stay null and
            // callers must handle that.
            case Component.SignIn:
            case Component.ChangeReport:
            case Component.FinishesPrices:
            case Component.GlassFittingOrders:
            case Component.GlassFittingOrdersLegacy:
            case Component.Payrolls:
            case Component.Statements:
            case Component.SalesControlLegacy:
            case Component.SalesControl:
            case Component.Tempered:
            case Component.MeasureLegacy:
            case Component.Measure:
                break;
            // Worked case: Administration in Full mode gets details, delete, grid select, grid
            // edit and grid delete all true, and outside Full mode it keeps only the row delete
            // along with view, column chooser and saved state.
            case Component.Customers:
                // Details require Administration or Accounting in Full mode. Delete has no
                // display-mode condition, so either listed role sees it in every mode.
                // For example, Accounting in a non-Full mode gets deleteVisible true and
                // detailsVisible false.
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: userRole is UserRole.Administration 
                                                                                                    or UserRole.Accounting 
                                                                                                    && displayMode is ComponentDisplayMode.Full, deleteVisible: userRole 
                                                                                                    is UserRole.Administration
                                                                                                    or UserRole.Accounting);
                // Grid selection, editing and delete are Administration-only in Full mode.
                // Accounting can delete from the row action but not from the grid.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
            // The row actions are the same for every role and mode here: view and details are on,
            // edit and delete are off. Only the grid depends on role and mode.
            case Component.CustomerReport:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false);
                // Select, edit and delete all share the test of Administration and Full mode, the
                // rule most screens below reuse. Any other role or mode gets a grid with those
                // options off, while column chooser and saved state stay on and create and copy
                // stay off.
                Grid = new ComponentGrid(columnChooser: true,
                    savingState: true,
                    select: userRole is UserRole.Administration && displayMode is ComponentDisplayMode.Full,
                    options: new GridOptions(create: false,
                        edit: userRole is UserRole.Administration
                              && displayMode is ComponentDisplayMode.Full,
                        delete: userRole is UserRole.Administration
                                && displayMode is ComponentDisplayMode.Full, copy: false)
                );
                break;
            
            // Row delete needs only Administration, in any display mode, but the grid's delete
            // also needs Full mode. So Administration outside Full mode sees the row delete and
            // not the grid delete.
            case Component.Discounts:
                // Details are visible to every role, so the only role-dependent row flag on this
                // screen is delete.
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true,
                    deleteVisible: userRole is UserRole.Administration);
                Grid = new ComponentGrid(true, savingState: true, select: userRole is UserRole.Administration
                                                                        && displayMode is ComponentDisplayMode.Full,
                    options: new GridOptions(create: false,
                        edit: userRole is UserRole.Administration
                              && displayMode is ComponentDisplayMode.Full,
                        delete: userRole is UserRole.Administration
                                && displayMode is ComponentDisplayMode.Full, copy: false)
                );

                break;
                
            // The settings here are constant and ignore both role and mode; they are the same as
            // the CutToSize case below, so a change to one case does not reach the other.
            case Component.CutToSizeLegacy:
                // View and details are hidden while edit and delete are shown, custom actions are
                // off, and the ActionOptions argument passes operationsVisible and opciones as
                // false.
                Action = new ComponentAction(viewVisible: false, editVisible: true, detailsVisible: false, deleteVisible: true, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                // Grid edit is on for every role, but row selection and grid delete are off, so
                // the only delete flag that can be on is the row action's.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: true, delete: false, copy: false));
                break;
                
            // Two components share one body and therefore always receive identical settings.
            case Component.SalesControlCutToSize:
            case Component.CutToSize:
                Action = new ComponentAction(viewVisible: false, editVisible: true, detailsVisible: false, deleteVisible: true, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: true, delete: false, copy: false));
                break;

            // These three components share settings identical to the cut-to-size cases: row edit
            // and delete on, grid edit on, no selection, and no role or mode check at all.
            case Component.SalesControlMeasure:
            case Component.MeasureTable:
            case Component.MeasureTable1Legacy:
                Action = new ComponentAction(viewVisible: false, editVisible: true, detailsVisible: false, deleteVisible: true, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: true, delete: false, copy: false));
                break;

            // Unlike Customers, this screen grants no row delete outside Full mode, and no role
            // other than Administration gets delete anywhere.
            case Component.Employees:
                // Details and delete share one rule here: Administration, and only in Full mode.
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: userRole is UserRole.Administration
                                                                                                    && displayMode is ComponentDisplayMode.Full, deleteVisible: userRole 
                                                                                                    is UserRole.Administration
                                                                                                    && displayMode is ComponentDisplayMode.Full);
                // The grid repeats the Administration-and-Full test for select, edit and delete,
                // so the row and grid permissions line up for every role: Administration outside
                // Full mode gets view only.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Warehouse shares Administration's row details and delete and the grid edit and
            // delete in Full mode, but not grid row selection.
            case Component.GlassFittings:
                // Custom actions depend only on the mode, so any role in Full mode sees them.
                // Accounting in Full mode, for example, gets view and custom actions but neither
                // details nor delete.
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: userRole is UserRole.Administration 
                                                                                                    or UserRole.Warehouse 
                                                                                                    && displayMode is ComponentDisplayMode.Full, deleteVisible: 
                                                                                                    userRole is UserRole.Administration 
                                                                                                    or UserRole.Warehouse 
                                                                                                    && displayMode is ComponentDisplayMode.Full, customActionsVisible: displayMode is ComponentDisplayMode.Full);
                // Select is for Administration only, while edit and delete also accept Warehouse.
                // So Warehouse in Full mode gets edit and delete true with select false.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole 
                    is UserRole.Administration  
                    &&  displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole is UserRole.Administration 
                        or UserRole.Warehouse 
                        && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                             is UserRole.Administration 
                                                                             or UserRole.Warehouse 
                                                                             && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Details are visible to every role in every mode; only delete is limited, to
            // Administration or Warehouse in Full mode.
            case Component.GlassFittingBrands:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: userRole is UserRole.Administration 
                                                                                                                         or UserRole.Warehouse 
                                                                                                                         && displayMode is ComponentDisplayMode.Full);
                // Grid edit is for Administration only, but grid delete also admits Warehouse,
                // both in Full mode only. Warehouse in Full mode therefore gets delete true and
                // edit false.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         or UserRole.Warehouse 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Row delete is off for all roles, so the grid flag is the only delete that can be on.
            // Custom actions are shown to every role in every mode.
            case Component.GlassFittingOrdersAll:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true,
                    deleteVisible: false, customActionsVisible: true);
                // Grid delete for Administration or Warehouse has no display-mode condition, so it
                // also applies outside Full mode. Grid edit opens the note's delivery fields.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: true, delete: userRole 
                                                                                                                             is UserRole.Administration 
                                                                                                                             or UserRole.Warehouse, copy: false));
                break;
                
            // Every row action flag is false, so no row action is offered. The grid allows
            // selection for Administration in Full mode, but no create, edit, delete or copy.
            case Component.GlassFittingOrdersDetails:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: false, delete: false, copy: false));
                break;
                
            // Row view and details are fixed for every role, and the grid uses the standard
            // Administration-and-Full test; the settings match GlassFittingReportLegacy.
            case Component.GlassFittingReport:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Matches GlassFittingOrdersAll except that grid edit is false for everyone here
            // instead of true.
            case Component.GlassFittingOrdersAllLegacy:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true,
                    deleteVisible: false, customActionsVisible: true);
                // Grid delete for Administration or Warehouse has no mode test, so it holds in
                // every display mode, while selection still needs Administration in Full mode.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: false, delete: userRole 
                    is UserRole.Administration 
                    or UserRole.Warehouse, copy: false));
                break;
                
            // Same settings as GlassFittingOrdersDetails: no row actions, and grid selection only
            // for Administration in Full mode.
            case Component.GlassFittingOrdersDetailsLegacy:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole 
                                                                                         is UserRole.Administration 
                                                                                         && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: false, delete: false, copy: false));
                break;
            // Identical to GlassFittingReport, so both report screens behave the same for every
            // role and mode.
            case Component.GlassFittingReportLegacy:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Row details, row delete, grid select and grid edit all need Administration in Full
            // mode; only grid delete also admits Warehouse.
            case Component.GlassFittingPrices:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: userRole is UserRole.Administration 
                                                                                                    && displayMode is ComponentDisplayMode.Full, deleteVisible: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full);
                // Worked case: Warehouse in Full mode gets select false, edit false and delete
                // true. Outside Full mode, all three are false for every role.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                                                                                                                   is UserRole.Administration 
                                                                                                                   && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                                                                                                                        is UserRole.Administration
                                                                                                                                                                        or UserRole.Warehouse 
                                                                                                                                                                        && displayMode is ComponentDisplayMode.Full, copy: false));

                break;
                
            // Row details and delete admit Warehouse in Full mode, but in the grid Warehouse gains
            // delete only, not select or edit.
            case Component.GlassSheets:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: userRole is UserRole.Administration 
                                                                                                    or UserRole.Warehouse 
                                                                                                    && displayMode is ComponentDisplayMode.Full, deleteVisible: 
                    userRole is UserRole.Administration 
                    or UserRole.Warehouse 
                    && displayMode is ComponentDisplayMode.Full);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         or UserRole.Warehouse 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));

                break;
            
            // Only the row actions are built and Grid stays null, so callers must not expect a
            // grid for this screen.
            case Component.Statement:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false);
                break;

            case Component.IncomeStatementAll:
                // Adding an entry is open to Administration or Accounting, as on the other income
                // statement screens.
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: userRole 
                    is UserRole.Administration 
                    or UserRole.Accounting);
                // The grid uses the standard Administration-and-Full test. Accounting sees the row
                // delete in any mode but never gets grid delete or edit here.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // The same settings as IncomeStatementAll and IncomeStatementGeneral: row delete for
            // Administration or Accounting in any mode, and the standard grid.
            case Component.IncomeStatementDate:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: userRole 
                    is UserRole.Administration 
                    or UserRole.Accounting);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Third copy of the income statement settings; keeping the three cases in step is
            // manual, since each has its own body.
            case Component.IncomeStatementGeneral:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: userRole 
                    is UserRole.Administration 
                    or UserRole.Accounting);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Unlike the other income statement screens, row delete is off for every role, yet the
            // grid keeps the standard test, so Administration in Full mode still has grid delete.
            case Component.IncomeStatementDetails:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Fixed row view and details with no row delete, plus the standard
            // Administration-and-Full grid.
            case Component.PayrollDetails:                    
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Row delete admits Accounting in any mode, while grid delete admits only
            // Administration in Full mode. So Accounting in Full mode gets the row delete and not
            // the grid delete.
            case Component.PayrollPeriods:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: userRole 
                    is UserRole.Administration 
                    or UserRole.Accounting);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // The same combination as CustomerReport and SellersReport: fixed view and details, no
            // row edit or delete, and the standard grid.
            case Component.ProcessErrorReport:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Only an action object is built, and it is the one case that passes processOrder as
            // true; Grid stays null.
            case Component.ProcessOrders:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: null, processOrder: true);
                break;
                
            // Custom actions are shown to every role. Grid edit needs Administration in Full mode,
            // and grid delete and row delete are off for everyone.
            case Component.Sales:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false, customActionsVisible: true);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: false, copy: false));
                break;
                
            // Identical to Sales, so both screens give the same flags for every role and mode.
            case Component.SalesLegacy:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false, customActionsVisible: true);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: false, copy: false));
                break;
                
            // These are the only cases that build a grid without an action object. Action stays
            // null, while the grid enables edit for every role with no selection or delete.
            case Component.SaleNoteLegacy:
            case Component.SaleNote:
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: true, delete: false, copy: false));
                break;
                
            // Fixed view and details with the standard grid, the same as CustomerReport.
            case Component.SellersReport:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: false);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Row delete admits Administration or Warehouse in every mode, whereas grid edit and
            // delete admit them only in Full mode, and grid select is for Administration in Full
            // mode only.
            case Component.Suppliers:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true, deleteVisible: userRole 
                    is UserRole.Administration 
                    or UserRole.Warehouse);
                // Worked case: Warehouse outside Full mode gets the row delete but select, edit
                // and delete all false in the grid.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                                                                                                                   is UserRole.Administration 
                                                                                                                   or UserRole.Warehouse 
                                                                                                                   && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                                                                                                                        is UserRole.Administration 
                                                                                                                                                                        or UserRole.Warehouse 
                                                                                                                                                                        && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
                
            // Both components get an action object built from four false arguments and no grid, so
            // no row action flag passed here is on for any role.
            case Component.SystemsLegacy:
            case Component.Systems:
                Action = new ComponentAction(false, false, false, false);
                break;
            
            // Row delete is for Administration in any mode. Grid edit accepts Warehouse too in
            // Full mode, but grid select and delete do not. So Warehouse in Full mode can edit
            // grid rows and nothing more.
            case Component.TemperedPrices:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true,
                    deleteVisible: userRole is UserRole.Administration);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                  && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    or UserRole.Warehouse && displayMode is ComponentDisplayMode.Full,
                    delete: userRole is UserRole.Administration
                            && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
            
            // Row delete is for Administration only, in any mode, while grid delete also admits
            // Warehouse in Full mode. Grid edit and select stay Administration-only in Full mode.
            case Component.Users:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: true,
                    deleteVisible: userRole is UserRole.Administration);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                                                                                          && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, delete: userRole 
                                                                         is UserRole.Administration 
                                                                         or UserRole.Warehouse 
                                                                         && displayMode is ComponentDisplayMode.Full, copy: false));
                break;
            // This is the only case that passes disaggregatedMeasureValues as true; every row
            // action flag is off.
            case Component.DisaggregatedMeasureValues:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false), disaggregatedMeasureValues: true );
                // Copy is the only grid option that can be on, for Administration in Full mode,
                // and selection is off for everyone.
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full));
                break;
            
            // Same settings as FrostedGlassPrices: no row actions, and only Administration in Full
            // mode can select and copy grid rows. Create, edit and delete stay off for everyone.
            case Component.CutToSizePrices:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));

                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                                                                                                                   is UserRole.Administration 
                                                                                                                   && displayMode is ComponentDisplayMode.Full));

                break;
            
            case Component.FrostedGlassPrices:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));

                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                                                                                                                   is UserRole.Administration 
                                                                                                                   && displayMode is ComponentDisplayMode.Full));

                break;
            
            // Same settings as ExtraPrices: view is the only row action for every role, and grid
            // select and copy need Administration in Full mode.
            case Component.MaquilaPrices:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: false, deleteVisible: false);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                                                                                                                   is UserRole.Administration 
                                                                                                                   && displayMode is ComponentDisplayMode.Full));
                
                break;
            
            case Component.ExtraPrices:
                Action = new ComponentAction(viewVisible: true, editVisible: false, detailsVisible: false, deleteVisible: false);
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: userRole is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                                                                                                                   is UserRole.Administration 
                                                                                                                   && displayMode is ComponentDisplayMode.Full));
                break;
            
            // ChangesTable, NoteChangedC, OrdersChangedC and GeneralTableChanges share identical
            // settings in separate bodies: no row actions, no selection, and copy only for
            // Administration in Full mode.
            case Component.ChangesTable:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full));
                break;
            
            // Identical to ChangesTable; the only flag that varies is grid copy.
            case Component.NoteChangedC:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full));

                break;
            
            // Identical to ChangesTable and NoteChangedC.
            case Component.OrdersChangedC:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full));

                break;

            // Identical to the other change-table cases above.
            case Component.GeneralTableChanges:
                Action = new ComponentAction(viewVisible: false, editVisible: false, detailsVisible: false, deleteVisible: false, customActionsVisible: false, el: new ActionOptions(operationsVisible: false, opciones: false));
                Grid = new ComponentGrid(columnChooser: true, savingState: true, select: false, options: new GridOptions(create: false, edit: false, delete: false, copy: userRole 
                    is UserRole.Administration 
                    && displayMode is ComponentDisplayMode.Full));
                break;

            // Reached for any component value that has no case, including a number cast to
            // Component that matches no defined member. Construction then fails before the object
            // exists, so a new component must get a case here to be usable.
            default:
                throw new ArgumentOutOfRangeException(nameof(component), component, null);
        }
    }
}
