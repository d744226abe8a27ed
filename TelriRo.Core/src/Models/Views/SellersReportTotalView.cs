/*
 * Holds one nullable Sum, which must be set when the object is created, even if only to null.
 */
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views;
 
 public class SellersReportTotalView : ViewModel
 {
		public required float? Sum { get; set; }
 }
