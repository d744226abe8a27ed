/*
 * Supplier row with contact fields and a nullable numeric Type, with no captions or formats.
 */
using System;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views;
 
 public class SupplierView : ViewModel
 {
	 public string Name { get; set; }
	 
	 public string Phone { get; set; }
	 
	 public string Email { get; set; }
	 
	 public string Rfc { get; set; }
	 public int? Type { get; set; }

 }
