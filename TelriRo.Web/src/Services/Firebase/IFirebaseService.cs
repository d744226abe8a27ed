/*
 * Contract to upload a picture from a Blazor file input for an integer id and get a Firestore
 * document reference.
 */
using Google.Cloud.Firestore;
using Microsoft.AspNetCore.Components.Forms;

namespace TelriRo.Web.Services.Firebase
{
    public interface IFirebaseService
    {
        Task<string> UploadPicture(InputFileChangeEventArgs args, int id);
        DocumentReference AutoUpdate();
    }
}
