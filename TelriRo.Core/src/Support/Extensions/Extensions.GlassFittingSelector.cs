using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions {
	public static partial class Extensions {


		/// <summary>Vratí zvolenou property objektu. Pokud property obsahuje null, vrátí něco jako '(neuvedeno)'.</summary>
		public static string Selector(this SaleOrderGlassFitting value, string propertyName) => propertyName switch {
			"GlassFitting.Key" => value.GlassFitting.Selector(nameof(GlassFitting.Key)),
			"GlassFitting.Name" => value.GlassFitting.Selector(nameof(GlassFitting.Name)),
			"GlassFitting.Picture" => value.GlassFitting?.Picture ?? IxteTec.NoImageLinkBase64,
			"GlassFittingBrand.Name" => value.GlassFitting?.GlassFittingBrand?.Selector(nameof(GlassFittingBrand.Name)),

			_ => ((ISaleOrderModel)value).Selector(propertyName: propertyName)
		} ?? GetDisplayValue(Shared.NotApplicable);
	}
}
