// Stand-in for itext7's iText.Layout.Renderer.IRenderer (not served here): what lays an element out
// and draws it; each further part of an element split over pages gets the next renderer.
namespace iText.Layout.Renderer;

public interface IRenderer
{
    IRenderer GetNextRenderer();
}
