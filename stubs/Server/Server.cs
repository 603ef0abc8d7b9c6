// Stand-in-Server für die drei Dienste, die FenneFen anspricht, nur auf 127.0.0.1, Daten aus daten.json:
//  - GalviTec-API (/api):      Anmeldung, Mandanten und Stammdaten, Statistik-Zähler, Hilfetexte, Lohnarten und -listen, Personal
//  - ADDISON aConnect (/addison): Sitzung, Buchungsstapel, Import, Kontenblätter, Summen- und Saldenliste, aus den Buchungen errechnet
//  - SuSa-Kontrolle (/susa):   prüft eine SuSa nach einer Regel: ein Aktivkonto (Kontonummer unter 2000) darf keinen Haben-Saldo
//                              haben. Antwort: Id des Prüflaufs und xlsx mit einem Kommentar von "SuSa-Kontrolle" je Befund;
//                              /susa/ergebnis/{id} zeigt den Prüflauf als HTML-Seite.
// Änderungen (Importe, Listen, Lohnarten) bleiben nur im Speicher, solange der Server läuft.
using ClosedXML.Excel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace FenneFen.StandInServer
{
    public class Server
    {
        private const string SuSaAutor = "SuSa-Kontrolle";
        private readonly HttpListener _listener = new HttpListener();
        private readonly JObject _daten;
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly HashSet<string> _sitzungen = new HashSet<string>();
        private readonly Dictionary<Guid, JObject> _prueflaeufe = new Dictionary<Guid, JObject>();

        public Server(string datenDatei, int port)
        {
            _daten = Lesen(File.ReadAllText(datenDatei));
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public static void Main(string[] args)
        {
            var datei = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "daten.json");
            var server = new Server(datei, args.Length > 1 ? int.Parse(args[1]) : 5080);
            server.Starten();
            Console.WriteLine("Stand-in-Server läuft auf 127.0.0.1:" + (args.Length > 1 ? args[1] : "5080"));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Starten()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext kontext;
                    try { kontext = _listener.GetContext(); }
                    catch (Exception) { return; }
                    lock (_daten) Bearbeiten(kontext);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stoppen() => _listener.Close();

        private void Bearbeiten(HttpListenerContext kontext)
        {
            var anfrage = kontext.Request;
            string inhalt = new StreamReader(anfrage.InputStream, Encoding.UTF8).ReadToEnd();
            string typ = "application/json; charset=utf-8", text;
            try
            {
                var antwort = Weiterleiten(anfrage.HttpMethod, anfrage.Url.AbsolutePath, anfrage.QueryString, inhalt, anfrage.Headers["Token"]);
                if (antwort is string html && html.StartsWith("<"))
                {
                    typ = "text/html; charset=utf-8";
                    text = html;
                }
                else
                {
                    text = JsonConvert.SerializeObject(antwort);
                }
            }
            catch (UnauthorizedAccessException)
            {
                kontext.Response.StatusCode = 401;
                text = "\"nicht angemeldet\"";
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is KeyNotFoundException)
            {
                kontext.Response.StatusCode = 404;
                text = JsonConvert.SerializeObject(ex.Message);
            }
            var bytes = Encoding.UTF8.GetBytes(text);
            kontext.Response.ContentType = typ;
            kontext.Response.OutputStream.Write(bytes, 0, bytes.Length);
            kontext.Response.Close();
        }

        private object Weiterleiten(string methode, string pfad, NameValueCollection q, string inhalt, string token)
        {
            Match m = null;
            bool Ist(string verb, string muster) => verb == methode && (m = Regex.Match(pfad, "^" + muster + "$")).Success;
            string G(int i) => Uri.UnescapeDataString(m.Groups[i].Value);
            JObject Body() => Lesen(inhalt);

            // GalviTec-API
            if (Ist("POST", "/api/login"))
            {
                var anmeldung = Body();
                var firma = Liste("Firmen").FirstOrDefault(f => (string)f["Benutzer"] == (string)anmeldung["Benutzer"] && (string)f["Passwort"] == (string)anmeldung["Passwort"])
                    ?? throw new UnauthorizedAccessException();
                var neu = Guid.NewGuid().ToString();
                _tokens.Add(neu);
                return new JObject { ["Token"] = neu, ["Firma"] = firma };
            }
            if (pfad.StartsWith("/api/") && !_tokens.Contains(token ?? "")) throw new UnauthorizedAccessException();
            if (Ist("GET", @"/api/firmen/(\d+)/kunden"))
                return Liste("Mandanten").Where(x => (string)x["FirmenId"] == G(1)).Select(x => new JObject(((JObject)x).Properties().Where(p => p.Value.Type != JTokenType.Array)));
            if (Ist("GET", @"/api/firmen/\d+/kunden/(\w+)/stammdaten"))
                return new JObject { ["FirmenKundenStammdatenWirtschaftsjahre"] = Mandant(G(1))["Wirtschaftsjahre"] };
            if (Ist("POST", "/api/statistik")) { Liste("Zaehler").Add(Body()); return true; }
            if (Ist("GET", @"/api/hilfe/(\w+)/(\w+)")) return (string)_daten["Hilfetexte"][G(1)] ?? G(1);
            if (Ist("GET", "/api/lohnarten")) return Liste("Lohnarten");
            if (Ist("POST", "/api/lohnarten")) return Anlegen(Liste("Lohnarten"), Body());
            if (Ist("GET", "/api/lohnarteinheiten")) return Liste("LohnartEinheiten");
            if (Ist("GET", @"/api/kunden/(\w+)/lohnlisten"))
                return Liste("Lohnlisten").Where(x => (long)x["FirmenKundenId"] == (long)Mandant(G(1))["Id"]).Select(x => new JObject(((JObject)x).Properties().Where(p => p.Name != "Inhalt")));
            if (Ist("GET", "/api/lohnlisten/vorhanden"))
                return Liste("Lohnlisten").Any(x => (string)x["FirmenKundenId"] == q["kunde"] && (string)x["Name"] == q["name"]);
            if (Ist("POST", "/api/lohnlisten")) { var liste = Body(); liste["Inhalt"] = new JArray(); return Anlegen(Liste("Lohnlisten"), liste); }
            if (Ist("GET", @"/api/lohnlisten/(\d+)/inhalt"))
                return Lohnliste(G(1))["Inhalt"].OrderBy(x => (int)x["Sortierung"]).Select(x => Liste("Lohnarten").First(l => (string)l["Id"] == (string)x["LohnartenId"]));
            if (Ist("POST", @"/api/lohnlisten/(\d+)/inhalt")) { ((JArray)Lohnliste(G(1))["Inhalt"]).Add(Body()); return true; }
            if (Ist("DELETE", @"/api/lohnlisten/(\d+)/inhalt")) { Lohnliste(G(1))["Inhalt"] = new JArray(); return true; }
            if (Ist("DELETE", @"/api/lohnlisten/(\d+)")) { Lohnliste(G(1)).Remove(); return true; }
            if (Ist("GET", @"/api/kunden/(\w+)/personal")) return Mandant(G(1))["Personal"];

            // ADDISON aConnect
            if (Ist("POST", "/addison/sitzung"))
            {
                var zugang = Body();
                if (!Liste("Firmen").Any(f => (string)f["StandardProgramm"]["StandardSoftwareLogin"] == (string)zugang["Login"]
                                           && (string)f["StandardProgramm"]["StandardSoftwarePasswort"] == (string)zugang["Passwort"]))
                    throw new UnauthorizedAccessException();
                var sitzung = Guid.NewGuid().ToString("N");
                _sitzungen.Add(sitzung);
                return sitzung;
            }
            if (Ist("DELETE", @"/addison/sitzung/(\w+)")) return _sitzungen.Remove(G(1));
            if (pfad.StartsWith("/addison/") && !_sitzungen.Contains(pfad.Split('/')[2])) throw new UnauthorizedAccessException();
            if (Ist("GET", @"/addison/\w+/mandanten/(\d+)/stapel"))
                return Mandant(G(1))["Stapel"].Where(s => (string)s["Wirtschaftsjahr"] == q["wj"]).Select(s => Stapelkopf((JObject)s, false));
            if (Ist("GET", @"/addison/\w+/mandanten/(\d+)/stapel/(\d+)"))
                return Stapelkopf((JObject)Mandant(G(1))["Stapel"].First(s => (string)s["ObjektId"] == G(2)), q["nurKopfdaten"] != "True");
            if (Ist("POST", @"/addison/\w+/mandanten/(\d+)/import")) return Importieren(Mandant(G(1)), q["name"], inhalt);
            if (Ist("GET", @"/addison/\w+/mandanten/(\d+)/kontobuchungen"))
                return Kontobuchungen(Mandant(G(1)), Datum(q["von"]), Datum(q["bis"])).Where(b => string.IsNullOrEmpty(q["konto"]) || (string)b["Konto"] == q["konto"]);
            if (Ist("GET", @"/addison/\w+/mandanten/(\d+)/susa")) return Susa(Mandant(G(1)), Datum(q["von"]), Datum(q["bis"]));

            // SuSa-Kontrolle
            if (Ist("POST", "/susa/pruefung")) return Pruefen(Body());
            if (Ist("GET", @"/susa/ergebnis/([\w-]+)")) return Ergebnisseite(_prueflaeufe[Guid.Parse(G(1))]);

            throw new KeyNotFoundException($"{methode} {pfad} gibt es nicht.");
        }

        #region Daten

        /// <summary>Daten bleiben Text (yyyy-MM-dd), so wie sie in daten.json stehen.</summary>
        private static JObject Lesen(string json) => JsonConvert.DeserializeObject<JObject>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });

        private JArray Liste(string name) => (JArray)(_daten[name] ?? (_daten[name] = new JArray()));
        private JObject Mandant(string kundenNummer) => (JObject)Liste("Mandanten").First(x => (string)x["KundenNummer"] == kundenNummer);
        private JObject Lohnliste(string id) => (JObject)Liste("Lohnlisten").First(x => (string)x["Id"] == id);
        private static DateTime Datum(string text) => DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);

        private static long Anlegen(JArray liste, JObject neu)
        {
            long id = liste.Select(x => (long)x["Id"]).DefaultIfEmpty(0).Max() + 1;
            neu["Id"] = id;
            liste.Add(neu);
            return id;
        }

        #endregion

        #region ADDISON

        private static JObject Stapelkopf(JObject stapel, bool mitBuchungen)
        {
            var kopf = new JObject(stapel.Properties().Where(p => p.Name != "Buchungsaetze"));
            var buchungen = (JArray)stapel["Buchungsaetze"];
            kopf["AnzahlBuchungen"] = buchungen.Count;
            kopf["LetzteKontrollsumme"] = buchungen.Sum(b => (decimal)b["Betrag"]);
            if (mitBuchungen) kopf["Buchungsaetze"] = buchungen;
            return kopf;
        }

        private object Importieren(JObject mandant, string name, string csv)
        {
            var zeilen = csv.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            var spalten = zeilen[0].Split(';');
            var konten = mandant["Konten"].Select(k => (string)k["Nummer"]).ToList();
            var buchungen = new JArray();
            var rueckmeldungen = new JArray();
            for (int i = 1; i < zeilen.Length; i++)
            {
                var felder = zeilen[i].Split(';');
                var satz = new JObject(spalten.Select((s, j) => new JProperty(s, felder[j] == "" ? null : felder[j])));
                satz["Betrag"] = decimal.Parse(felder[Array.IndexOf(spalten, "Betrag")], CultureInfo.InvariantCulture);
                var fremd = new[] { (string)satz["Konto"], (string)satz["Gegenkonto"] }.FirstOrDefault(k => !konten.Contains(k));
                if (fremd != null)
                    rueckmeldungen.Add(new JObject { ["Zeilennummer"] = i, ["Rueckmeldung"] = $"Konto {fremd} ist nicht angelegt, Buchung \"{satz["Buchungstext"]}\" abgewiesen.", ["Art"] = "Fehler" });
                else
                    buchungen.Add(satz);
            }
            if (buchungen.Count > 0)
            {
                var erstes = Datum((string)buchungen[0]["Datum"]);
                var jahr = mandant["Wirtschaftsjahre"].First(w => Datum((string)w["Start"]) <= erstes && erstes <= Datum((string)w["Ende"]));
                ((JArray)mandant["Stapel"]).Add(new JObject
                {
                    ["ObjektId"] = Liste("Mandanten").SelectMany(x => x["Stapel"]).Select(s => (long)s["ObjektId"]).DefaultIfEmpty(0).Max() + 1,
                    ["Name"] = name,
                    ["Erstellungsdatum"] = DateTime.Now.ToString("s"),
                    ["Wirtschaftsjahr"] = jahr["Start"],
                    ["Buchungsaetze"] = buchungen
                });
            }
            return new JObject { ["ImportRueckMeldungen"] = rueckmeldungen, ["ZaehlerZeilen"] = zeilen.Length - 1, ["ZaehlerBuchungen"] = buchungen.Count };
        }

        /// <summary>Jede Buchung zweimal: im Soll von Konto und im Haben von Gegenkonto (negativer Betrag umgekehrt).</summary>
        private static IEnumerable<JObject> Kontobuchungen(JObject mandant, DateTime von, DateTime bis)
        {
            string Name(string nr) => (string)mandant["Konten"].FirstOrDefault(k => (string)k["Nummer"] == nr)?["Name"];
            foreach (var b in mandant["Stapel"].SelectMany(s => s["Buchungsaetze"]).Where(b => Datum((string)b["Datum"]) >= von && Datum((string)b["Datum"]) <= bis))
            {
                decimal betrag = (decimal)b["Betrag"];
                foreach (var (konto, gegen, soll) in new[] { ((string)b["Konto"], (string)b["Gegenkonto"], betrag), ((string)b["Gegenkonto"], (string)b["Konto"], -betrag) })
                {
                    yield return new JObject
                    {
                        ["Konto"] = konto, ["Kontobezeichnung"] = Name(konto), ["Datum"] = b["Datum"], ["Beleg"] = b["Beleg1"],
                        ["Buchungstext"] = b["Buchungstext"], ["Gegenkonto"] = gegen, ["Soll"] = Math.Max(soll, 0), ["Haben"] = Math.Max(-soll, 0)
                    };
                }
            }
        }

        private static IEnumerable<JObject> Susa(JObject mandant, DateTime von, DateTime bis) =>
            Kontobuchungen(mandant, von, bis).GroupBy(b => (int)b["Konto"]).OrderBy(g => g.Key).Select(g => new JObject
            {
                ["Konto"] = g.Key, ["Bezeichnung"] = g.First()["Kontobezeichnung"], ["Soll"] = g.Sum(b => (decimal)b["Soll"]),
                ["Haben"] = g.Sum(b => (decimal)b["Haben"]), ["Saldo"] = g.Sum(b => (decimal)b["Soll"] - (decimal)b["Haben"])
            });

        #endregion

        #region SuSa-Kontrolle

        private JObject Pruefen(JObject auftrag)
        {
            var id = Guid.NewGuid();
            foreach (var zeile in auftrag["Zeilen"])
            {
                if ((int)zeile["Konto"] < 2000 && (decimal)zeile["Saldo"] < 0)
                    zeile["Befund"] = $"Aktivkonto {zeile["Konto"]} mit Haben-Saldo {-(decimal)zeile["Saldo"]:N2}: bitte prüfen.";
            }
            _prueflaeufe[id] = auftrag;
            using (var mappe = new XLWorkbook())
            using (var speicher = new MemoryStream())
            {
                var blatt = mappe.Worksheets.Add("SuSa");
                var kopf = new[] { "Konto", "Bezeichnung", "Soll", "Haben", "Saldo" };
                for (int s = 0; s < kopf.Length; s++) blatt.Cell(1, s + 1).Value = kopf[s];
                int z = 2;
                foreach (var zeile in auftrag["Zeilen"])
                {
                    for (int s = 0; s < kopf.Length; s++) blatt.Cell(z, s + 1).Value = XLCellValue.FromObject(((JValue)zeile[kopf[s]]).Value);
                    if (zeile["Befund"] != null) blatt.Cell(z, 1).CreateComment().SetAuthor(SuSaAutor).AddText((string)zeile["Befund"]);
                    z++;
                }
                mappe.SaveAs(speicher);
                return new JObject { ["Id"] = id, ["Datei"] = Convert.ToBase64String(speicher.ToArray()) };
            }
        }

        private static string Ergebnisseite(JObject lauf) =>
            $"<html><head><meta charset=\"utf-8\"><title>SuSa-Kontrolle</title></head><body><h1>SuSa-Kontrolle: Mandant {lauf["Mandant"]}, Wirtschaftsjahr ab {lauf["Wirtschaftsjahr"]}</h1>" +
            "<p>Regel: ein Aktivkonto (unter 2000) darf keinen Haben-Saldo haben.</p><table border=\"1\"><tr><th>Konto</th><th>Bezeichnung</th><th>Soll</th><th>Haben</th><th>Saldo</th><th>Befund</th></tr>" +
            string.Concat(lauf["Zeilen"].Select(z => $"<tr><td>{z["Konto"]}</td><td>{WebUtility.HtmlEncode((string)z["Bezeichnung"])}</td><td>{z["Soll"]}</td><td>{z["Haben"]}</td><td>{z["Saldo"]}</td><td>{WebUtility.HtmlEncode((string)z["Befund"])}</td></tr>")) +
            "</table></body></html>";

        #endregion
    }
}
