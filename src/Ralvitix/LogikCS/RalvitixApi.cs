/*
 * Clients for the GalviTec API. ApiBasis sends each request through Http.Senden on a pool thread
 * and adds the token from the LoginDaten it was built with. Anmelden must run first, because it is
 * what writes the token into that LoginDaten. Clients built from the same instance send the token
 * from then on. The derived classes each map their methods to a verb and path: firm clients,
 * statistics, help texts, staff, and pay types and pay lists.
 */
using Newtonsoft.Json.Linq;
using Ralvitix.LogikCS.Tools;
using Ralvitix.ModelsCS;
using Ralvitix.ModelsCS.GlobalRalvitixApi;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;

namespace Ralvitix.LogikCS.RalvitixApi
{
    /// <summary>Grundlage der Clients der GalviTec-API; jeder Aufruf trägt das Token der Anmeldung.</summary>
    public abstract class ApiBasis
    {
        private readonly LoginDaten _login;

        protected ApiBasis(LoginDaten login)
        {
            _login = login;
        }

        private static string BasisUrl => ConfigurationManager.AppSettings["RalvitixApiBaseUrl"];

        protected Task<T> Abrufen<T>(string methode, string pfad, object daten = null)
        {
            // Task.Run moves the blocking WebClient call off the calling thread. The token is read
            // when the task runs, so a client built before Anmelden still sends a token set later.
            // With no login or no token, no Token header is sent.
            return Task.Run(() => Http.Senden<T>(BasisUrl, methode, pfad, daten, _login?.Token));
        }

        /// <summary>Meldet an; liefert die Firma und setzt das Token. Falsche Anmeldung: WebException (401).</summary>
        public static Firmen Anmelden(LoginDaten login)
        {
            // Anmelden is static and sends no token. The answer is parsed as a JObject so that
            // both Token and Firma can be taken from it.
            var antwort = Http.Senden<JObject>(BasisUrl, "POST", "login", new { login.Benutzer, login.Passwort });
            // This writes into the caller's object, which is how later clients get the token. A
            // missing Token field leaves it null.
            login.Token = (string)antwort["Token"];
            return antwort["Firma"].ToObject<Firmen>();
        }
    }

    public class FirmenKunden : ApiBasis
    {
        public FirmenKunden(LoginDaten login) : base(login) { }

        public Task<List<FirmenKundenApiReturn>> GetFirmenKundenAsync(long firmenId) =>
            Abrufen<List<FirmenKundenApiReturn>>("GET", $"firmen/{firmenId}/kunden");

        /// <summary>
        /// The Stammdaten carry the client's fiscal years as Start/Ende pairs.
        /// </summary>
        public Task<FirmenKundenStammdaten> GetFirmenKundeStammdatenAsync(long firmenId, string kundenNummer) =>
            Abrufen<FirmenKundenStammdaten>("GET", $"firmen/{firmenId}/kunden/{kundenNummer}/stammdaten");
    }

    public class Statistik : ApiBasis
    {
        public Statistik(LoginDaten login) : base(login) { }

        /// <summary>
        /// Posts one counter record, and the answer is read as bool.
        /// </summary>
        public Task<bool> SetStatistikZaehlerAsync(Zaehler zaehler) => Abrufen<bool>("POST", "statistik", zaehler);
    }

    public class Hilfe : ApiBasis
    {
        public Hilfe(LoginDaten login) : base(login) { }

        /// <summary>
        /// The key and language go into the path as given.
        /// </summary>
        public Task<string> GetHilfeTextAsync(string schluessel, string sprache) => Abrufen<string>("GET", $"hilfe/{schluessel}/{sprache}");
    }

    public class Personal : ApiBasis
    {
        public Personal(LoginDaten login) : base(login) { }

        public Task<List<PersonalApiReturn>> GetPersonalAsync(string kundenNummer) =>
            Abrufen<List<PersonalApiReturn>>("GET", $"kunden/{kundenNummer}/personal");
    }

    public class Lohn : ApiBasis
    {
        public Lohn(LoginDaten login) : base(login) { }

        public Task<List<Lohnart>> GetAlleLohnartenAsync() => Abrufen<List<Lohnart>>("GET", "lohnarten");

        public Task<List<LohnartEinheit>> GetLohnartEinheitenAsync() => Abrufen<List<LohnartEinheit>>("GET", "lohnarteinheiten");

        /// <summary>
        /// This method and CreateLohnlisteAsync read the answer as a long.
        /// </summary>
        public Task<long> CreateLohnartAsync(Lohnart lohnart) => Abrufen<long>("POST", "lohnarten", lohnart);

        public Task<List<LohnListeApiReturn>> GetAlleLohnlistenFuerKundenAsync(string kundenNummer) =>
            Abrufen<List<LohnListeApiReturn>>("GET", $"kunden/{kundenNummer}/lohnlisten");

        public Task<List<Lohnart>> GetListenInhaltAsync(long listenId) => Abrufen<List<Lohnart>>("GET", $"lohnlisten/{listenId}/inhalt");

        /// <summary>
        /// The name is free text, so it is escaped for the query.
        /// </summary>
        public Task<bool> CheckLohnlisteVorhandenAsync(long firmenKundenId, string name) =>
            Abrufen<bool>("GET", $"lohnlisten/vorhanden?kunde={firmenKundenId}&name={Uri.EscapeDataString(name)}");

        public Task<long> CreateLohnlisteAsync(LohnListeApiReturn liste) => Abrufen<long>("POST", "lohnlisten", liste);

        /// <summary>
        /// The list id goes into the path and is also sent in the body.
        /// </summary>
        public Task<bool> AddLohnartToFirmenKundenListeAsync(LohnlisteLohnart inhalt) =>
            Abrufen<bool>("POST", $"lohnlisten/{inhalt.FirmenKundenLohnlistenId}/inhalt", inhalt);

        /// <summary>
        /// By their paths, this call empties a list, while DeleteFirmenKundenLohnlisteAsync removes
        /// the list itself. Both take the same id.
        /// </summary>
        public Task<bool> DeleteListenInhaltAsync(long listenId) => Abrufen<bool>("DELETE", $"lohnlisten/{listenId}/inhalt");

        public Task<bool> DeleteFirmenKundenLohnlisteAsync(long listenId) => Abrufen<bool>("DELETE", $"lohnlisten/{listenId}");
    }
}
