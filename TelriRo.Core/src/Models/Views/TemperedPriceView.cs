using System;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views;
 
 /// <summary>
 /// Price row identified by a Type text and a nullable Thickness and Process. It holds three
 /// numbered pairs of normal and template prices.
 /// </summary>
 public class TemperedPriceView : ViewModel
 {
	 public string Type { get; set; }
	 
	 public int? Thickness { get; set; }
	 
	 public int? Process { get; set; }
	 
	 /// <summary>
	 /// Suffixes 1 to 3 pair each NormalPrice with the TemplatePrice of the same number, and any of
	 /// the six may be null.
	 /// </summary>
	 public float? NormalPrice1 { get; set; }
	 
	 public float? TemplatePrice1 { get; set; }
	 
	 public float? NormalPrice2 { get; set; }
	 
	 public float? TemplatePrice2 { get; set; }
	 
	 public float? NormalPrice3 { get; set; }
	 
	 public float? TemplatePrice3 { get; set; }

	 /// <summary>
	 /// Display text only; Selector builds it from Type and Thickness.
	 /// </summary>
	 [NotMapped]
	 public string? Specs { get; set; }
 }
