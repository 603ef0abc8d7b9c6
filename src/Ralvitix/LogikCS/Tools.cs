/*
 * Small helpers: column letters, deleting and creating folders, and one generic JSON-over-HTTP
 * call. Both the GalviTec clients and the ADDISON session go through that call. Senden opens a
 * fresh WebClient for each request and returns the deserialized answer.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Ralvitix.LogikCS.Tools
{
    public static class Strings
    {
        /// <summary>Die Spaltenbuchstaben A bis Z.</summary>
        public static IEnumerable<string> Alphabet => Enumerable.Range('A', 26).Select(c => ((char)c).ToString());
    }

    public static class OrdnerUndDateien
    {
        public static void VerzeichnisLoeschen(string pfad)
        {
            if (Directory.Exists(pfad))
            {
                // Deletes the folder with all its contents. A missing folder is skipped instead of
                // throwing.
                Directory.Delete(pfad, true);
            }
        }

        public static void VerzeichnisAnlegen(string pfad)
        {
            // CreateDirectory does nothing if the folder exists, and it also creates missing
            // parent folders.
            Directory.CreateDirectory(pfad);
        }
    }

    /// <summary>JSON über HTTP zu den Diensten (GalviTec-API, ADDISON aConnect, SuSa-Kontrolle).</summary>
    public static class Http
    {
        public static T Senden<T>(string basis, string methode, string pfad, object daten = null, string token = null)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                if (token != null)
                {
                    client.Headers["Token"] = token;
                }
                // Trailing slashes on the base are trimmed, so the base and path join with exactly
                // one slash. The path itself should not start with one.
                var adresse = $"{basis.TrimEnd('/')}/{pfad}";
                // GET sends no body, so daten is ignored. Any other verb uploads daten: a string
                // as it is, such as the CSV from ImportFibu, and anything else as JSON, with null
                // sent as the text null.
                var antwort = methode == "GET"
                    ? client.DownloadString(adresse)
                    : client.UploadString(adresse, methode, daten as string ?? JsonConvert.SerializeObject(daten));
                // An error status reaches the caller as a WebException thrown by WebClient before
                // this line.
                return JsonConvert.DeserializeObject<T>(antwort);
            }
        }
    }
}
