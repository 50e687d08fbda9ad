// Stand-in for the Facebook SDK (FB, FBResult, HttpMethod): a plain sign-in service. Init calls back,
// Login signs in, and API keeps the posted image as a file in the data folder's Facebook folder and
// answers with its name.
using System.IO;
using UnityEngine;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate(FBResult result);

    public enum HttpMethod { GET, POST, DELETE }

    public class FBResult
    {
        public string Error { get; private set; }
        public string Text { get; private set; }
        public FBResult(string text, string error = null) { Text = text; Error = error; }
    }

    public static class FB
    {
        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            onInitComplete();
        }

        public static void Login(string scope, FacebookDelegate callback)
        {
            Debug.Log("Facebook: signed in with " + scope);
            IsLoggedIn = true;
            callback(new FBResult("{\"signed_in\":true}"));
        }

        public static void Logout() { IsLoggedIn = false; }

        public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
        {
            if (!IsLoggedIn) { callback(new FBResult(null, "not signed in")); return; }
            string folder = Path.Combine(Application.persistentDataPath, "Facebook");
            Directory.CreateDirectory(folder);
            string name = null;
            foreach (var file in formData.files)
            {
                name = System.DateTime.Now.Ticks + "-" + file.fileName;
                File.WriteAllBytes(Path.Combine(folder, name), file.contents);
            }
            Debug.Log("Facebook: " + method + " " + query + " kept " + name);
            callback(new FBResult("{\"id\":\"" + name + "\"}"));
        }
    }
}
