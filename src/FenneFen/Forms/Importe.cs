/*
 * Imports booking rows from the active Excel sheet into a booking batch and hands that batch to
 * the Addison import. A check button reads the sheet row by row, using column letters typed into
 * text boxes. It stores the rows in the shared _buchungsstapel field and enables the import button
 * only when at least one row is valid. The import button sends that batch through
 * Finanzbuchhaltung, logs the results and clears the batch, so a new check must run before the
 * next import. A context menu saves, loads or resets the entered choices as JSON in the user
 * settings.
 */
using Ralvitix.ModelsCS.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FenneFen.Properties;
using Ralvitix.AddisonToKK.Models.Addison;
using Ralvitix.FormControlsCS.Ralvitix;

namespace FenneFen.Forms
{
    public partial class Importe : UserControl
    {
        #region Methoden

        /// <summary>
        /// Turns a column letter into a 1-based column number by its position in Strings.Alphabet,
        /// compared against the upper-cased input. If "C" is the third entry, the result is 3. An
        /// entry that is not found gives 0, which callers treat as "no column".
        /// </summary>
        private int InnerGetSpaltenNummer(string spaltenbuchstabe)
        {
            // Counting starts at 1 because Excel's Cells index is 1-based.
            int i = 1;
            foreach (string buchstabe in Ralvitix.LogikCS.Tools.Strings.Alphabet)
            {
                if (buchstabe == spaltenbuchstabe.ToUpper())
                {
                    return i;
                }
                i++;
            }
            return 0;
        }

        /// <summary>Der Wert der Zelle in der eingetragenen Spalte; extra Spalten nur, wenn ihr Bereich offen ist.</summary>
        private string InnerGetZellenWert(dynamic blatt, int zeile, TextboxMitPflichtStern spalte)
        {
            int nummer = InnerGetSpaltenNummer(spalte.GetText());
            // Nothing is read when no usable column letter was entered. Fields in the extra panel
            // are also ignored while that panel is collapsed, even if they still hold letters.
            if (nummer == 0 || (spalte.Parent == pnlExtraSpalten && !_extraSpaltenBenutzung))
            {
                return null;
            }
            // The sheet is dynamic, so this is a late-bound Excel Cells[row, column] access.
            // Convert.ToString turns a null cell value into an empty string, and Trim removes
            // surrounding spaces.
            string text = Convert.ToString(blatt.Cells[zeile, nummer].Value)?.Trim();
            // Empty and whitespace-only cells both come back as null, and the row loop uses that
            // to detect the end of the data.
            return string.IsNullOrEmpty(text) ? null : text;
        }

        #endregion

        #region Events

        /// <summary>
        /// Toggles the extra-columns panel between collapsed (height 1) and expanded (height 208).
        /// The arrow image shows which way the next click goes.
        /// </summary>
        private void btnExtraSpalten_Click(object sender, EventArgs e)
        {
            if (pnlExtraSpalten.Height == 1)
            {
                pnlExtraSpalten.Height = 208;
                btnExtraSpalten.Image = Resources.pfeil_hoch_16x16;
            }
            else
            {
                pnlExtraSpalten.Height = 1;
                btnExtraSpalten.Image = Resources.pfeil_runter_16x16;
            }
            // The usage flag is taken from the resulting height, so the panel and
            // InnerGetZellenWert always agree on whether extra columns count.
            _extraSpaltenBenutzung = pnlExtraSpalten.Height == 208;
        }

