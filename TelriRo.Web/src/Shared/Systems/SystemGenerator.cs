/*
 * Holds one drawing context per canvas layer and the list of loaded system models, with two
 * predicates that match a model against the component's SystemType and SystemModelId, usable as
 * filters over that list.
 */
using TelriRo.Core.Models;
using Blazor.Extensions.Canvas.Canvas2D;
using TelriRo.Core.Support.Systems;

namespace TelriRo.Web.Shared.Systems;

public partial class SystemGenerator
{
	/// <summary>
	/// One drawing context per layer, looked up by casting a CanvasContext value to int. The
	/// list order must therefore match the enum's numeric values. A missing entry throws
	/// ArgumentOutOfRangeException, and a misordered one paints onto the wrong layer.
	/// </summary>
	private readonly List<Canvas2DContext> _ctx = new ();
	
	private List<SystemModel> _systemModels = new ();

	private bool IsOfSystemType(SystemModel i)
		=> i.Type == SystemType;


	private bool HasSystemModelId(SystemModel i) 
		=> i.Id == SystemModelId;
}
