/*
 * Dated total row with two required settable fields and no display metadata.
 */
using System;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views;
 
 public class StatementGlassFittingView : ViewModel
 {
	 public required DateTime Date { get; set; }
	 public required float Total { get; set; }
 }
