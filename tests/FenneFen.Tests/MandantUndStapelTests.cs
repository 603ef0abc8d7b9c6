/*
 * Checks how choosing a client and a business year fills the ribbon. The client pane lists clients
 * after a prompt entry, the year box lists years newest first, and the batch box loads that year's
 * batches. The batch buttons write either all batch names or one batch's bookings into the sheet.
 * The last test stops the server to check the error status.
 */
using Microsoft.Office.Tools.Ribbon;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FenneFen.Tests
{
    public class MandantUndStapelTests
    {
        [Fact]
        public void Mandant_waehlen_zeigt_Mandant_und_Wirtschaftsjahre_neueste_zuerst()
        {
            using (var u = new Umgebung())
            {
                u.Ribbon.btnSelectKunde.Klicken();
                var mandanten = Umgebung.Finde<ComboBox>(u.Bereich("Mandant"), "cmbMandanten");
                // Index 0 is a prompt entry, so the first client sits at index 1.
                Assert.Equal(new[] { "Bitte einen Mandanten wählen", "10001 Bäckerei Korn GmbH", "10002 Gärtnerei Grün" },
                    mandanten.Items.Cast<object>().Select(mandanten.GetItemText));
                mandanten.SelectedIndex = 1;
                u.Pumpen();

                // Carriage returns are removed so the label compares against a plain line feed.
                Assert.Equal("gewählter Mandant:\n10001 Bäckerei Korn GmbH", u.Element<RibbonLabel>("lblKunde").Label.Replace("\r", ""));
                // Years follow a prompt entry newest first, so index 1 in the other tests is 2026
                // and index 3 is 2024.
                Assert.Equal(new[] { "Wirtschaftsjahr wählen", "01.01.2026 - 31.12.2026", "01.01.2025 - 31.12.2025", "01.01.2024 - 31.12.2024" },
                    u.Ribbon.cmbWirtschaftsjahr.Items.Select(i => i.Label));
                Assert.True(u.Ribbon.cmbWirtschaftsjahr.Enabled);
                Assert.True(u.Ribbon.btnOpenImportDialog.Enabled);
                Assert.True(u.Ribbon.tabAddisonPersonal.Visible);
                Assert.Equal(u.Element<RibbonLabel>("lblKunde").Label, u.Element<RibbonLabel>("lblKundeLohn").Label);
                Assert.DoesNotContain(u.Host.Aufgabenbereiche, p => p.Title.StartsWith("Mandant"));

                // The second client with year index 0 gets a single message entry and a disabled
                // year box.
                u.MandantWaehlen(2, wirtschaftsjahr: 0);

                Assert.Equal("Keine Wirtschaftsjahre vorhanden oder Fehler beim Zugriff.", u.Ribbon.cmbWirtschaftsjahr.Items.Single().Label);
                Assert.False(u.Ribbon.cmbWirtschaftsjahr.Enabled);
            }
        }

        [Fact]
        public void Wirtschaftsjahr_waehlen_laedt_seine_Buchungsstapel()
        {
            using (var u = new Umgebung())
            {
                u.MandantWaehlen(1, wirtschaftsjahr: 1);

                Assert.Equal(new[] { "Buchungsstapel wählen", "Kasse Januar 2026", "CL, 03.02.2026, mueller, Bank_Februar.xlsx",
                    "CL, 04.02.2026, mueller, Bank_Februar.xlsx", "CL, 10.03.2026, mueller, Bank_Maerz.xlsx" }, u.Ribbon.cmbBuchungsstapel.Items.Select(i => i.Label));
                Assert.True(u.Ribbon.cmbBuchungsstapel.Enabled);
                Assert.True(u.Ribbon.btnStapelnamenausgeben.Enabled && u.Ribbon.btnKontenAusgeben.Enabled && u.Ribbon.btnSuSaPruefung.Enabled);

                // 2024 has no batches, so the message is both the only entry in the box and the
                // status text.
                u.Ribbon.cmbWirtschaftsjahr.Waehlen(3);
                Assert.Equal("Keine Buchungsstapel vorhanden", u.Ribbon.cmbBuchungsstapel.Items.Single().Label);
                Assert.Equal("Keine Buchungsstapel vorhanden", u.Status);

                // Going back to the prompt entry disables all three output buttons.
                u.Ribbon.cmbWirtschaftsjahr.Waehlen(0);
                Assert.False(u.Ribbon.btnKontenAusgeben.Enabled || u.Ribbon.btnSuSaPruefung.Enabled || u.Ribbon.btnStapelnamenausgeben.Enabled);
            }
        }

        [Fact]
        public void Stapelnamen_ausgeben_markiert_doppelte_Importdateien_rot()
        {
            using (var u = new Umgebung())
            {
                u.MandantWaehlen();
                u.Ribbon.btnStapelnamenausgeben.Klicken();

                var blatt = u.Blatt;
                Assert.Equal("Alle Buchungsstapel von Mandant des Wirtschaftsjahres", blatt.Cells[1, 1].Value);
                Assert.Equal("ImportDateiname", blatt.Cells[1, 5].Value);
                Assert.True((bool)blatt.Cells[1, 1].Font.Bold);
                Assert.Equal("Kasse Januar 2026", blatt.Cells[2, 1].Value);
                // 4 is the number of bookings in the January cash batch, the same four that the
                // next test writes out.
                Assert.Equal(4, blatt.Cells[2, 2].Value);
                Assert.Equal("Bank_Februar.xlsx", blatt.Cells[3, 5].Value);
                int rot = ColorTranslator.ToOle(Color.Red);
                // Rows 3 and 4 share the import file name and are red; rows 2 and 5 have no fill
                // colour, read as null.
                Assert.Equal(new int?[] { null, rot, rot, null }, Enumerable.Range(2, 4).Select(z => (int?)blatt.Cells[z, 1].Interior.Color));
                Assert.Null(blatt.Cells[6, 1].Value);
            }
        }

        [Fact]
        public void Stapel_ausgeben_schreibt_die_Buchungen_des_gewaehlten_Stapels()
        {
            using (var u = new Umgebung())
            {
                u.MandantWaehlen();
                u.Ribbon.cmbBuchungsstapel.Waehlen(1);
                u.Ribbon.btnStapelAusgeben.Klicken();

                var blatt = u.Blatt;
                Assert.Equal("Datum", blatt.Cells[1, 1].Value);
                Assert.Equal("Buchungstext", blatt.Cells[1, 4].Value);
                // The header row spans columns 1 to 19 and ends there.
                Assert.Equal("UmsatzsteuerId", blatt.Cells[1, 19].Value);
                Assert.Null(blatt.Cells[1, 20].Value);
                Assert.Equal(new[] { "Bareinlage", "Brötchenverkauf", "Mehl", "Privatentnahme" }, Enumerable.Range(2, 4).Select(z => (string)blatt.Cells[z, 4].Value));
                // Accounts come out as text, so 1800 is compared as a string.
                Assert.Equal("1800", blatt.Cells[5, 6].Value);
                Assert.Null(blatt.Cells[6, 4].Value);

                // With the server stopped, the same button fails and only the status text reports
                // it.
                u.Server.Stoppen();
                u.Ribbon.btnStapelAusgeben.Klicken();
                Assert.Equal("Fehler beim Laden der Buchungen.", u.Status);
            }
        }
    }
}
