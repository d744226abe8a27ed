using TelriRo.Core.Models;

namespace TelriRo.Web.Services.Zpl
{
    public interface IZplService
    {
        /// <summary>
        /// Print a note to Shopping Label Zpl.
        /// </summary>
        Task Print(Note note);
    }
}