        /// <summary>
        /// Reads every data row of the active sheet into a fresh batch and reports how many rows
        /// were read and how many are faulty. The import button stays off until this finishes with
        /// at least one valid row.
        /// </summary>
        private void btnSpaltenPruefen_Click(object sender, EventArgs e)
        {
            // Import is disabled first, so an early return for missing fields leaves no stale
            // batch importable.
            btnGo.Enabled = false;
            lblImportFertig.Visible = false;
            lblSaetzeAnzahlNachLesen.Visible = true;

            bool kontenFest = radioKontenFest.Checked;
            // Required fields are the marked boxes in the required-columns group plus two account
            // fields. These are the fixed account numbers in fixed mode, or the debit and credit
            // column letters otherwise.
            var pflichtfelder = grpPflichtSpalten.Controls.OfType<TextboxMitPflichtStern>().Where(x => x.Pflichtfeld)
                .Concat(kontenFest ? new[] { txtSollFest, txtHabenFest } : new[] { txtSollSpalte, txtHabenSpalte });
            if (pflichtfelder.Any(x => string.IsNullOrWhiteSpace(x.GetText())))
            {
                lblSaetzeAnzahlNachLesen.Text = "Bitte alle Pflichtfelder (*) ausfüllen. Es wurde nichts gelesen.";
                return;
            }

            // The wait cursor is set only after validation passes, so the early return needs no
            // reset.
            Globals.ThisAddIn.SetWaitCursor("Lese die Zeilen der Tabelle");
            var blatt = Globals.ThisAddIn.Application.ActiveSheet;
            // A new batch replaces any earlier one. The customer number must parse as an int here,
            // and its name combines the date, the Windows user and the workbook name.
            _buchungsstapel = new Buchungsstapel
            {
                KundenNummer = int.Parse(_mandant.KundenNummer),
                Name = $"CL, {DateTime.Now:dd.MM.yyyy}, {Environment.UserName}, {Globals.ThisAddIn.Application.ActiveWorkbook.Name}"
            };

            // Zeile 1 enthält die Überschriften, gelesen wird bis zur ersten Zeile ohne Datum und Betrag
            for (int zeile = 2; ; zeile++)
            {
                // Reading ends at the first row where both date and amount are empty. A row with
                // only one of them filled is still read and later marked invalid.
                string datumText = InnerGetZellenWert(blatt, zeile, txtDatum), betragText = InnerGetZellenWert(blatt, zeile, txtBetrag);
                if (datumText == null && betragText == null)
                {
                    break;
                }

                // In fixed mode every row gets the same accounts and sub-accounts from the text
                // boxes; otherwise they come from the given columns. The VAT ID is taken only
                // while the extra panel is open.
                var satz = new Buchungssatz
                {
                    Beleg1 = InnerGetZellenWert(blatt, zeile, txtBeleg1),
                    Beleg2 = InnerGetZellenWert(blatt, zeile, txtBeleg2),
                    Buchungstext = InnerGetZellenWert(blatt, zeile, txtBuchungstext),
                    Konto = kontenFest ? txtSollFest.GetText() : InnerGetZellenWert(blatt, zeile, txtSollSpalte),
                    Gegenkonto = kontenFest ? txtHabenFest.GetText() : InnerGetZellenWert(blatt, zeile, txtHabenSpalte),
                    UnterkontoSoll = kontenFest ? txtSollFestUnterkonto.Text : InnerGetZellenWert(blatt, zeile, txtUnterkontoSoll),
                    UnterkontoHaben = kontenFest ? txtHabenFestUnterkonto.Text : InnerGetZellenWert(blatt, zeile, txtUnterkontoHaben),
                    Versenderland = InnerGetZellenWert(blatt, zeile, txtVersenderland),
                    Empfaengerland = InnerGetZellenWert(blatt, zeile, txtEmpfaengerland),
                    Steuerschluessel = InnerGetZellenWert(blatt, zeile, txtSteuerschluessel),
                    Umsatzsteuer = InnerGetZellenWert(blatt, zeile, txtUmsatzsteuer),
                    Beleglink = InnerGetZellenWert(blatt, zeile, txtBeleglink),
                    Kost1 = InnerGetZellenWert(blatt, zeile, txtKost1),
                    Kost2 = InnerGetZellenWert(blatt, zeile, txtKost2),
                    GKost1 = InnerGetZellenWert(blatt, zeile, txtGKost1),
                    GKost2 = InnerGetZellenWert(blatt, zeile, txtGKost2),
                    UmsatzsteuerId = _extraSpaltenBenutzung ? txtMandantUmsatzsteuerId.Text : null,
                    IsEingabe = true
                };
                // A failed parse leaves the default value: DateTime.MinValue for the date and 0
                // for the amount. The row is still added, so the count of faulty rows includes it.
                bool datumOk = DateTime.TryParse(datumText, out DateTime datum);
                bool betragOk = decimal.TryParse(betragText, out decimal betrag);
                satz.Datum = datum;
                // Negation only flips the sign. The zero test below gives the same result either
                // way, so an amount of 0 is faulty in both modes.
                satz.Betrag = chkBetraegeNegieren.Checked ? -betrag : betrag;
                // A row is valid only with a parsed date, a nonzero parsed amount and both
                // accounts parseable as int. An account such as "1200a", or an empty account
                // column, makes the row faulty.
                satz.IsValidPos = datumOk && betragOk && betrag != 0 && int.TryParse(satz.Konto, out _) && int.TryParse(satz.Gegenkonto, out _);
                _buchungsstapel.AddisonDatensaetze.Add(satz);
            }

            int anzahl = _buchungsstapel.AddisonDatensaetze.Count;
            int fehlerhaft = _buchungsstapel.AddisonDatensaetze.Count(x => !x.IsValidPos);
            lblSaetzeAnzahlNachLesen.Text = $"{anzahl} Zeilen gelesen, davon {fehlerhaft} fehlerhaft.";
            // Import is possible when any row is valid. For example, 10 read with 3 faulty enables
            // it, while 3 read with 3 faulty does not.
            btnGo.Enabled = anzahl > fehlerhaft;
            Globals.ThisAddIn.SetDefaultCursor("Daten-Check beendet.");
        }

