/*
 * Handles two ribbon buttons. The first reads the SuSa for the customer and fiscal year chosen in
 * the ribbon from the accounting system, posts it to a checking portal, and shows the result
 * either as a web page or as a workbook saved locally. For the workbook, notes the user added to
 * the previous result are read from the old file before it is overwritten and are written back
 * onto the same cells of the first sheet. The second button opens or reuses a time-sheet task
 * pane. Failures are logged through InnerLog and shown in message boxes.
 */
using Ralvitix.ModelsCS.Enumerations;
using Ralvitix.ModelsCS.GlobalRalvitixApi;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenneFen.Forms;
using Ralvitix.FormControlsCS;
using System.Windows;
using System.Collections.Generic;
using Task = System.Threading.Tasks.Task;
using System.Configuration;
using Newtonsoft.Json.Linq;


namespace FenneFen
{
    public partial class RibbonGalviTec : RibbonBase
    {
        /// <summary>
        /// Builds the ribbon through the add-in's ribbon factory before the designer code sets up
        /// its controls.
        /// </summary>
        public RibbonGalviTec()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed designer components are released only on an explicit dispose and only if any
            // were created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every abort path calls this, so the wait cursor set when the check starts is reset along
        /// with the warning.
        /// </summary>
        private static void SuSaAbbruchMelden(string text)
        {
            Globals.ThisAddIn.SetDefaultCursor("SuSa-Prüfung abgebrochen.");
            System.Windows.Forms.MessageBox.Show(text, "SuSa-Prüfung nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The box title reuses SuSaHinweisAutor, the same value that marks comments written by the
        /// checking service and is used to tell them apart from the user's own notes.
        /// </summary>
        private static void SuSaHinweisMelden(string text)
        {
            System.Windows.Forms.MessageBox.Show(text, SuSaHinweisAutor, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // SuSa aus Addison lesen, von der SuSa-Kontrolle prüfen lassen und im Browser oder in Excel öffnen
        private void btnSuSaPruefung_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.SetWaitCursor("SuSa wird gelesen und geprüft...");
            // Requires a customer object in lblKunde.Tag and a selected fiscal year whose Tag
            // holds the start date as Key and the end date as Value.
            var kunde = (FirmenKundenApiReturn)lblKunde.Tag;
            var wirtschaftsjahr = (KeyValuePair<DateTime, DateTime>)cmbWirtschaftsjahr.SelectedItem.Tag;
            JObject ergebnis;
            try
            {
                // The login comes from the company's standard program settings; the using block
                // releases the connection when the try block ends. int.Parse requires a numeric
                // customer number, and a FormatException is reported by the catch below.
                using var fibu = new Ralvitix.AddisonToKK.Finanzbuchhaltung(Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwareLogin, Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwarePasswort);
                var susa = fibu.GetSummenUndSaldenliste(int.Parse(kunde.KundenNummer), wirtschaftsjahr.Key, wirtschaftsjahr.Value);
                // An empty list stops the run before any HTTP request is made.
                if (!susa.Any())
                {
                    SuSaAbbruchMelden("Für diesen Mandanten und dieses Wirtschaftsjahr liegen in Addison keine SuSa-Daten vor.");
                    return;
                }

                // A configured base URL overrides the built-in default; blank or whitespace counts
                // as not set. OeffneImBrowser resolves the base in the same way.
                var basis = ConfigurationManager.AppSettings["SuSaPortalBaseUrl"];
                if (string.IsNullOrWhiteSpace(basis))
                {
                    basis = SuSaPortalStandardUrl;
                }
                // The response is expected to carry "Id", which the browser view needs, and
                // "Datei", the Base64 workbook used by the Excel path.
                ergebnis = Ralvitix.LogikCS.Tools.Http.Senden<JObject>(basis, "POST", "pruefung",
                    new { Mandant = kunde.KundenNummer, Wirtschaftsjahr = wirtschaftsjahr.Key, Zeilen = susa });
            }
            catch (Exception ex)
            {
                InnerLog($"SuSa-Prüfung: {ex.Message} {ex.InnerException?.Message}", FehlerArten.Fehler);
                SuSaAbbruchMelden($"Die SuSa konnte nicht gelesen oder geprüft werden:\n{ex.Message}");
                return;
            }

            // With the box unchecked, the browser is not tried at all. If OeffneImBrowser returns
            // false, control falls through to the Excel path, so a result is shown either way.
            if (chkSuSaImBrowser.Checked && OeffneImBrowser((Guid)ergebnis["Id"]))
            {
                Globals.ThisAddIn.SetDefaultCursor("SuSa-Prüfung im Browser geöffnet.");
                return;
            }

            // je Mandant und Wirtschaftsjahr eine Datei; eigene Notizen der vorherigen Auswertung wandern mit
            try
            {
                // There is one file per customer and fiscal year start. For customer 4711, the
                // file is SuSa_4711_ followed by the start date as yyyy-MM-dd, under FenneFen\SuSa
                // in the local application data folder.
                var pfad = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FenneFen", "SuSa",
                    $"SuSa_{kunde.KundenNummer}_{wirtschaftsjahr.Key:yyyy-MM-dd}.xlsx");
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(pfad));
                // This must run before the write below, because that write replaces the previous
                // file and the notes stored in it.
                var notizen = SammleEigeneNotizen(pfad);
                File.WriteAllBytes(pfad, Convert.FromBase64String((string)ergebnis["Datei"]));
                var mappe = Globals.ThisAddIn.Application.Workbooks.Open(pfad);
                // Saving writes the carried-over notes into the file, so a later run can collect
                // them again.
                var uebernommen = TrageNotizenEin(mappe, notizen);
                mappe.Save();
                Globals.ThisAddIn.SetDefaultCursor("SuSa-Prüfung beendet.");
                // The count shown can be lower than the number collected, because notes already
                // present in a cell or failed entries are not counted.
                if (notizen.Count > 0)
                {
                    SuSaHinweisMelden($"{uebernommen} eigene Notiz(en) aus der vorherigen Auswertung übernommen.");
                }
            }
            catch (Exception ex)
            {
                InnerLog($"SuSa-Prüfung: {ex.Message} {ex.InnerException?.Message}", FehlerArten.Fehler);
                SuSaAbbruchMelden($"Die Auswertung konnte nicht gespeichert oder geöffnet werden:\n{ex.Message}");
            }
        }

        // eigene Notizen (nicht von der SuSa-Kontrolle) des ersten Blattes, nach Zelladresse
        private void LiesNotizen(Microsoft.Office.Interop.Excel.Workbook mappe, System.Collections.Generic.Dictionary<string, string> notizen)
        {
            // Worksheets is 1-based, so only the first sheet is read.
            var blatt = (Microsoft.Office.Interop.Excel.Worksheet)mappe.Worksheets[1];
            foreach (Microsoft.Office.Interop.Excel.Comment notiz in blatt.Comments)
            {
                // Comments whose author is SuSaHinweisAutor come from the checking service and are
                // skipped, so only the user's notes are carried over.
                if (notiz.Author != SuSaHinweisAutor)
                {
                    // The key is the cell's address as Excel reports it by default, for example
                    // "$B$7". TrageNotizenEin later passes it straight to Range. A repeated
                    // address overwrites the earlier entry.
                    notizen[notiz.Parent.Address] = notiz.Text();
                }
            }
        }

        /// <summary>
        /// Returns notes keyed by cell address. The result is empty when no earlier file exists.
        /// After an error, it holds whatever was read before the failure.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> SammleEigeneNotizen(string pfad)
        {
            var notizen = new System.Collections.Generic.Dictionary<string, string>();
            try
            {
                Microsoft.Office.Interop.Excel.Workbook mappe = null;
                // If the previous result is still open in Excel, notes are read from that
                // instance, including ones not yet saved.
                foreach (Microsoft.Office.Interop.Excel.Workbook geoeffnet in Globals.ThisAddIn.Application.Workbooks)
                {
                    if (string.Equals(geoeffnet.FullName, pfad, System.StringComparison.OrdinalIgnoreCase))
                    {
                        mappe = geoeffnet;
                        break;
                    }
                }

                if (mappe != null)
                {
                    LiesNotizen(mappe, notizen);
                    // The open copy is closed without saving, so its unsaved edits other than the
                    // collected notes are dropped and the workbook is no longer open when the file
                    // is replaced.
                    mappe.Close(false);
                    return notizen;
                }

                // On the first run for this customer and year there is no file, so no notes are
                // returned.
                if (!File.Exists(pfad))
                {
                    return notizen;
                }

                // The file is opened read-only without updating links; the finally block closes it
                // again even if reading fails.
                var vorhandene = Globals.ThisAddIn.Application.Workbooks.Open(
                    pfad, UpdateLinks: false, ReadOnly: true);
                try
                {
                    LiesNotizen(vorhandene, notizen);
                }
                finally
                {
                    vorhandene.Close(false);
                }
            }
            catch (System.Exception ex)
            {
                // A read failure does not stop the check: the user gets a hint, and the new sheet
                // simply lacks the notes.
                InnerLog(
                    $"SuSa-Prüfung: Die eigenen Notizen der vorherigen Auswertung konnten nicht gelesen werden ({ex.Message}). " +
                    "Die Prüfung läuft weiter, die Notizen fehlen im neuen Blatt.",
                    FehlerArten.HinweiseAnwender);
            }

            return notizen;
        }

        /// <summary>
        /// Writes the collected notes onto the first sheet of the new workbook and returns how many
        /// were added or appended.
        /// </summary>
        private int TrageNotizenEin(Microsoft.Office.Interop.Excel.Workbook mappe, System.Collections.Generic.Dictionary<string, string> notizen)
        {
            if (notizen == null || notizen.Count == 0 || mappe.Worksheets.Count == 0)
            {
                return 0;
            }

            var uebernommen = 0;
            try
            {
                var blatt = mappe.Worksheets[1] as Microsoft.Office.Interop.Excel.Worksheet;
                if (blatt == null)
                {
                    return 0;
                }

                foreach (var eintrag in notizen)
                {
                    // The stored address maps each note back onto the cell it had in the previous
                    // result.
                    Microsoft.Office.Interop.Excel.Range zelle = blatt.Range[eintrag.Key];
                    if (zelle == null)
                    {
                        continue;
                    }

                    // An empty cell gets a new comment. If the cell already has one, the user's
                    // text is appended instead.
                    if (zelle.Comment == null)
                    {
                        zelle.AddComment(eintrag.Value);
                    }
                    else
                    {
                        var vorhanden = zelle.Comment.Text();
                        // If the existing comment already contains the note text, it is skipped,
                        // so running the check again does not duplicate notes.
                        if (vorhanden != null && vorhanden.IndexOf(eintrag.Value, System.StringComparison.Ordinal) >= 0)
                        {
                            continue;
                        }

                        // The note is appended after a blank line, so the service comment and the
                        // user's note stay visibly separate.
                        zelle.Comment.Text(vorhanden + "\n\n" + eintrag.Value);
                    }

                    uebernommen++;
                }
            }
            catch (System.Exception ex)
            {
                // The log reports partial progress, for example "Übernommen: 3 von 5", and the
                // count so far is still returned.
                InnerLog(
                    "SuSa-Prüfung: Eigene Notizen konnten nicht vollständig übernommen " +
                    $"werden ({ex.Message}). Übernommen: {uebernommen} von {notizen.Count}.",
                    FehlerArten.HinweiseAnwender);
            }

            return uebernommen;
        }

        /// <summary>
        /// Returns true only after starting a browser that is expected to show the page. False
        /// tells the caller to open the workbook in Excel as well.
        /// </summary>
        private bool OeffneImBrowser(System.Guid prueflaufId)
        {
            try
            {
                var basis = ConfigurationManager.AppSettings["SuSaPortalBaseUrl"];
                if (string.IsNullOrWhiteSpace(basis))
                {
                    basis = SuSaPortalStandardUrl;
                }

                // TrimEnd keeps a single slash when the configured base ends with "/".
                var adresse = $"{basis.TrimEnd('/')}/ergebnis/{prueflaufId}";

                var progId = LiesStandardBrowserKennung();
                // Passing the address to Process.Start hands it to the default browser registered
                // in the shell.
                if (!IstBekanntDarstellungsunfaehig(progId))
                {
                    System.Diagnostics.Process.Start(adresse);
                    return true;
                }

                InnerLog(
                    $"SuSa-Prüfung: Standardbrowser ist \"{progId ?? "nicht ermittelbar"}\" und stellt die Anzeige " +
                    "nicht dar — es wird ein anderer Browser gesucht.",
                    FehlerArten.CustomMessageInfo);

                foreach (var kandidat in FindeDarstellungsfaehigeBrowser())
                {
                    try
                    {
                        // The address is quoted so it reaches the browser as a single argument. A
                        // browser that fails to start is logged, and the next candidate is tried.
                        System.Diagnostics.Process.Start(kandidat, "\"" + adresse + "\"");
                        return true;
                    }
                    catch (System.Exception ex)
                    {
                        InnerLog(
                            $"SuSa-Prüfung: {kandidat} ließ sich nicht starten ({ex.Message}) — nächster Kandidat.",
                            FehlerArten.HinweiseAnwender);
                    }
                }

                InnerLog(
                    "SuSa-Prüfung: Kein darstellungsfähiger Browser startbar — die Anzeige geht an den " +
                    "Standardbrowser und bleibt dort voraussichtlich weiß; die Auswertung wird deshalb " +
                    "zusätzlich in Excel geöffnet.",
                    FehlerArten.HinweiseAnwender);
                // The page still goes to the default browser, but false is returned so the result
                // also opens in Excel.
                System.Diagnostics.Process.Start(adresse);
                return false;
            }
            catch (System.Exception ex)
            {
                // Any other failure, such as in the registry lookup or the first Process.Start,
                // falls back to Excel with an information box.
                InnerLog(
                    $"SuSa-Prüfung: Browser konnte nicht geöffnet werden ({ex.Message}). " +
                    "Die Auswertung wird stattdessen in Excel geöffnet.",
                    FehlerArten.CustomMessageObligatory);
                SuSaHinweisMelden(
                    "Die Auswertung ist fertig, der Browser ließ sich aber nicht öffnen.\n\n" +
                    "Sie wird stattdessen hier in Excel geöffnet.");
                return false;
            }
        }

        /// <summary>
        /// The iterator is lazy, so registry lookups for later candidates run only if earlier ones
        /// fail to start. Candidates come in the array's order.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> FindeDarstellungsfaehigeBrowser()
        {
            var kandidaten = new[] { "msedge.exe", "chrome.exe", "firefox.exe" };
            foreach (var exe in kandidaten)
            {
                // The lookup order is per-user registration first, then the machine's 64-bit view,
                // then its 32-bit view. The first non-empty result is used.
                var pfad = LiesAppPath(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Default, exe)
                           ?? LiesAppPath(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64, exe)
                           ?? LiesAppPath(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32, exe);
                if (!string.IsNullOrEmpty(pfad))
                {
                    yield return pfad;
                }
            }
        }

        /// <summary>
        /// Reads the ProgId of the user's chosen https handler. It returns null if the key or value
        /// is missing, or if reading throws.
        /// </summary>
        private string LiesStandardBrowserKennung()
        {
            try
            {
                using (var schluessel = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                    @"SOFTWARE\Microsoft\Windows\Shell\Associations\UrlAssociations\https\UserChoice"))
                {
                    return schluessel?.GetValue("ProgId") as string;
                }
            }
            catch (System.Exception ex)
            {
                InnerLog($"SuSa-Prüfung: Standardbrowser nicht ermittelbar ({ex.Message}).", FehlerArten.HinweiseAnwender);
                return null;
            }
        }

