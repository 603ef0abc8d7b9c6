/*
 * Tests the SuSa check started from the ribbon. After a client and fiscal year are chosen, it
 * opens a result workbook whose cells carry comments written by the check, and a second run keeps
 * the comments the user added and reports how many. Further tests cover a browser option that
 * persists across a fresh host load and falls back to a workbook, and the messages shown when no
 * data exist or the server is stopped.
 */
using FenneFen.Properties;
using Microsoft.Office.Interop.Excel;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace FenneFen.Tests
{
    public class SuSaTests
    {
        /// <summary>
        /// Range.Comment is null for a cell without a comment, so the null-conditional call yields
        /// null instead of throwing.
        /// </summary>
        private static string Kommentar(dynamic blatt, string zelle) => ((Range)blatt.Range[zelle]).Comment?.Text();

        [Fact]
        public void SuSa_pruefen_oeffnet_das_markierte_Ergebnis_und_uebernimmt_eigene_Notizen()
        {
            using (var u = new Umgebung())
            {
                u.MandantWaehlen();
                u.Ribbon.btnSuSaPruefung.Klicken();

                Assert.Equal("SuSa_10001_2026-01-01.xlsx", u.Host.Anwendung.ActiveWorkbook.Name);
                // Row 3 holds account 1200, which the check flags with a comment; row 2 gets none.
                Assert.Equal(1200.0, u.Blatt.Cells[3, 1].Value);
                Assert.Equal("SuSa-Kontrolle", ((Range)u.Blatt.Range["A3"]).Comment.Author);
                Assert.StartsWith("Aktivkonto 1200 mit Haben-Saldo", Kommentar(u.Blatt, "A3"));
                Assert.Null(Kommentar(u.Blatt, "A2"));

                ((Range)u.Blatt.Range["B2"]).AddComment("Kasse gezählt");
                u.Host.Anwendung.ActiveWorkbook.Save();
                string meldung = null;
                // The second run reports how many notes it carried over in a message box; its text
                // is captured for the check below.
                Umgebung.Bestaetige("SuSa-Kontrolle", text => meldung = text);
                u.Ribbon.btnSuSaPruefung.Klicken();

                Assert.Equal("Kasse gezählt", Kommentar(u.Blatt, "B2"));
                Assert.StartsWith("Aktivkonto 1200", Kommentar(u.Blatt, "A3"));
                Assert.Equal("1 eigene Notiz(en) aus der vorherigen Auswertung übernommen.", meldung);
                // Exactly one workbook whose name starts with SuSa is open, so the earlier result
                // is replaced rather than opened beside the new one.
                Assert.Single(u.Host.Anwendung.Workbooks.Cast<Workbook>(), w => w.Name.StartsWith("SuSa"));
            }
        }

        [Fact]
        public void Im_Browser_oeffnen_wird_gemerkt_und_faellt_ohne_Browser_auf_Excel_zurueck()
        {
            using (var u = new Umgebung())
            {
                u.Ribbon.chkSuSaImBrowser.Klicken();
                u.MandantWaehlen();
                Umgebung.Bestaetige("SuSa-Kontrolle");
                u.Ribbon.btnSuSaPruefung.Klicken();
                // No browser opens here, so the result still arrives as the active workbook.
                Assert.StartsWith("SuSa_10001", u.Host.Anwendung.ActiveWorkbook.Name);

                // der Haken steht nach einem Neustart des Hosts wieder so
                Settings.Default.Reload();
                // A fresh load of the add-in reads the reloaded settings, so its check box shows
                // the value saved by the first click.
                var neu = ExcelStandIn.Host.Laden(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenneFen.dll"));
                Assert.True(((RibbonGalviTec)neu.Ribbons.Single()).chkSuSaImBrowser.Checked);
            }
        }

        [Fact]
        public void Ohne_SuSa_Daten_oder_Dienst_wird_abgebrochen()
        {
            using (var u = new Umgebung())
            {
                string meldung = null;
                // Fiscal year index 3 has no data on the server, which leads to the first message.
                u.MandantWaehlen(1, wirtschaftsjahr: 3);
                Umgebung.Bestaetige("SuSa-Prüfung nicht möglich", text => meldung = text);
                u.Ribbon.btnSuSaPruefung.Klicken();
                Assert.StartsWith("Für diesen Mandanten und dieses Wirtschaftsjahr liegen in Addison keine SuSa-Daten vor.", meldung);

                // With the server stopped, the read fails, giving the general error message and
                // the aborted status text.
                u.Server.Stoppen();
                Umgebung.Bestaetige("SuSa-Prüfung nicht möglich", text => meldung = text);
                u.Ribbon.btnSuSaPruefung.Klicken();
                Assert.StartsWith("Die SuSa konnte nicht gelesen oder geprüft werden", meldung);
                Assert.Equal("SuSa-Prüfung abgebrochen.", u.Status);
            }
        }
    }
}
