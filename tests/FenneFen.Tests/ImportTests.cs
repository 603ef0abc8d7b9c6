/*
 * Drives the import pane end to end. Each test writes a header and data rows into the sheet, opens
 * the import pane from the ribbon and maps columns A to F to the booking fields. It then checks
 * the column check, the import against the test server, and the saved column choice. ImportOeffnen
 * comes first in every test, because it selects a client and returns the pane that all later
 * lookups search in.
 */
using Ralvitix.AddisonToKK.Models.Addison;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FenneFen.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Row 1 of the sheet gets the six headers and each passed row lands one row lower, so
        /// three rows fill rows 2 to 4. The fields are then pointed at those columns in the same
        /// order, with account and contra account read from columns E and F.
        /// </summary>
        private static UserControl ImportOeffnen(Umgebung u, params object[][] zeilen)
        {
            u.MandantWaehlen();
            var kopf = new object[] { "Beleg", "Datum", "Text", "Betrag", "Konto", "Gegenkonto" };
            var alle = new[] { kopf }.Concat(zeilen).ToList();
            for (int z = 0; z < alle.Count; z++)
                for (int s = 0; s < alle[z].Length; s++)
                    u.Blatt.Cells[z + 1, s + 1].Value = alle[z][s];
            u.Ribbon.btnOpenImportDialog.Klicken();
            var import = u.Bereich("Import");
            foreach (var (feld, spalte) in new[] { ("txtBeleg1", "A"), ("txtDatum", "B"), ("txtBuchungstext", "C"), ("txtBetrag", "D"), ("txtSollSpalte", "E"), ("txtHabenSpalte", "F") })
                Umgebung.Eingeben(import, feld, spalte);
            // Account columns mode; the second test switches to fixed accounts instead.
            Umgebung.Finde<RadioButton>(import, "radioKontenSpalten").Checked = true;
            return import;
        }

        /// <summary>
        /// Runs the column check before Go, as the first test does step by step; the second test
        /// shows Go stays disabled after a check that finds missing required fields.
        /// </summary>
        private static void Importieren(Umgebung u, UserControl import)
        {
            Umgebung.Finde<Button>(import, "btnSpaltenPruefen").PerformClick();
            Umgebung.Finde<Button>(import, "btnGo").PerformClick();
        }

        [Fact]
        public void Import_bucht_gueltige_Zeilen_als_neuen_Stapel_und_zeigt_Addisons_Meldungen()
        {
            using (var u = new Umgebung())
            {
                // Row three books on account 9999, which the column check still counts as
                // error-free. It is only turned away when the server imports, leaving two of three
                // bookings.
                var import = ImportOeffnen(u,
                    new object[] { "I001", new DateTime(2026, 4, 1), "Wareneinkauf", 119.0, "3400", "1200" },
                    new object[] { "I002", new DateTime(2026, 4, 2), "Verkauf", 238.0, "1200", "8400" },
                    new object[] { "I003", new DateTime(2026, 4, 3), "Unbekannt", 50.0, "9999", "1200" });

                Umgebung.Finde<Button>(import, "btnSpaltenPruefen").PerformClick();
                Assert.Equal("3 Zeilen gelesen, davon 0 fehlerhaft.", Umgebung.Finde<Label>(import, "lblSaetzeAnzahlNachLesen").Text);
                Umgebung.Finde<Button>(import, "btnGo").PerformClick();

                Assert.StartsWith("Es wurden 2 Buchungen importiert.", Umgebung.Finde<Label>(import, "lblImportFertig").Text);
                Umgebung.Klicken(Umgebung.Finde<LinkLabel>(import, "llbAddisonLog"));
                // The server's rejection reaches the log with the data row number, 3 here, counted
                // without the header row.
                Assert.Contains("Addison, Zeile 3: Konto 9999 ist nicht angelegt", Umgebung.Finde<TextBox>(u.Bereich("Auswertung"), "txtLog").Text);

                // Index 1 is the newest business year, into which April 2026 falls. The new batch
                // is expected last in the list, named from the current date and the user name.
                u.Ribbon.cmbWirtschaftsjahr.Waehlen(1);
                var name = $"CL, {DateTime.Now:dd.MM.yyyy}, {Environment.UserName}, Mappe1";
                Assert.Equal(name, u.Ribbon.cmbBuchungsstapel.Items.Last().Label);
                u.Ribbon.cmbBuchungsstapel.Waehlen(u.Ribbon.cmbBuchungsstapel.Items.Count - 1);
                u.Ribbon.btnStapelAusgeben.Klicken();
                // Column 4 holds the booking text. Row 4 stays empty because the rejected row
                // never became a booking.
                Assert.Equal(new[] { "Wareneinkauf", "Verkauf", null }, Enumerable.Range(2, 3).Select(z => (string)u.Blatt.Cells[z, 4].Value));

                // derselbe Import ein zweites Mal: beide Stapel rot
                import = ImportOeffnen(u, new object[] { "I001", new DateTime(2026, 4, 1), "Wareneinkauf", 119.0, "3400", "1200" });
                Importieren(u, import);
                u.Ribbon.btnStapelnamenausgeben.Klicken();
                // The four batches of the year fill rows 2 to 5, so the two imports are expected
                // in rows 6 and 7, both with the red fill.
                Assert.Equal(Enumerable.Repeat(ColorTranslator.ToOle(Color.Red), 2), Enumerable.Range(6, 2).Select(z => (int)u.Blatt.Cells[z, 1].Interior.Color));
            }
        }

        [Fact]
        public void Daten_Check_prueft_Pflichtfelder_feste_Konten_Negieren_und_fehlerhafte_Zeilen()
        {
            using (var u = new Umgebung())
            {
                // Both rows leave the account columns empty, which only passes once fixed accounts
                // are used. The second row's date is plain text and must be counted as faulty.
                var import = ImportOeffnen(u,
                    new object[] { "R1", new DateTime(2026, 5, 1), "Miete", 100.0, "", "" },
                    new object[] { "R2", "kein Datum", "Strom", 20.0, "", "" });
                // Clearing the amount column makes a required field missing, so the check stops
                // with a message and Go stays disabled.
                Umgebung.Eingeben(import, "txtBetrag", "");
                Umgebung.Finde<RadioButton>(import, "radioKontenFest").Checked = true;
                Umgebung.Finde<Button>(import, "btnSpaltenPruefen").PerformClick();
                Assert.StartsWith("Bitte alle Pflichtfelder", Umgebung.Finde<Label>(import, "lblSaetzeAnzahlNachLesen").Text);
                Assert.False(Umgebung.Finde<Button>(import, "btnGo").Enabled);

                Umgebung.Eingeben(import, "txtBetrag", "D");
                Umgebung.Eingeben(import, "txtSollFest", "4200");
                Umgebung.Eingeben(import, "txtHabenFest", "1200");
                // The sub-account is set on the Text property directly rather than through
                // Eingeben.
                Umgebung.Finde<TextBox>(import, "txtSollFestUnterkonto").Text = "01";
                Umgebung.Finde<CheckBox>(import, "chkBetraegeNegieren").Checked = true;
                Umgebung.Finde<Button>(import, "btnSpaltenPruefen").PerformClick();

                Assert.Equal("2 Zeilen gelesen, davon 1 fehlerhaft.", Umgebung.Finde<Label>(import, "lblSaetzeAnzahlNachLesen").Text);
                Assert.True(Umgebung.Finde<Button>(import, "btnGo").Enabled);
                var stapel = (Buchungsstapel)import.GetType().GetField("_buchungsstapel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(import);
                var miete = stapel.AddisonDatensaetze[0];
                // Fixed accounts fill Konto and Gegenkonto, and negation turns the sheet's 100
                // into -100. The record, read by reflection from the private _buchungsstapel
                // field, is still valid.
                Assert.Equal(("4200", "1200", "01", -100m, true), (miete.Konto, miete.Gegenkonto, miete.UnterkontoSoll, miete.Betrag, miete.IsValidPos));
                Assert.False(stapel.AddisonDatensaetze[1].IsValidPos);
            }
        }

        [Fact]
        public void Kontextmenue_speichert_setzt_zurueck_und_laedt_die_Spaltenwahl_und_extra_Spalten_klappen_auf()
        {
            using (var u = new Umgebung())
            {
                var import = ImportOeffnen(u);
                // Menu entries are keyed by their caption, so renaming a menu item breaks these
                // lookups.
                var menue = import.ContextMenuStrip.Items.Cast<ToolStripItem>().ToDictionary(i => i.Text);
                var beleg = Umgebung.Finde<TextBox>(import, "txtBeleg1Eingabe");

                menue["Auswahl speichern"].PerformClick();
                // Reset empties the fields and falls back to fixed accounts. Loading then restores
                // what was saved before, including the account columns choice.
                menue["Auswahl zurücksetzen"].PerformClick();
                Assert.Equal("", beleg.Text);
                Assert.True(Umgebung.Finde<RadioButton>(import, "radioKontenFest").Checked);
                menue["Gespeicherte Auswahl laden"].PerformClick();
                Assert.Equal("A", beleg.Text);
                Assert.Equal("F", Umgebung.Finde<TextBox>(import, "txtHabenSpalteEingabe").Text);
                Assert.True(Umgebung.Finde<RadioButton>(import, "radioKontenSpalten").Checked);

                // The extra columns panel is collapsed at height 1, and each click toggles it
                // between 1 and 208.
                var extra = Umgebung.Finde<Panel>(import, "pnlExtraSpalten");
                Assert.Equal(1, extra.Height);
                Umgebung.Finde<Button>(import, "btnExtraSpalten").PerformClick();
                Assert.Equal(208, extra.Height);
                Umgebung.Finde<Button>(import, "btnExtraSpalten").PerformClick();
                Assert.Equal(1, extra.Height);
            }
        }
    }
}
