using System;
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views;
 
 /// <summary>
 /// Row for the sellers report with settable fields captioned through ModelLocalizer at orders 1 to
 /// 5. Date uses the d format, Total uses c2, and Tenant declares TenantId through EnumDataType.
 /// </summary>
 public class SellersReportView : ViewModel
 {
	 /// <summary>
	 /// Shown under the NoteNumber caption.
	 /// </summary>
	 [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.NoteNumber), Order = 1)]
	 public int? NoteId { get; set; }

	 [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Date_Label), Order = 2)]
	 [Format("d")]
	 public DateTime Date { get; set; }

	 /// <summary>
	 /// Uses the generic Name_Label caption.
	 /// </summary>
	 [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Name_Label), Order = 3)]
	 public string? Employee { get; set; }

	 [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Total_Label), Order = 4)]
	 [Format("c2")]
	 public float? Total { get; set; }

	 /// <summary>
	 /// Tenant is not nullable, so a row that never sets it reports default(TenantId).
	 /// </summary>
	 [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.TenantId_Label), Order = 5)]
	 [EnumDataType(typeof(TenantId))]
	 public TenantId Tenant { get; set; }

 }
