/*
 * Builds the rows of a grid that shows what changed in a note. The data provider takes the
 * externally selected NoteChanged item and deserializes its stored JSON snapshot of the note. It
 * renders the recorded differences as before and after HTML lists, then adds rows for a
 * deactivated note and for orders that have no Id yet. SerializedList renders one side of the
 * differences and resolves order-deactivation paths against the snapshot. AddingOrder renders
 * fixed one-line messages, and Encode HTML-escapes the names, paths and values placed into that
 * markup.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json;
using ObjectsComparer;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Report.Tabs;
public partial class NoteChangedC : GridComponent<OrdersChangedView, NoteChanged>
{
	[Inject]
	public required ILocalizer Localizer { get; set; }

	/// <summary>
	/// Matches member paths such as "MeasureOrders[3].IsActive": group 1 is the collection name and
	/// group 2 the index into that collection of the snapshot.
	/// </summary>
	[GeneratedRegex(@"(CutToSizeOrders|MeasureOrders|GlassFittingOrders|GlassSheetOrders)\[(\d+)\]\.IsActive")]
	private static partial Regex OrdersRegEx();

	protected async Task<GridDataProviderResult<OrdersChangedView>> NoteChangedDataProvider(GridDataProviderRequest<OrdersChangedView> request)
	{

		// The grid only shows an item chosen elsewhere; without one the provider throws instead of
		// returning an empty page.
		NoteChanged noteChanged = (NoteChanged)(ExternalItemSelected ?? throw new InvalidOperationException());


		// The snapshot comes from SerializationNote and may deserialize to null, hence the
		// null-conditional check below.
		Note noteChangedd = JsonConvert.DeserializeObject<Note>(noteChanged.SerializationNote ?? string.Empty);



		List<OrdersChangedView> ordersChanged = new();

		if (noteChangedd?.Differences != null)
		{
			// All differences share a single row: PreviousOrder is rendered from Value1 and
			// OrderChanged from Value2.
			var orderChanged = new OrdersChangedView
			{
				Id = 0,
				PreviousOrder = SerializedList(noteChangedd.Differences ?? new(), true, noteChangedd),
				OrderChanged = SerializedList(noteChangedd.Differences ?? new(), false, noteChangedd),
				IsActive = true,
			};
			ordersChanged.Add(orderChanged);
		}

		// "is false" skips both a null Note and an active one; only a deactivated note gets the
		// row with Id -1, which shows the note-removed message in both columns.
		if (noteChanged.Note?.IsActive is false)
		{
			{
				var orderChanged = new OrdersChangedView
				{
					Id = -1,
					PreviousOrder = AddingOrder(true),
					OrderChanged = AddingOrder(true),
				};
				ordersChanged.Add(orderChanged);
			};

		}

		// Orders whose Id is still 0 count as added, and each yields one identical row; the
		// collections are visited in the order glass fitting, measure, glass sheet, cut-to-size.
		foreach (var order in noteChanged.Note?.GlassFittingOrders.Where(i => i.Id == 0) ?? new List<OrderGlassFitting>())
		{

			{
				var orderChanged = new OrdersChangedView
				{
					Id = 0,
					PreviousOrder = AddingOrder(false),
					OrderChanged = AddingOrder(false),
				};
				ordersChanged.Add(orderChanged);
			};
		}
		foreach (var order in noteChanged.Note?.MeasureOrders.Where(i => i.Id == 0) ?? new List<OrderMeasure>())
		{

			{
				var orderChanged = new OrdersChangedView
				{
					Id = 0,
					PreviousOrder = AddingOrder(false),
					OrderChanged = AddingOrder(false),
				};
				ordersChanged.Add(orderChanged);
			};
		}
		foreach (var order in noteChanged.Note?.GlassSheetOrders.Where(i => i.Id == 0) ?? new List<OrderGlassSheet>())
		{

			{
				var orderChanged = new OrdersChangedView
				{
					Id = 0,
					PreviousOrder = AddingOrder(false),
					OrderChanged = AddingOrder(false),
				};
				ordersChanged.Add(orderChanged);
			};
		}
		foreach (var order in noteChanged.Note?.CutToSizeOrders.Where(i => i.Id == 0) ?? new List<OrderCutToSize>())
		{

			{
				var orderChanged = new OrdersChangedView
				{
					Id = 0,
					PreviousOrder = AddingOrder(false),
					OrderChanged = AddingOrder(false),
				};
				ordersChanged.Add(orderChanged);
			};
		}


		// ApplyTo applies the grid's sorting and paging to the in-memory list; Task.FromResult
		// only wraps this synchronous result.
		return await Task.FromResult(request.ApplyTo(ordersChanged));
	}

	/// <summary>
	/// Emits one div and paragraph per difference inside a list wrapper; option picks Value1 when
	/// true and Value2 when false for plain property changes.
	/// </summary>
	public string SerializedList(IEnumerable<Difference> differences, bool option, Note note)
	{
		StringBuilder stringBuilder = new();

		stringBuilder.Append("<list>");
		foreach (Difference difference in differences)
		{
			System.Text.RegularExpressions.Match matchRuler = OrdersRegEx().Match(difference.MemberPath);

			stringBuilder.Append("<div class=\"list-group list-group-flush\">");

			stringBuilder.Append("<p>");

			// Example: "CutToSizeOrders[2].IsActive" gives "CutToSizeOrders" and "2", so the third
			// cut-to-size order of the snapshot is reported as removed with its Id and localized
			// concept. Option does not change this text, so both columns show the same message.
			if (matchRuler.Success)
			{
				switch (matchRuler.Groups[1].Value)
				{
					case "CutToSizeOrders":
						// With an empty collection the switch is left and the paragraph stays
						// empty.
						if (note.CutToSizeOrders.Count <= 0)
						{
							break;
						}

						if (!int.TryParse(matchRuler.Groups[2].Value, out int cts))
						{
							continue;
						}

						var cutToSize = note.CutToSizeOrders[cts];
						if (cutToSize is null)
						{
							break;
						}
						stringBuilder.Append("-> Se eliminó la orden: " + cutToSize.Id + " de: " + Encode(cutToSize.Selector(nameof(OrderCutToSize.Concept), Localizer)));
						break;
					case "MeasureOrders":
						if (note.MeasureOrders.Count <= 0)
						{
							break;
						}

						if (!int.TryParse(matchRuler.Groups[2].Value, out int m))
						{
							continue;
						}

						var measure = note.MeasureOrders[m];
						if (measure is null)
						{
							break;
						}

						stringBuilder.Append("-> Se eliminó la orden: " + measure.Id + " de: " + Encode(measure.Selector(nameof(OrderMeasure.Concept), Localizer)));
						break;
					case "GlassFittingOrders":
						if (note.GlassFittingOrders.Count <= 0)
						{
							break;
						}

						if (!int.TryParse(matchRuler.Groups[2].Value, out int gf))
						{
							continue;
						}

						var glassFitting = note.GlassFittingOrders[gf];
						if (glassFitting is null)
						{
							break;
						}

						stringBuilder.Append("-> Se eliminó orden: " + glassFitting.Id + " con herraje: " + Encode(glassFitting.GlassFitting?.Name));
						break;
					case "GlassSheetOrders":
						if (note.GlassSheetOrders.Count <= 0)
						{
							break;
						}

						if (!int.TryParse(matchRuler.Groups[2].Value, out int gs))
						{
							continue;
						}

						var glassSheet = note.GlassSheetOrders[gs];
						if (glassSheet is null)
						{
							break;
						}

						stringBuilder.Append("-> Se eliminó orden:" + glassSheet.Id + " de: " + Encode(glassSheet.GlassSheet?.GlassType?.Name));
						break;
					default:
						break;
				}
			}
			else
			{
				// Any other path is printed as "path: value", with both parts HTML-encoded; a null
				// value prints as nothing.
				stringBuilder.Append("-> " + Encode(difference.MemberPath) + ": ");

				stringBuilder.Append(Encode(option ? difference.Value1 : difference.Value2));
			}


			stringBuilder.Append("</p>");


			stringBuilder.Append("</div>");
		}

		stringBuilder.Append("</list>");

		return stringBuilder.ToString();
	}

	/// <summary>
	/// Null becomes an empty string before escaping, so callers can pass nullable chains such as
	/// GlassFitting?.Name.
	/// </summary>
	private static string Encode(object? value) => WebUtility.HtmlEncode(value?.ToString() ?? string.Empty);

	/// <summary>
	/// Wraps one fixed message in the same list markup that SerializedList uses: true gives the
	/// note-removed text, false the order-added text.
	/// </summary>
	static string AddingOrder(bool flag)
	{
		StringBuilder stringBuilder = new();

		stringBuilder.Append("<list>");
		stringBuilder.Append("<div class=\"list-group list-group-flush\">");

		stringBuilder.Append("<p>");

		if (flag)
		{
			stringBuilder.Append("-> Se eliminó nota");
		}
		else
		{
			stringBuilder.Append("-> Se agregó orden");
		}

		stringBuilder.Append("</p>");


		stringBuilder.Append("</div>");

		stringBuilder.Append("</list>");

		return stringBuilder.ToString();
	}
}
