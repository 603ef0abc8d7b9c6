/*
 * Drives the ribbon's client-selection workflow: choosing a client fills the fiscal-year dropdown
 * from the Ralvitix API, and choosing a year fills the booking-batch dropdown from the accounting
 * system. Each step enables only the controls that its selection allows. State lives in the
 * controls themselves: lblKunde.Tag holds the selected client, and each dropdown item's Tag holds
 * its year range or batch. When items are listed, index 0 is a prompt or message row. On Load,
 * Init shows the login status and resets the client area through SetMandant with no argument, then
 * the browser checkbox is restored from user settings and saved on each click.
 */
using Ralvitix.AddisonToKK;
using Ralvitix.AddisonToKK.Models.Addison;
using Ralvitix.LogikCS;
using Ralvitix.ModelsCS;
using Ralvitix.ModelsCS.Enumerations;
using Ralvitix.ModelsCS.GlobalRalvitixApi;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using static FenneFen.ThisAddIn;

namespace FenneFen
{
    public partial class RibbonGalviTec : RibbonBase
    {
        private Ralvitix.LogikCS.RalvitixApi.Hilfe _hApi;

        // ── SuSa-Prüfung im Browser: Autorenkennung & Standard-URLs ─────────────
        private const string SuSaHinweisAutor = "SuSa-Kontrolle";
        private const string SuSaPortalStandardUrl = "https://susa-kontrolle.example";

        private System.ComponentModel.IContainer components;
        internal RibbonGroup grpMandant;
        private RibbonTab tabAddisonFibu;
        internal RibbonGroup grpBuchungsstapel;
        internal RibbonTab tabAddisonPersonal;
        internal RibbonGroup grpInfoLohn;
        internal RibbonDropDown cmbBuchungsstapel;
        internal RibbonGroup grpImporte;
        private RibbonTab tabAddisonHilfe;
        internal RibbonGroup group2;
        internal RibbonDropDown cmbWirtschaftsjahr;
        internal RibbonGroup grpInfo;
        internal RibbonLabel lblLoginStatus;
        internal RibbonGroup grpKontenblaetter;
        internal RibbonCheckBox chkSuSaImBrowser;
        private RibbonLabel lblKunde;
        internal RibbonEditBox txtKontoNummer;
        internal RibbonLabel lblStartEnde;
        internal RibbonSeparator separator1;
        internal RibbonGroup grpMandantLohn;
        private RibbonLabel lblKundeLohn;
        internal RibbonSeparator separator2;
        internal RibbonLabel lblLoginStatusLohn;
        internal RibbonGroup grpStundenabrechnung;
        internal RibbonButton btnAppInfo;
        internal RibbonButton btnLogin;
        internal RibbonButton btnSelectKunde;
        internal RibbonButton btnStapelnamenausgeben;
        internal RibbonButton btnStapelAusgeben;
        internal RibbonButton btnOpenImportDialog;
        internal RibbonButton btnDateTime;
        internal RibbonButton btnKontenAusgeben;
        internal RibbonButton btnSuSaPruefung;
        internal RibbonButton button1;
        internal RibbonButton button2;
        internal RibbonButton btnStundenabrechnung;

