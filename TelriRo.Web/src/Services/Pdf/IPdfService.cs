using TelriRo.Core.Models;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Services.Pdf
{
    public interface IPdfService
    {
        /// <summary>
        /// Prints a list of view models to PDF; titleArgs are formatted into the document title.
        /// </summary>
        Task Print(IEnumerable<IViewModel> data, params object[] titleArgs);

        /// <summary>
        /// Print a note to Shopping Label PDF.
        /// </summary>
        Task Print(Note note, PrintOption option);
    }
}