        /// <summary>
        /// Sends the checked batch to the Addison import, logs all messages and feedback, records a
        /// usage counter and then drops the batch. Any exception is logged and shown instead of
        /// being passed on.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            // The previous result is cleared and the log link disabled, so a failed run does not
            // show the last run's log as current.
            _importReturn = null;
            llbAddisonLog.Enabled = false;

            // An empty batch means no check has produced rows yet, so nothing is sent.
            if (_buchungsstapel.AddisonDatensaetze.Count == 0)
            {
                MessageBox.Show("Der Daten-Check wurde noch nicht ausgeführt.\nBreche den Importvorgang ab.", "Keine Daten für den Import vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                InnerLog($"Keine Daten von {Environment.UserName} fuer den Import uebergeben. Daten-Check fehlt offenbar.", FehlerArten.Warnung);
                return;
            }

            Globals.ThisAddIn.SetWaitCursor("Starte Import");

            try
            {
                Ralvitix.LogikCS.RalvitixApi.Statistik statistikEintrag = new Ralvitix.LogikCS.RalvitixApi.Statistik(Globals.ThisAddIn.LoginDaten);
                using Ralvitix.AddisonToKK.Finanzbuchhaltung fibu = new Ralvitix.AddisonToKK.Finanzbuchhaltung(Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwareLogin,
                    Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwarePasswort);

                // Temporary files go into a folder named after the host application under the
                // user's temp path. Deleting and recreating it leaves only files from this run.
                var tempPfad = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Globals.ThisAddIn.Application.Name);
                Ralvitix.LogikCS.Tools.OrdnerUndDateien.VerzeichnisLoeschen(tempPfad);
                Ralvitix.LogikCS.Tools.OrdnerUndDateien.VerzeichnisAnlegen(tempPfad);

                _buchungsstapel.TempPfad = tempPfad;
                _importReturn = fibu.ImportFibu(_buchungsstapel);

                // The whole message text is logged once, then again line by line, splitting on
                // both Windows and bare newline forms.
                InnerLog($"{_importReturn.LogMeldungen}", FehlerArten.Meldung);
                foreach (var logZeile in _importReturn.LogMeldungen.ToString().Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None))
                {
                    InnerLog($"    - {logZeile}", FehlerArten.Meldung);
                }
                if (_importReturn.ImportRueckMeldungen.Any())
                {
                    foreach (Ralvitix.AddisonToKK.Models.Addison.ImportRueckmeldung meldung in _importReturn.ImportRueckMeldungen)
                    {
                        InnerLog($"    - Addison, Zeile: {meldung.Zeilennummer}, Text: {meldung.Rueckmeldung}, Art: {meldung.Art}", FehlerArten.Meldung);
                    }

                    // Removing before adding keeps exactly one ShowAuswertung handler on the link,
                    // however many imports run in this control.
                    this.llbAddisonLog.Click -= new EventHandler(ShowAuswertung);
                    this.llbAddisonLog.Click += new EventHandler(ShowAuswertung);
                    this.llbAddisonLog.Visible = true;
                }
                InnerLog($"    Zaehler Zeilen: {_importReturn.ZaehlerZeilen}, Zaehler Buchungen: {_importReturn.ZaehlerBuchungen}", FehlerArten.Meldung);
                // The usage counter reports the booked count as imports and zero documents, tagged
                // with the domain user and workbook.
                statistikEintrag.SetStatistikZaehlerAsync(new Ralvitix.ModelsCS.GlobalRalvitixApi.Zaehler()
                {
                    AnzahlBelege = 0,
                    AnzahlImporte = _importReturn.ZaehlerBuchungen,
                    FirmenId = Globals.ThisAddIn.Firma.Id,
                    FirmenKundenName = Globals.ThisAddIn.Firma.Name,
                    FirmenKundenNummer = Globals.ThisAddIn.Firma.FirmenNummer,
                    Parser = $"Excel-AddIn fuer {Environment.UserDomainName}\\{Environment.UserName}",
                    Quelle = $"{Globals.ThisAddIn.Application.Name} {Globals.ThisAddIn.Application.ActiveWorkbook.Name}",
                    ZaehlerThemenId = LizenzServerZaehlThema.AddisonToKK
                });