        /// <summary>
        /// A missing or blank ProgId counts as unable to display, as does any ProgId starting with
        /// "IE.", compared case-insensitively. For example, "IE.HTTPS" returns true, while any
        /// other non-blank value returns false.
        /// </summary>
        private static bool IstBekanntDarstellungsunfaehig(string progId)
        {
            if (string.IsNullOrWhiteSpace(progId))
            {
                return true;
            }

            return progId.StartsWith("IE.", System.StringComparison.OrdinalIgnoreCase);
        }

        private string LiesAppPath(Microsoft.Win32.RegistryHive struktur, Microsoft.Win32.RegistryView sicht, string exe)
        {
            try
            {
                using (var basis = Microsoft.Win32.RegistryKey.OpenBaseKey(struktur, sicht))
                using (var schluessel = basis.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + exe))
                {
                    if (schluessel == null)
                    {
                        return null;
                    }

                    // GetValue(null) reads the key's default value, which holds the executable
                    // path.
                    var pfad = schluessel.GetValue(null) as string;
                    if (string.IsNullOrWhiteSpace(pfad))
                    {
                        return null;
                    }

                    // Surrounding spaces and quotes are removed; for example, "\"C:\\x\\b.exe\""
                    // becomes C:\x\b.exe. The path is returned only if the file exists.
                    pfad = pfad.Trim().Trim('"');
                    return File.Exists(pfad) ? pfad : null;
                }
            }
            catch (System.Exception ex)
            {
                InnerLog(
                    $"SuSa-Prüfung: Registry-Eintrag für {exe} ({struktur}/{sicht}) nicht " +
                    $"lesbar ({ex.Message}).",
                    FehlerArten.HinweiseAnwender);
                return null;
            }
        }

