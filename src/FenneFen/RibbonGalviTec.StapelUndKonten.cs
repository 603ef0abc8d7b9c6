/*
 * Ribbon button handlers that pull accounting data through Finanzbuchhaltung, write it into the
 * active Excel sheet, and open or close the custom task panes for choosing a client, a date range
 * and import settings. The selected customer comes from lblKunde.Tag, the booking batch from
 * cmbBuchungsstapel, and the fiscal year from cmbWirtschaftsjahr. The batch export enables the
 * import button only once every row has been written. The date pane opened by btnDateTime feeds
 * SetStartEndeDatum, which stores the range in lblStartEnde.Tag and enables the account export
 * that reads it. Panes are found by title prefix, and an ObjectDisposedException leads to cleanup
 * and a fresh pane.
 */
using Ralvitix.AddisonToKK;
using Ralvitix.AddisonToKK.Models.Addison;
using Ralvitix.ModelsCS;
using Ralvitix.ModelsCS.Enumerations;
using Ralvitix.ModelsCS.GlobalRalvitixApi;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CustomTaskPane = Microsoft.Office.Tools.CustomTaskPane;

namespace FenneFen
{
    public partial class RibbonGalviTec
    {

        // Ausgabe Buchungsstapel:
        private void btnStapelAusgeben_Click(object sender, RibbonControlEventArgs e)
        {
            // Disabled up front so that every early return and every caught error leaves the
            // import button off; only a complete write re-enables it.
            btnOpenImportDialog.Enabled = false;
            Globals.ThisAddIn.SetWaitCursor("Lade Buchungen aus dem gewählten Buchungsstapel");
            // The `as` cast yields null for a wrong Tag type; kunde.KundenNummer then throws
            // inside the try below, where it is caught and logged.
            FirmenKundenApiReturn kunde = lblKunde.Tag as FirmenKundenApiReturn;
            Buchungsstapel stapel = (Buchungsstapel)cmbBuchungsstapel.SelectedItem.Tag;

            if (stapel == null)
            {
                btnOpenImportDialog.Enabled = false;
                Globals.ThisAddIn.SetDefaultCursor("Stapel ist null.");
                return;
            }
            Buchungsstapel erg;
            try
            {
                // The using declaration disposes fibu when the try block ends, so the connection
                // is released before any sheet writing starts.
                using var fibu = new Finanzbuchhaltung(Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwareLogin, Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwarePasswort);
                erg = fibu.GetBuchungsStapel(int.Parse(kunde.KundenNummer), stapel.ObjektId, false);
            }
            catch (Exception ex)
            {
                InnerLog("Fehler: " + ex.Message + " " + ex.InnerException?.Message + "\n" + ex.StackTrace, FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Fehler beim Laden der Buchungen.");
                return;
            }

            // A null or empty batch ends here without touching the sheet, so the sheet keeps
            // whatever it showed before.
            if (erg == null || erg.Buchungsaetze.Count == 0)
            {
                btnOpenImportDialog.Enabled = false;
                Globals.ThisAddIn.SetDefaultCursor("Keine Buchungen in den Daten.");
                return;
            }

            var sheet = Globals.ThisAddIn.Application.ActiveSheet;
            // Every row of the active sheet is cleared before writing, so anything the user had
            // there is lost.
            sheet.Rows.Clear();


            int rows = 1, column = 1;
            // Ueberschriften schreiben
            foreach (var prop in erg.Buchungsaetze.First().GetType().GetProperties().ToList())
            {
                if (prop.Name == "isAutomatik")
                    continue;
                else if (prop.Name == "IsEingabe")
                    continue;
                else if (prop.Name == "IsValidPos")
                    continue;
                sheet.Rows[1].Cells[column] = prop.Name;
                column++;
            }

            // Buchungssätze schreiben
            try
            {
                // Data starts in row 2 below the headers, so record n lands in row n+1.
                rows = 2;
                column = 1;
                foreach (var item in erg.Buchungsaetze)
                {
                    foreach (PropertyInfo prop in item.GetType().GetProperties())
                    {
                        if (prop.Name == "isAutomatik")
                            continue;
                        else if (prop.Name == "IsEingabe")
                            continue;
                        else if (prop.Name == "IsValidPos")
                            continue;
                        // A null value leaves its cell empty but still advances the column, which
                        // keeps later values under their headers.
                        if (prop.GetValue(item) != null)
                        {
                            sheet.Cells[rows, column].Value = "";
                            // ToString stores numbers and dates as text in their default string
                            // form, not as typed Excel values.
                            sheet.Rows[rows].Cells[column] = prop.GetValue(item).ToString();
                        }
                        column++;
                    }
                    column = 1;
                    rows++;
                }
                // Reached only when no cell write threw; a failure midway leaves a partly filled
                // sheet with the import button still off.
                btnOpenImportDialog.Enabled = true;
            }
            catch (Exception ex)
            {
                InnerLog("Fehler: " + ex.Message + " " + ex.InnerException?.Message + "\n" + ex.StackTrace, FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Fehler bei der Ausgabe.");
                return;
            }
            Globals.ThisAddIn.SetDefaultCursor("");
        }

        // Import ans GalviTec-System senden
        private void btnOpenImportDialog_Click(object sender, RibbonControlEventArgs e)
        {
            // Without a selected client there is nothing to pass to the import form.
            if (lblKunde.Tag == null)
                return;
            // Only a visible pane titled "Import…" blocks a new one, so each click while such a
            // pane is hidden adds another pane.
            if (Globals.ThisAddIn.CustomTaskPanes.ToList().Where(x => x.Visible && x.Title.StartsWith("Import")).Count() > 0)
            {
                return;
            }

            UserControl imp = new Forms.Importe((FirmenKundenApiReturn)lblKunde.Tag);
            CustomTaskPane task = Globals.ThisAddIn.CustomTaskPanes.Add(imp, "Import-Eigenschaften", this.Parent);
            task.Width = 320;
            task.Visible = true;
            task.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
        }



        private void btnSelectMandant_Click(object sender, RibbonControlEventArgs e)
        {
            CustomTaskPane task;
            // Mandant auswählen
            try
            {
                // An existing "Mandant" pane is reused even when hidden. SingleOrDefault throws
                // InvalidOperationException if two panes match, and the general catch below
                // handles that.
                if (Globals.ThisAddIn.CustomTaskPanes.ToList().Where(x => x.Title.StartsWith("Mandant")).Count() > 0)
                    task = Globals.ThisAddIn.CustomTaskPanes.ToList().SingleOrDefault(x => x.Title.StartsWith("Mandant"));
                else
                {
                    UserControl us = new Forms.SelectMandant();
                    task = Globals.ThisAddIn.CustomTaskPanes.Add(us, "Mandant auswählen", this.Parent);
                    task.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
                    task.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                }
                task.Height = 78;
                task.Visible = true;
            }
            catch (ObjectDisposedException ex)
            {
                // Touching a pane whose control was disposed lands here; after the cleanup call, a
                // new pane is built with the same settings as above.
                Globals.ThisAddIn.Logging("Fehler im If bei Registrierung und Pruefung auf UserControl: " + ex.Message, FehlerArten.Warnung);
                InnerEntsorgteBereicheEntfernen();
                //Registrierung und Pruefung auf UserControl.
                UserControl us = new Forms.SelectMandant();
                task = Globals.ThisAddIn.CustomTaskPanes.Add(us, "Mandant auswählen", this.Parent);
                task.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
                task.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                task.Height = 78;
                task.Visible = true;
            }
            catch (Exception ex)
            {
                InnerLog("Fehler beim Öffnen der Mandantenauswahl: " + ex.Message, FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Die Mandantenauswahl konnte nicht geöffnet werden.");
            }
        }


        private void btnLogin_Click(object sender, RibbonControlEventArgs e)
        {
            // Reset followed by Save writes the default settings back, discarding every stored
            // user setting, before the add-in initializes again from those defaults.
            Properties.Settings.Default.Reset();
            Properties.Settings.Default.Save();
            Globals.ThisAddIn.InitThisAddin();
        }


        private void txtKonto_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // Fewer than four non-blank characters disable both export paths; for example, "123"
            // keeps both buttons off.
            if (((RibbonEditBox)sender).Text.Trim().Length < 4)
            {
                btnDateTime.Enabled = false;
                btnKontenAusgeben.Enabled = false;
                return;
            }

            // int.TryParse with default styles accepts surrounding whitespace, so " 1234" passes
            // both checks.
            if (!int.TryParse(txtKontoNummer.Text, out _))
            {
                btnDateTime.Enabled = false;
                btnKontenAusgeben.Enabled = false;
                txtKontoNummer.Text = string.Empty;
                return;
            }
            else
                btnDateTime.Enabled = true;
        }

        private void btnDateTime_Click(object sender, RibbonControlEventArgs e)
        {
            // Index 0 counts as no fiscal year chosen, so the date pane never opens for the first
            // entry.
            if (cmbWirtschaftsjahr.SelectedItemIndex == 0)
                return;

            CustomTaskPane task;
            try
            {
                // A reused pane, even a hidden one, keeps the fiscal year bounds it was built
                // with; a fiscal year chosen later reaches only a newly created pane.
                if (Globals.ThisAddIn.CustomTaskPanes.ToList().Where(x => x.Title.StartsWith("Datum Start/Ende")).Count() > 0)
                    task = Globals.ThisAddIn.CustomTaskPanes.ToList().SingleOrDefault(x => x.Title.StartsWith("Datum Start/Ende"));
                else
                {
                    KeyValuePair<DateTime, DateTime> wirtschaftsjahr = (KeyValuePair<DateTime, DateTime>)cmbWirtschaftsjahr.SelectedItem.Tag;
                    UserControl us = new Forms.SelectDateTimeStartEnde(wirtschaftsjahr.Key, wirtschaftsjahr.Value);
                    task = Globals.ThisAddIn.CustomTaskPanes.Add(us, "Datum Start/Ende", this.Parent);
                    task.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
                    task.DockPositionRestrict = MsoCTPDockPositionRestrict.msoCTPDockPositionRestrictNoChange;
                }

                task.Height = 85;
                task.Visible = true;
            }
            catch (ObjectDisposedException)
            {
                InnerEntsorgteBereicheEntfernen();
                // After cleanup the handler runs again, so the pane is either found or created
                // anew.
                btnDateTime_Click(sender, e);
            }
            catch (Exception ex)
            {
                InnerLog("Fehler beim Öffnen der Datumsauswahl: " + ex.Message, FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Die Datumsauswahl konnte nicht geöffnet werden.");
            }
        }
        public void SetStartEndeDatum(DateTime start, DateTime ende)
        {
            lblStartEnde.Visible = true;
            // The label shows the range as day.month.four-digit-year for both ends, separated by "
            // - ".
            lblStartEnde.Label = $"{start:dd.MM.yyyy} - {ende:dd.MM.yyyy}";
            // btnKontenAusgeben_Click reads this Tag as its date range whenever the label is
            // visible.
            lblStartEnde.Tag = new KeyValuePair<DateTime, DateTime>(start, ende);
            btnKontenAusgeben.Enabled = true;

            // Only a visible date pane is removed; a hidden one stays in the collection and is
            // reused by btnDateTime_Click.
            CustomTaskPane task = Globals.ThisAddIn.CustomTaskPanes.ToList().SingleOrDefault(x => x.Visible && x.Title.StartsWith("Datum Start/Ende"));
            if (task != null)
            {
                Globals.ThisAddIn.CustomTaskPanes.Remove(task);
            }
        }

        // Kontenblätter: Buchungen des Kontos (ohne Eingabe: aller Konten) im gewählten Zeitraum (sonst im Wirtschaftsjahr)
        private void btnKontenAusgeben_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.SetWaitCursor("Suche die Buchungen der Konten");
            FirmenKundenApiReturn kunde = lblKunde.Tag as FirmenKundenApiReturn;
            // The user's range wins only when the label is visible and tagged; otherwise the
            // fiscal year bounds from the combo box apply.
            var zeitraum = lblStartEnde.Visible && lblStartEnde.Tag != null
                ? (KeyValuePair<DateTime, DateTime>)lblStartEnde.Tag
                : (KeyValuePair<DateTime, DateTime>)cmbWirtschaftsjahr.SelectedItem.Tag;
            // Empty or non-numeric text gives null, which is passed on unchanged as the account
            // filter.
            int? konto = int.TryParse(txtKontoNummer.Text, out int nr) ? nr : null;

            try
            {
                using var fibu = new Finanzbuchhaltung(Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwareLogin, Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwarePasswort);
                var buchungen = fibu.GetKontoBuchungen(int.Parse(kunde.KundenNummer), konto, zeitraum.Key, zeitraum.Value);
                if (!buchungen.Any())
                {
                    Globals.ThisAddIn.SetDefaultCursor("Keine Buchungen");
                    return;
                }

                var sheet = Globals.ThisAddIn.Application.ActiveSheet;
                sheet.Rows.Clear();
                string[] ueberschriften = { "Konto", "Datum", "Beleg", "Buchungstext", "Gegenkonto", "Soll", "Haben" };
                for (int i = 0; i < ueberschriften.Length; i++)
                {
                    sheet.Cells[1, i + 1].Value = ueberschriften[i];
                }
                sheet.Range["A1", "G1"].Font.Bold = true;

                int zeile = 2;
                // Groups come out in the order each account first appears in the result, not
                // sorted by account. Each group writes a heading row, its bookings sorted by date,
                // a balance row and one blank row.
                foreach (var kontoBuchungen in buchungen.GroupBy(b => b.Konto))
                {
                    sheet.Cells[zeile, 1].Value = $"{kontoBuchungen.Key} {kontoBuchungen.First().Kontobezeichnung}";
                    sheet.Cells[zeile, 1].Font.Bold = true;
                    zeile++;
                    foreach (var buchung in kontoBuchungen.OrderBy(b => b.Datum))
                    {
                        sheet.Cells[zeile, 1].Value = buchung.Konto;
                        sheet.Cells[zeile, 2].Value = buchung.Datum;
                        sheet.Cells[zeile, 3].Value = buchung.Beleg;
                        sheet.Cells[zeile, 4].Value = buchung.Buchungstext;
                        sheet.Cells[zeile, 5].Value = buchung.Gegenkonto;
                        sheet.Cells[zeile, 6].Value = buchung.Soll;
                        sheet.Cells[zeile, 7].Value = buchung.Haben;
                        zeile++;
                    }
                    // The balance is total debit minus total credit. Debits 100 and 0 with credits
                    // 30 and 50 give 20, written to column F; debits 100 against credits 150 give
                    // −50, written as 50 to column G. A zero balance lands in F.
                    decimal saldo = kontoBuchungen.Sum(b => b.Soll - b.Haben);
                    sheet.Cells[zeile, 4].Value = $"Saldo {kontoBuchungen.Key}";
                    sheet.Cells[zeile, saldo >= 0 ? 6 : 7].Value = Math.Abs(saldo);
                    sheet.Range[$"A{zeile}", $"G{zeile}"].Font.Bold = true;
                    // Skipping two rows leaves one blank line between accounts. A heading in row 2
                    // with three bookings in rows 3–5 puts the balance in row 6 and the next
                    // heading in row 8.
                    zeile += 2;
                }
                // Columns are fitted only after all values are written, so the widths match the
                // final content.
                sheet.Columns["A:G"].AutoFit();
                Globals.ThisAddIn.SetDefaultCursor("Ausgabe beendet");
            }
            catch (Exception ex)
            {
                InnerLog("Fehler: " + ex.Message + " " + ex.InnerException?.Message + "\n" + ex.StackTrace, FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Fehler beim Zugriff auf die Konten.");
            }
        }
    }
}