                this.lblSaetzeAnzahlNachLesen.Text = string.Empty;

                this.lblImportFertig.Text = $"Es wurden {_importReturn.ZaehlerBuchungen} Buchungen importiert.{Environment.NewLine}Bitte jetzt in Addison prüfen.";
                this.lblImportFertig.Visible = true;

                this.llbAddisonLog.Enabled = true;
                // Dropping the batch and disabling Go forces a new check before another import, so
                // the same rows are not sent twice by accident.
                _buchungsstapel = null;
                btnGo.Enabled = false;
                Globals.ThisAddIn.SetDefaultCursor($"Import beendet ({_importReturn.ZaehlerBuchungen}).");
            }
            catch (Exception ex)
            {
                // The log gets the method name, both exception messages and the stack trace; the
                // user only sees the top message.
                InnerLog($"Fehler im Import ({System.Reflection.MethodBase.GetCurrentMethod().Name}) {ex.Message} {ex.InnerException?.Message}\n{ex.StackTrace}", FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Fehler beim Import.");
                MessageBox.Show($"Beim Import ist ein Fehler aufgetreten: {ex.Message}\nBitte npocheinmal starten.", "Fehler beim Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switches to per-row account columns once both debit and credit column letters hold text.
        /// It never switches back to fixed mode.
        /// </summary>
        private void txtSollUndHabenSpalte_KeyUp(object sender, KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtSollSpalte.GetText()) && !string.IsNullOrEmpty(this.txtHabenSpalte.GetText()))
            {
                radioKontenSpalten.Checked = true;
            }
        }

        /// <summary>
        /// Builds the control's right-click menu with save, load and reset entries for the entered
        /// choices.
        /// </summary>
        private void InnerCreateContextMenue()
        {
            ContextMenuStrip cms = new ContextMenuStrip();

            ToolStripMenuItem speichern = new ToolStripMenuItem()
            {
                Text = "Auswahl speichern",
                Image = Resources.pfeilNachUnten_64x64,
                ImageScaling = ToolStripItemImageScaling.SizeToFit
            };
            speichern.Click += (object sender, EventArgs e) =>
            {
                // Every plain TextBox, CheckBox and RadioButton in the control is saved as a JSON
                // list in DefaultImporteKonten. The settings are then saved and reloaded.
                Properties.Settings.Default.DefaultImporteKonten = Newtonsoft.Json.JsonConvert.SerializeObject(InnerGetControlsWerte());
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
            };
            cms.Items.Add(speichern);

            ToolStripMenuItem laden = new ToolStripMenuItem()
            {
                Text = "Gespeicherte Auswahl laden",
                Image = Resources.pfeilNachOben_64x64,
                ImageScaling = ToolStripItemImageScaling.SizeToFit
            };
            laden.Click += (object sender, EventArgs e) =>
            {
                // An empty setting means nothing was saved, and loading then does nothing. A
                // stored empty list is skipped the same way.
                if (Properties.Settings.Default.DefaultImporteKonten.Length > 0)
                {
                    var options = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SaveOptions>>(Properties.Settings.Default.DefaultImporteKonten);
                    if (options.Any())
                    {
                        InnerSetControlsWerte(options);
                    }
                }
            };
            cms.Items.Add(laden);

            ToolStripMenuItem zuruecksetzen = new ToolStripMenuItem()
            {
                Text = "Auswahl zurücksetzen",
                Image = Resources.radiergummi_64x64
            };
            zuruecksetzen.Click += (object sender, EventArgs e) =>
            {
                // Reset clears only the direct children of the three containers, both plain text
                // boxes and required-star boxes. It then turns off negation and selects fixed
                // accounts.
                grpKontenEinstellungen.Controls.OfType<TextBox>().ToList().ForEach(t => { t.Text = string.Empty; });
                grpKontenEinstellungen.Controls.OfType<Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern>().ToList().ForEach(x => { x.SetText(string.Empty); });
                chkBetraegeNegieren.Checked = false;
                radioKontenFest.Checked = true;
                grpPflichtSpalten.Controls.OfType<TextBox>().ToList().ForEach(t => { t.Text = string.Empty; });
                grpPflichtSpalten.Controls.OfType<Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern>().ToList().ForEach(x => { x.SetText(string.Empty); });
                pnlExtraSpalten.Controls.OfType<TextBox>().ToList().ForEach(t => { t.Text = string.Empty; });
                pnlExtraSpalten.Controls.OfType<Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern>().ToList().ForEach(x => { x.SetText(string.Empty); });
            };
            cms.Items.Add(zuruecksetzen);

            this.ContextMenuStrip = cms;
        }

        #endregion

        #region Hilfsfunktionen

        /// <summary>
        /// Forwards a message to the add-in's logger; the level defaults to Meldung.
        /// </summary>
        void InnerLog(string text, FehlerArten thema = FehlerArten.Meldung)
        {
            Globals.ThisAddIn.Logging(text, thema);
        }

        /// <summary>
        /// Writes saved values back onto the controls by matching each control's Name, walking the
        /// tree recursively from this control. Names must be unique in the list, because
        /// SingleOrDefault throws when two entries share one.
        /// </summary>
        private void InnerSetControlsWerte(List<SaveOptions> options, Control c = null)
        {
            if (c == null)
            {
                c = this;
            }

            foreach (Control control in c.Controls)
            {
                if (options.SingleOrDefault(x => x.Name == control.Name) != null)
                {
                    // The match uses the exact runtime type name, so subclasses such as
                    // TextboxMitPflichtStern fall to the default case and are left unchanged.
                    switch (control.GetType().Name.ToLower())
                    {
                        case "textbox":
                            ((TextBox)control).Text = options.SingleOrDefault(x => x.Name == control.Name).Wert;
                            break;
                        // bool.Parse accepts the "True"/"False" text written by
                        // InnerGetControlsWerte.
                        case "checkbox":
                            ((CheckBox)control).Checked = bool.Parse(options.SingleOrDefault(x => x.Name == control.Name).Wert);
                            break;
                        case "radiobutton":
                            ((RadioButton)control).Checked = bool.Parse(options.SingleOrDefault(x => x.Name == control.Name).Wert);
                            break;
                        default:
                            break;
                    }
                }
                // Controls inside panels and group boxes are reached by recursing into any control
                // that has children.
                if (control.HasChildren)
                {
                    InnerSetControlsWerte(options, control);
                }
            }
        }

        /// <summary>
        /// Collects the state of every control whose type is exactly TextBox, CheckBox or
        /// RadioButton, depth first. Recursive calls pass the same list in ret, so all levels add
        /// to one result.
        /// </summary>
        List<SaveOptions> InnerGetControlsWerte(Control c = null, List<SaveOptions> ret = null)
        {
            if (c == null)
            {
                c = this;
            }
            var options = ret ?? new List<SaveOptions>();
            foreach (Control control in c.Controls)
            {
                // Exact type checks skip derived controls, so required-star boxes are not saved as
                // such.
                if (control.GetType() == typeof(TextBox))
                {
                    options.Add(new SaveOptions
                    {
                        Name = control.Name,
                        Wert = control.Text,
                        Typ = control.GetType().Name
                    });
                }
                if (control.GetType() == typeof(CheckBox))
                {
                    CheckBox chk = (CheckBox)control;
                    options.Add(new SaveOptions
                    {
                        Name = control.Name,
                        Wert = chk.Checked.ToString(),
                        Typ = control.GetType().Name
                    });
                }
                if (control.GetType() == typeof(RadioButton))
                {
                    RadioButton radio = (RadioButton)control;
                    options.Add(new SaveOptions
                    {
                        Name = control.Name,
                        Wert = radio.Checked.ToString(),
                        Typ = control.GetType().Name
                    });
                }
                if (control.HasChildren)
                {
                    InnerGetControlsWerte(control, options);
                }
            }
            return options;
        }
        #endregion

        private void txtMandantUmsatzsteuerId_TextChanged(object sender, EventArgs e)
        {

        }

        #region Ur-Konstruktor

        /// <summary>
        /// Standard Dispose: designer components are released only when disposing is true, then the
        /// base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
