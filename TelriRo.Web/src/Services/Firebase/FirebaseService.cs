/*
 * Builds a Firestore database handle and a Firebase Storage client from configuration on first
 * use, caches both in fields, and then uploads browser-picked files and hands out a Firestore
 * document reference. Firestore authenticates with a service-account key file and the
 * "Firebase:ProjectId" setting. Storage signs in with the email and password under "Firebase:Auth"
 * and writes into the "Firebase:StorageBucket" bucket.
 */
using Microsoft.AspNetCore.Components.Forms;
using Google.Cloud.Firestore;
using Microsoft.Extensions.Configuration;
using System.IO;
using System.Threading.Tasks;
using Firebase.Auth;
using Firebase.Storage;
using Google.Apis.Auth.OAuth2;
using Google.Cloud.Firestore.V1;

namespace TelriRo.Web.Services.Firebase
{
    public class FirebaseService:IFirebaseService
    {
        private readonly IConfiguration _configuration;
        private FirestoreDb _firestoreDb;
        private FirebaseStorage _storage;

        public FirebaseService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        private FirestoreDb ProvideFirestore()
        {
            // After the first call the cached handle is returned, so the key file is read and the
            // client built only once per service instance.
            if (_firestoreDb is not null)
            {
                return _firestoreDb;
            }

            var builder = new FirestoreClientBuilder
            {
                Credential= GoogleCredential.FromFile("service-account.json")
            };

            var client = builder.Build();
            _firestoreDb = FirestoreDb.Create(_configuration.GetSection("Firebase")["ProjectId"], client);
            return _firestoreDb;
        }

       /// <summary>
       /// Signs in once and caches the storage client; the token factory refreshes that sign-in's
       /// token when it has expired.
       /// </summary>
       private async Task<FirebaseStorage> ProvideStorage()
       {
           if (_storage is not null)
           {
               return _storage;
           }

           var credentials = _configuration.GetSection("Firebase:Auth");
           var authLink = await new FirebaseAuthProvider(new FirebaseConfig(credentials["ApiKey"]))
                         .SignInWithEmailAndPasswordAsync(credentials["Email"], credentials["Password"]);
           // The token factory runs whenever the storage client needs a token, so uploads made
           // long after the one sign-in still send a refreshed token.
           _storage = new FirebaseStorage(_configuration.GetSection("Firebase")["StorageBucket"], new FirebaseStorageOptions
           {
               AuthTokenAsyncFactory = async () => (await authLink.GetFreshAuthAsync()).FirebaseToken,
               ThrowOnCancel = true
           });

           return _storage;
       }

        public async Task<string> UploadPicture(InputFileChangeEventArgs args, int id)
        {
            var storage = await ProvideStorage();
            // The object name is the id plus the picked file's extension, so id 42 with "door.png"
            // goes to "glass-fittings/42.png". The stream allows at most 5242880 bytes (5 MiB),
            // and reading a larger file throws.
            var addedFile = await storage.Child("glass-fittings")
                .Child($"{id}{Path.GetExtension(args.File.Name)}")
                .PutAsync(args.File.OpenReadStream(5242880));

            // The awaited upload task yields a string, and that string is passed straight back to
            // the caller.
            return addedFile;
        }

        public DocumentReference AutoUpdate()
        {
            var db = ProvideFirestore();
            // This only builds a reference from the path "auto_update", and no read or write
            // happens until the caller uses it.
            return db.Document("auto_update");
        }
    }
}