        /// <summary>
        /// With null (the default) the client is unset: the label is cleared, every dependent
        /// control is disabled, both dropdowns are emptied and the payroll tab is hidden. With a
        /// client, its object is stored and its fiscal years are loaded. The year-dependent buttons
        /// stay disabled until cmbWirtschaftsjahr_SelectionChanged enables them.
        /// </summary>
        public void SetMandant(FirmenKundenApiReturn kunde = null)
        {
            // Mandant abgemeldet -> alles leeren, Buchungsstapel-Bereich deaktivieren.
            if (kunde == null)
            {
                lblKunde.Label = string.Empty;
                lblKunde.Tag = null;
                lblKunde.Visible = false;

                btnOpenImportDialog.Enabled = false;
                txtKontoNummer.Enabled = false;
                btnDateTime.Enabled = false;
                btnSuSaPruefung.Enabled = false;
                cmbWirtschaftsjahr.Items.Clear();
                cmbWirtschaftsjahr.Enabled = false;
                cmbBuchungsstapel.Items.Clear();
                cmbBuchungsstapel.Enabled = false;
                btnStapelnamenausgeben.Enabled = false;
                btnStapelAusgeben.Enabled = false;
                btnKontenAusgeben.Enabled = false;

                tabAddisonPersonal.Visible = false;
                return;
            }

            // InnerFillBuchungsstapel casts this Tag back to FirmenKundenApiReturn, so it must be
            // set before any year can be selected.
            lblKunde.Tag = kunde;
            lblKunde.Label = $"gewählter Mandant:{Environment.NewLine}{kunde.KundenNummer} {kunde.Name}";
            // This runs before the label is shown and blocks on the API call. It first clears both
            // dropdowns, so years and batches from a previous client do not remain.
            InnerFillWirtschaftsjahre(kunde.FirmenId, kunde.KundenNummer);
            lblKunde.Visible = true;
            btnOpenImportDialog.Enabled = true;

            var taskpanes = Globals.ThisAddIn.CustomTaskPanes;
            if (taskpanes.Any())
            {
                try
                {
                    // Iterates from the end so that removing a pane does not shift the indexes of
                    // panes not yet visited; the count is taken once, before the loop. Only
                    // visible panes whose title starts with "Import" or "Mandant" are removed.
                    for (int i = taskpanes.ToList().Count - 1; i >= 0; i--)
                    {
                        // nur den geöffneten Import-Taskpane schließen (Titel beginnt mit "Import")
                        if (taskpanes[i].Visible && taskpanes[i].Title.StartsWith("Import"))
                        {
                            Globals.ThisAddIn.CustomTaskPanes.Remove(taskpanes[i]);
                        }
                        else if (taskpanes[i].Visible && taskpanes[i].Title.StartsWith("Mandant"))
                        {
                            Globals.ThisAddIn.CustomTaskPanes.Remove(taskpanes[i]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure here is logged and swallowed, so the client switch still completes
                    // and the payroll tab is shown.
                    InnerLog($"Fehler beim Bereinigen der Controls: {ex.Message} {ex.StackTrace}\n" +
                             $"{ex.InnerException?.Message} {ex.InnerException?.StackTrace}", FehlerArten.Error);
                }
            }

            // Copies the login status so the payroll tab shows the same text as the accounting
            // tab.
            lblLoginStatusLohn.Label = lblLoginStatus.Label;
            lblKundeLohn.Label = $"gewählter Mandant:{Environment.NewLine}{kunde.KundenNummer} {kunde.Name}";
            tabAddisonPersonal.Visible = true;
        }
        [STAThread]
        private void InnerFillWirtschaftsjahre(long firmenId, string kundenNummer)
        {
            // The empty, error and success paths below each end in a SetDefaultCursor call that
            // replaces this wait cursor.
            Globals.ThisAddIn.SetWaitCursor("Lade Wirtschaftsjahre zum Mandanten");
            cmbWirtschaftsjahr.Items.Clear();
            cmbWirtschaftsjahr.Enabled = false;
            cmbBuchungsstapel.Items.Clear();
            cmbBuchungsstapel.Label = string.Empty;
            cmbBuchungsstapel.Enabled = false;
            btnStapelnamenausgeben.Enabled = false;
            btnStapelAusgeben.Enabled = false;

            var wirtschaftsjahre = new Dictionary<DateTime, DateTime>();

            try
            {
                var firmenKunden = new Ralvitix.LogikCS.RalvitixApi.FirmenKunden(Globals.ThisAddIn.LoginDaten);
                // .Result blocks the ribbon thread until the async call finishes. An exception
                // from the call surfaces wrapped in an AggregateException, so the catch logs the
                // inner message as well.
                var apiObject = firmenKunden.GetFirmenKundeStammdatenAsync(firmenId, kundenNummer).Result;
                if (apiObject != null && apiObject.FirmenKundenStammdatenWirtschaftsjahre.Count > 0)
                {
                    // Sorted newest first by start date. The dictionary is keyed by start date, so
                    // a second year with the same start makes Add throw. That lands in the catch,
                    // and the years added before it are still listed below.
                    foreach (var wj in apiObject.FirmenKundenStammdatenWirtschaftsjahre.OrderByDescending(x => x.Start))
                    {
                        wirtschaftsjahre.Add(wj.Start, wj.Ende);
                    }
                }
                else
                {
                    Globals.ThisAddIn.SetDefaultCursor("Keine Wirtschaftsjahre vorhanden.");
                }
            }
            catch (Exception ex)
            {
                InnerLog($"Fehler beim Zugriff auf die Finanzbuchhaltung: {ex.Message} {ex.InnerException?.Message} {ex.StackTrace}", FehlerArten.Information);
                Globals.ThisAddIn.SetDefaultCursor("Fehler beim Zugriff auf die Wirtschaftsjahre. Bitte später erneut versuchen.");
            }

            // Index 0 is never a year: it is either this message row or the "Wirtschaftsjahr
            // wählen" prompt. The selection handler relies on this and treats index 0 as no
            // selection. With no years, the dropdown stays disabled.
            if (wirtschaftsjahre.Count == 0)
            {
                var item = this.Factory.CreateRibbonDropDownItem();
                item.Label = $"Keine Wirtschaftsjahre vorhanden oder Fehler beim Zugriff.";
                cmbWirtschaftsjahr.Items.Add(item);
            }
            else
            {
                var item = this.Factory.CreateRibbonDropDownItem();
                item.Label = $"Wirtschaftsjahr wählen";
                cmbWirtschaftsjahr.Items.Add(item);

                wirtschaftsjahre.ToList().ForEach(x =>
                {
                    var item = this.Factory.CreateRibbonDropDownItem();
                    item.Tag = x;
                    // For example, a year from 1 Jan 2023 to 31 Dec 2023 shows as "01.01.2023 -
                    // 31.12.2023". The Tag keeps the KeyValuePair that InnerFillBuchungsstapel
                    // unboxes.
                    item.Label = $"{x.Key:dd.MM.yyyy} - {x.Value:dd.MM.yyyy}";
                    cmbWirtschaftsjahr.Items.Add(item);
                });
                cmbWirtschaftsjahr.Enabled = true;
                Globals.ThisAddIn.SetDefaultCursor("");
            }

        }

        private void cmbWirtschaftsjahr_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            // Index 0 is the prompt or message row, so everything that needs a year is disabled.
            // Any other index loads that year's batches and enables account entry, account search
            // and the SuSa check; btnDateTime is not enabled here.
            if (cmbWirtschaftsjahr.SelectedItemIndex == 0)
            {
                txtKontoNummer.Enabled = false;
                btnDateTime.Enabled = false;
                btnStapelAusgeben.Enabled = false;
                btnStapelnamenausgeben.Enabled = false;
                btnKontenAusgeben.Enabled = false;
                btnSuSaPruefung.Enabled = false;
                return;
            }
            else
            {
                InnerFillBuchungsstapel();
                txtKontoNummer.Enabled = true;
                btnKontenAusgeben.Enabled = true;
                btnSuSaPruefung.Enabled = true;
            }
        }

        private void cmbBuchungsstapel_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            // Index 0 is the prompt or the no-batches row, so both output buttons are enabled only
            // for a real batch at index 1 or higher.
            if (cmbBuchungsstapel.SelectedItemIndex == 0)
            {
                btnStapelAusgeben.Enabled = false;
                btnStapelnamenausgeben.Enabled = false;
                return;
            }
            btnStapelAusgeben.Enabled = true;
            btnStapelnamenausgeben.Enabled = true;
        }


        [STAThread]
        private void InnerFillBuchungsstapel()
        {
            Globals.ThisAddIn.SetWaitCursor("Lade Buchungsstapel zum Mandanten");
            cmbBuchungsstapel.Items.Clear();
            btnStapelnamenausgeben.Enabled = false;
            cmbBuchungsstapel.Enabled = false;
            // Both casts assume that SetMandant stored a client and that the selected item is a
            // real year. cmbWirtschaftsjahr_SelectionChanged calls this only for indexes other
            // than 0, and those items carry a Tag.
            var kundendaten = (FirmenKundenApiReturn)lblKunde.Tag;
            KeyValuePair<DateTime, DateTime> wirtschaftsjahr = (KeyValuePair<DateTime, DateTime>)cmbWirtschaftsjahr.SelectedItem.Tag;
            List<Buchungsstapel> buchungsstapel;

            try
            {
                // The using declaration disposes the connection when the try block ends, after the
                // list is fetched. KundenNummer must parse as int; otherwise int.Parse throws and
                // the catch handles it like an access error.
                using var fibu = new Finanzbuchhaltung(Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwareLogin, Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwarePasswort);
                buchungsstapel = fibu.GetBuchungsStapelListe(int.Parse(kundendaten.KundenNummer), wirtschaftsjahr.Key);
            }
            catch (Exception ex)
            {
                InnerLog($"Fehler beim Zugriff auf die Finanzbuchhaltung (aConnect-Zugriff): {ex.Message} {ex.InnerException?.Message} {ex.StackTrace}", FehlerArten.Error);
                Globals.ThisAddIn.SetDefaultCursor("Keine Buchungsstapel vorhanden (Fehler aConnect-Zugriff)");
                // Returns with the batch dropdown emptied and disabled, and with no placeholder
                // row.
                return;
            }

            if (buchungsstapel == null || !buchungsstapel.Any())
            {
                var item = this.Factory.CreateRibbonDropDownItem();
                item.Label = $"Keine Buchungsstapel vorhanden";
                cmbBuchungsstapel.Items.Add(item);
                Globals.ThisAddIn.SetDefaultCursor("Keine Buchungsstapel vorhanden");
            }
            else
            {
                var item = this.Factory.CreateRibbonDropDownItem();
                item.Label = $"Buchungsstapel wählen";
                cmbBuchungsstapel.Items.Add(item);
                // Lists at most the first 999 batches; any beyond that cannot be selected here.
                buchungsstapel.Take(999).ToList().ForEach(b =>
                {
                    var item = this.Factory.CreateRibbonDropDownItem();
                    item.Tag = b;
                    item.Label = b.Name;
                    cmbBuchungsstapel.Items.Add(item);
                });
                cmbBuchungsstapel.Enabled = true;
                // The batch-names button becomes usable as soon as a list exists, before any batch
                // is picked. cmbBuchungsstapel_SelectionChanged disables it again when index 0 is
                // chosen.
                btnStapelnamenausgeben.Enabled = true;
                Globals.ThisAddIn.SetDefaultCursor("");
            }
        }

        /// <summary>Zeigt den Login-Status auf beiden Tabs und setzt den Mandanten-Bereich zurück.</summary>
        public void Init()
        {
            // A null Firma means no login, and the label then reads "nicht angemeldet". btnLogin
            // is shown in both cases, and SetMandant without an argument clears any previously
            // selected client.
            var firma = Globals.ThisAddIn.Firma;
            lblLoginStatus.Label = firma != null ? $"angemeldet:{Environment.NewLine}{firma.Name}" : "nicht angemeldet";
            lblLoginStatusLohn.Label = lblLoginStatus.Label;
            btnLogin.Visible = true;
            SetMandant();
        }

        private void RibbonFibu_Load(object sender, RibbonUIEventArgs e)
        {
            Init();

            // SuSa-Prüfung im Browser: gespeicherte Einstellung wiederherstellen
            StelleSuSaBrowserHakenWiederHer();
        }

        /// <summary>
        /// Reads the saved SuSaImBrowser flag into the checkbox, then attaches a Click handler that
        /// writes the new state and saves the settings on each click. Read and save errors are only
        /// logged as information. If reading fails, the checkbox keeps its designer default of
        /// checked.
        /// </summary>
        private void StelleSuSaBrowserHakenWiederHer()
        {
            try
            {
                chkSuSaImBrowser.Checked = Properties.Settings.Default.SuSaImBrowser;
                // Haken sofort persistieren, sobald er geaendert wird
                chkSuSaImBrowser.Click += delegate
                {
                    try
                    {
                        Properties.Settings.Default.SuSaImBrowser = chkSuSaImBrowser.Checked;
                        Properties.Settings.Default.Save();
                    }
                    catch (Exception exSave)
                    {
                        InnerLog($"SuSa-Prüfung: Einstellung nicht gespeichert ({exSave.Message}).", FehlerArten.Information);
                    }
                };
            }
            catch (Exception ex)
            {
                InnerLog($"SuSa-Prüfung: Einstellung nicht gelesen ({ex.Message}).", FehlerArten.Information);
            }
        }

    }
}
