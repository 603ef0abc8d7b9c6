/*
 * Checks the account output of the ribbon. An account number such as 1200 enables the date range
 * button, the date pane sets the period shown on the ribbon, and the output lists the bookings
 * followed by a balance row per account. Without an account number, the whole selected business
 * year is written with one balance row per account.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenneFen.Tests
{
    public class KontenTests
    {
        [Fact]
        public void Konto_und_Zeitraum_gewaehlt_gibt_seine_Buchungen_mit_Saldo_aus()
        {
            using (var u = new Umgebung())
            {
                u.MandantWaehlen();
                u.Ribbon.txtKontoNummer.Eingeben("1200");
                // A complete number like 1200 enables the date button; the second test shows that
                // 120 does not.
                Assert.True(u.Ribbon.btnDateTime.Enabled);
                u.Ribbon.btnDateTime.Klicken();
                var datum = u.Bereich("Datum Start/Ende");
                Umgebung.Finde<DateTimePicker>(datum, "dtpStart").Value = new DateTime(2026, 2, 1);
                Umgebung.Finde<DateTimePicker>(datum, "dtpEnde").Value = new DateTime(2026, 2, 28);
                Umgebung.Finde<Button>(datum, "btnUebernehmen").PerformClick();

                // Taking over the range shows it on the ribbon in dd.MM.yyyy form and closes the
                // date pane.
                Assert.Equal("01.02.2026 - 28.02.2026", u.Ribbon.lblStartEnde.Label);
                Assert.DoesNotContain(u.Host.Aufgabenbereiche, p => p.Title.StartsWith("Datum"));
                u.Ribbon.btnKontenAusgeben.Klicken();

                var blatt = u.Blatt;
                // Row 2 heads the block with number and name. The next rows list the February
                // booking texts in column 4 and end with the balance row, after which row 8 stays
                // empty.
                Assert.Equal("1200 Bank", blatt.Cells[2, 1].Value);
                Assert.Equal(new[] { "Miete Februar", "Miete Februar", "Zahlung Kunde Meier", "Zahlung Kunde Meier", "Saldo 1200" },
                    Enumerable.Range(3, 5).Select(z => (string)blatt.Cells[z, 4].Value));
                Assert.Equal(1200m, blatt.Cells[3, 7].Value);
                Assert.Equal(2300m, blatt.Cells[5, 6].Value);
                Assert.Equal(2200m, blatt.Cells[7, 6].Value);
                Assert.Null(blatt.Cells[8, 1].Value);
            }
        }

        [Fact]
        public void Kontonummer_Eingabe_Regeln_und_ohne_Konto_alle_Konten_des_Jahres()
        {
            using (var u = new Umgebung())
            {
                u.MandantWaehlen();
                // Three digits leave both buttons off, and letters are dropped so the box ends
                // empty.
                u.Ribbon.txtKontoNummer.Eingeben("120");
                Assert.False(u.Ribbon.btnDateTime.Enabled || u.Ribbon.btnKontenAusgeben.Enabled);
                u.Ribbon.txtKontoNummer.Eingeben("abcd");
                Assert.Equal("", u.Ribbon.txtKontoNummer.Text);
                Assert.False(u.Ribbon.btnDateTime.Enabled);

                u.Ribbon.cmbWirtschaftsjahr.Waehlen(1);
                u.Ribbon.btnKontenAusgeben.Klicken();
                // Scans up to 60 rows and keeps only the balance rows, one per account booked in
                // the year; the order is compared after sorting.
                var konten = Enumerable.Range(2, 60).Select(z => u.Blatt.Cells[z, 4].Value as string).Where(t => t != null && t.StartsWith("Saldo")).ToList();
                Assert.Equal(new[] { "Saldo 1000", "Saldo 1200", "Saldo 1400", "Saldo 1800", "Saldo 3400", "Saldo 4200", "Saldo 8400" }, konten.OrderBy(k => k));

                // Index 3 is the oldest year, 2024, which has no bookings and only sets the status
                // text.
                u.Ribbon.cmbWirtschaftsjahr.Waehlen(3);
                u.Ribbon.btnKontenAusgeben.Klicken();
                Assert.Equal("Keine Buchungen", u.Status);
            }
        }

        [Fact]
        public void Start_nach_Ende_wird_nicht_uebernommen()
        {
            using (var u = new Umgebung())
            {
                u.MandantWaehlen();
                u.Ribbon.txtKontoNummer.Eingeben("1200");
                u.Ribbon.btnDateTime.Klicken();
                var datum = u.Bereich("Datum Start/Ende");
                // With start after end the range is not taken over: the ribbon label stays hidden
                // and the date pane remains open.
                Umgebung.Finde<DateTimePicker>(datum, "dtpStart").Value = new DateTime(2026, 3, 1);
                Umgebung.Finde<DateTimePicker>(datum, "dtpEnde").Value = new DateTime(2026, 2, 1);
                Umgebung.Finde<Button>(datum, "btnUebernehmen").PerformClick();

                Assert.False(u.Ribbon.lblStartEnde.Visible);
                Assert.Single(u.Host.Aufgabenbereiche, p => p.Visible && p.Title.StartsWith("Datum"));
            }
        }
    }
}
