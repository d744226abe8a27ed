/*
 * Holds one nullable Total together with the Id and IsActive from ViewModel.
 */
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views;
 
 public class TotalView : ViewModel
 {
			public float? Total { get; set; }
 }
