/*
 * Opens a session on ADDISON aConnect in the constructor and closes it in Dispose. Every request
 * in between puts the session string in front of its path. The read methods fetch batches, account
 * postings and a trial balance for one client. ImportFibu writes the valid rows of a batch to a
 * semicolon-separated file and posts that file's text as a new batch. Use the class in a using
 * block so the closing DELETE is sent.
 */
using Ralvitix.AddisonToKK.Models.Addison;
using Ralvitix.LogikCS.Tools;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Ralvitix.AddisonToKK
{
    /// <summary>Eine Sitzung auf ADDISON aConnect mit dem Zugang der Firma.</summary>
    public class Finanzbuchhaltung : IDisposable
    {
        private readonly string _sitzung;

        public Finanzbuchhaltung(string login, string passwort)
        {
            // The POST answer is deserialized as a JSON string and kept as the session key. If the
            // request fails, the constructor throws, and there is no session to close.
            _sitzung = Http.Senden<string>(BasisUrl, "POST", "sitzung", new { Login = login, Passwort = passwort });
        }

        private static string BasisUrl => ConfigurationManager.AppSettings["AddisonBaseUrl"];

        private T Abrufen<T>(string methode, string pfad, object daten = null)
        {
            return Http.Senden<T>(BasisUrl, methode, $"{_sitzung}/{pfad}", daten);
        }

        public List<Buchungsstapel> GetBuchungsStapelListe(int kundenNummer, DateTime wirtschaftsjahrStart) =>
            Abrufen<List<Buchungsstapel>>("GET", $"mandanten/{kundenNummer}/stapel?wj={wirtschaftsjahrStart:yyyy-MM-dd}");

        public Buchungsstapel GetBuchungsStapel(int kundenNummer, long objektId, bool nurKopfdaten) =>
            Abrufen<Buchungsstapel>("GET", $"mandanten/{kundenNummer}/stapel/{objektId}?nurKopfdaten={nurKopfdaten}");

        /// <summary>Die Buchungen eines Kontos (null: aller Konten) im Zeitraum.</summary>
        public List<KontoBuchung> GetKontoBuchungen(int kundenNummer, int? konto, DateTime von, DateTime bis) =>
            Abrufen<List<KontoBuchung>>("GET", $"mandanten/{kundenNummer}/kontobuchungen?konto={konto}&von={von:yyyy-MM-dd}&bis={bis:yyyy-MM-dd}");

        public List<SuSaZeile> GetSummenUndSaldenliste(int kundenNummer, DateTime von, DateTime bis) =>
            Abrufen<List<SuSaZeile>>("GET", $"mandanten/{kundenNummer}/susa?von={von:yyyy-MM-dd}&bis={bis:yyyy-MM-dd}");

        /// <summary>Schreibt die gültigen Zeilen als Importdatei nach TempPfad und übergibt sie ADDISON als neuen Stapel.</summary>
        public ImportReturn ImportFibu(Buchungsstapel stapel)
        {
            // Every property of Buchungssatz that is not a bool becomes a column, in GetProperties
            // order. The flags isAutomatik, IsEingabe and IsValidPos stay out of the file. The
            // header line names the columns.
            var spalten = typeof(Buchungssatz).GetProperties().Where(p => p.PropertyType != typeof(bool)).ToList();
            // Only rows flagged IsValidPos are exported. The log line below compares their count
            // with the full count.
            var gueltige = stapel.AddisonDatensaetze.Where(x => x.IsValidPos).ToList();
            var zeilen = new List<string> { string.Join(";", spalten.Select(p => p.Name)) };
            // Dates are written as yyyy-MM-dd. Other values use the invariant culture, so a Betrag
            // of 12.5 is written as 12.5, not 12,5. Semicolons inside texts become commas so they
            // cannot split a column. Null values give empty fields.
            zeilen.AddRange(gueltige.Select(satz => string.Join(";", spalten.Select(p => p.GetValue(satz) is DateTime datum
                ? datum.ToString("yyyy-MM-dd")
                : Convert.ToString(p.GetValue(satz), CultureInfo.InvariantCulture)?.Replace(";", ",")))));
            // The timestamp, accurate to the second, keeps the file apart from earlier imports.
            // Two imports for the same client within one second write to the same file.
            var datei = Path.Combine(stapel.TempPfad, $"Import_{stapel.KundenNummer}_{DateTime.Now:yyyyMMdd_HHmmss}.csv");
            File.WriteAllLines(datei, zeilen, Encoding.UTF8);

            // The file is read back and sent as raw text, because Http.Senden uploads a string as
            // it is instead of serializing it to JSON. The batch name is escaped for the query.
            var ergebnis = Abrufen<ImportReturn>("POST", $"mandanten/{stapel.KundenNummer}/import?name={Uri.EscapeDataString(stapel.Name)}",
                File.ReadAllText(datei, Encoding.UTF8));
            // For example, 45 rows with 40 valid give "40 von 45 Zeilen übergeben.", followed by
            // the booking count ADDISON returns in ZaehlerBuchungen.
            ergebnis.LogMeldungen.AppendLine($"Importdatei {datei}: {gueltige.Count} von {stapel.AddisonDatensaetze.Count} Zeilen übergeben.");
            ergebnis.LogMeldungen.Append($"Stapel \"{stapel.Name}\": {ergebnis.ZaehlerBuchungen} Buchungen übernommen.");
            return ergebnis;
        }

        public void Dispose()
        {
            // Ends the session on the server. The answer is read as bool, and a failed request
            // throws out of Dispose.
            Http.Senden<bool>(BasisUrl, "DELETE", $"sitzung/{_sitzung}");
        }
    }
}