        /// <summary>
        /// Messages are logged at the info level unless another level is given.
        /// </summary>
        private void InnerLog(string text, FehlerArten thema = FehlerArten.CustomMessageInfo)
        {
            Globals.ThisAddIn.Logging(text, thema);
        }

        // Excel entsorgt einen Aufgabenbereich z. B. mit seinem Fenster; er bleibt in der Sammlung und wirft bei jedem Zugriff
        private void InnerEntsorgteBereicheEntfernen()
        {
            // ToList takes a snapshot, so panes can be removed from the collection while looping.
            // Reading Title is enough to trigger the exception on a disposed pane.
            foreach (var bereich in Globals.ThisAddIn.CustomTaskPanes.ToList())
            {
                try
                {
                    _ = bereich.Title;
                }
                catch (ObjectDisposedException)
                {
                    Globals.ThisAddIn.CustomTaskPanes.Remove(bereich);
                }
            }
        }

        /// <summary>
        /// Shows the time-sheet task pane for the current customer, reusing an existing pane when
        /// one is found.
        /// </summary>
        private void btnStundenabrechnung_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Tools.CustomTaskPane taskPane = null;

            try
            {
                // New panes get the title "Stundenzettel erstellen", which matches this prefix, so
                // later clicks reuse the pane instead of adding another. Reading Title on a
                // disposed pane throws ObjectDisposedException, which is handled below.
                if ((from x in Globals.ThisAddIn.CustomTaskPanes.ToList() where x.Title.StartsWith("Stundenzettel") select x).Count() > 0)
                {
                    taskPane = (from x in Globals.ThisAddIn.CustomTaskPanes.ToList() where x.Title.StartsWith("Stundenzettel") select x).ToList().SingleOrDefault();
                }
                else
                {

                    var pane = new FenneFen.Forms.Stundenabrechnung((FirmenKundenApiReturn)lblKunde.Tag);
                    taskPane = Globals.ThisAddIn.CustomTaskPanes.Add(pane, "Stundenzettel erstellen", this.Parent);
                    // The pane is docked at the top, and the dock position is locked so it cannot
                    // be moved.
                    taskPane.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionTop;
                    taskPane.DockPositionRestrict = Microsoft.Office.Core.MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;

                }

                // Height and visibility are set on every click, including for a reused pane.
                taskPane.Height = 350;
                taskPane.Visible = true;

            }
            catch (ObjectDisposedException ex)
            {
                // After disposed panes are cleared out, a fresh pane is built the same way as in
                // the normal path.
                Globals.ThisAddIn.Logging("Fehler im If bei Registrierung und Pruefung auf UserControl: " + ex.Message, FehlerArten.HinweiseAnwender);
                InnerEntsorgteBereicheEntfernen();
                var pane = new FenneFen.Forms.Stundenabrechnung((FirmenKundenApiReturn)lblKunde.Tag);
                taskPane = Globals.ThisAddIn.CustomTaskPanes.Add(pane, "Stundenzettel erstellen", this.Parent);
                taskPane.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionTop;
                taskPane.DockPositionRestrict = Microsoft.Office.Core.MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                taskPane.Height = 350;
                taskPane.Visible = true;
            }
            catch (Exception ex)
            {
                // Any other error is logged, and the cursor is reset with a status message instead
                // of a message box.
                InnerLog("Fehler beim Öffnen der Stundenabrechnung: " + ex.Message, FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Die Stundenabrechnung konnte nicht geöffnet werden.");
            }

        }


    }
}
