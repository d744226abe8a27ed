using Havit.Blazor.Components.Web.Bootstrap;
using iText.Layout.Element;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Services
{
    /// <summary>
    /// Client-side access to the server API, plus the date, logo and token helpers used across
    /// pages.
    /// </summary>
    public interface IDataService
    {
        /// <summary>
        /// Selects which database later requests target, so it must be called before data calls
        /// that depend on it.
        /// </summary>
        void SetDatabase(string dbName);
        /// <summary>
        /// The nullable result allows a third state besides valid and invalid.
        /// </summary>
        Task<bool?> CheckToken();
        /// <summary>
        /// forceRefresh skips any previously obtained date and asks again.
        /// </summary>
        Task<DateTime> GetDate(bool forceRefresh = false);
        DateTime GetLocalDate();
        /// <returns>Logo as iText.Layout.Element.Image</returns>
        Task<Image> GetLogo();
        Task<string> GetFirebaseToken();
        /// <summary>
        /// (GET) Server side method that will retrieve an item from the database.
        /// </summary>
        /// <param name="query">Query string to add filters from the client</param>
        /// <returns>Task as TItem</returns>
        Task<TItem> Get<TItem>(int? id = null, string query = null);
        /// <summary>
        /// Paging comes from the grid request; query is an optional key and value pair, and
        /// extraQuery is appended as raw text.
        /// </summary>
        Task<PagedResult<TView>> Get<TView>(GridDataProviderRequest<TView> request, int pageSize = 10, (string, string)? query = null, string extraQuery = null);
        Task<PagedResult<TView>> Get<TView>(string orderBy, int pageSize = 10, int page = 1, (string, string)? query = null, string extraQuery = null);
        /// <summary>
        /// Requests pages of TView but returns them as TResult.
        /// </summary>
        Task<PagedResult<TResult>> Get<TResult, TView>(string orderBy, int pageSize = 10, int page = 1, (string, string)? query = null, string extraQuery = null);
        /// <summary>
        /// (POST) Server side method that will take a TView object and trasnform it into a TItem to
        /// save it to the database. If the TView object is a TItem model, just return the saved TItem;
        /// A refusal's notification names the record as <paramref name="name"/>, as its success message does.
        /// </summary>
        Task<TItem1> Post<TItem1, TItem2>(TItem2 item, string name = null) ;
        Task<TItem> Post<TItem>(TItem item, string name = null);
        /// <summary>
        /// (PUT) Server side method that will update an existing model from the database.
        /// Return false if resouce not found.
        /// </summary>
        /// <param name="query">Query string to filters from the client</param>
        /// <returns>Task as bool stating if resource was found in the database</returns>
        Task<bool> Put<TItem>(TItem item, string query = null, string name = null);
        /// <summary>
        /// (DELETE) Server side method that will soft-delete an existing model from the database.
        /// Return false if resource not found.
        /// </summary>
        /// <returns>Task as bool stating if resource was found in the database</returns>
        Task<bool> Delete<TItem>(int? id, string name = null);
        /// <summary>
        /// ClearAuthToken and AddAuthToken change the token sent with later requests.
        /// </summary>
        void ClearAuthToken();
        void AddAuthToken(string token);
    }
}
