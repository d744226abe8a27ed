using Blazor.Extensions.Canvas.Canvas2D;
using TelriRo.Core.Support.Systems;

namespace TelriRo.Web.Shared.Systems;

public partial class SystemGenerator
{
	private readonly List<Canvas2DContext> _ctx = new ();
	
	private List<SystemModel> _systemModels = new ();

	private bool IsOfSystemType(SystemModel i)
		=> i.Type == SystemType;


	private bool HasSystemModelId(SystemModel i) 
		=> i.Id == SystemModelId;
}
