/*
 * Drives the hourly-billing task pane. Helpers pick a client and open the pane, read the wage
 * types of a list from each row panel's Tag, and raise double-clicks and clicks through the
 * protected Control handlers. The tests cover editing, saving, changing and deleting wage-type
 * lists, building the monthly template sheet, replacing a pane the host disposed, and validating a
 * new wage type.
 */
using Ralvitix.ModelsCS.GlobalRalvitixApi;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FenneFen.Tests
{
    public class StundenabrechnungTests
    {
        /// <summary>
        /// Picks a client first, presses the ribbon button, then returns the visible pane whose
        /// title starts with the given text.
        /// </summary>
        private static UserControl Oeffnen(Umgebung u)
        {
            u.MandantWaehlen();
            u.Ribbon.btnStundenabrechnung.Klicken();
            return u.Bereich("Stundenzettel");
        }

        /// <summary>
        /// Each entry is a Panel whose Tag holds the Lohnart, so the names come back in display
        /// order.
        /// </summary>
        private static string[] Namen(UserControl pane, string liste) =>
            Umgebung.Finde<FlowLayoutPanel>(pane, liste).Controls.Cast<Panel>().Select(p => ((Lohnart)p.Tag).Name).ToArray();

        /// <summary>
        /// Single throws if no row or several rows carry the name, or if the row holds more than
        /// one Label.
        /// </summary>
        private static Label Lohnart(UserControl pane, string liste, string name) =>
            Umgebung.Finde<FlowLayoutPanel>(pane, liste).Controls.Cast<Panel>().Single(p => ((Lohnart)p.Tag).Name == name).Controls.OfType<Label>().Single();

        /// <summary>
        /// OnDoubleClick is protected, so it is invoked by reflection with arguments reporting two
        /// left clicks at 0,0.
        /// </summary>
        private static void Doppelklick(Label lbl) =>
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lbl, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });

        [Fact]
        public void Lohnarten_waehlen_ordnen_als_Liste_speichern_aendern_und_loeschen()
        {
            using (var u = new Umgebung())
            {
                var pane = Oeffnen(u);
                var listen = Umgebung.Finde<ComboBox>(pane, "cmbLohnartenListen");
                Assert.Equal(5, Namen(pane, "flpLohnartenAlle").Length);
                // Index 1 of the combo box is a saved list holding two wage types.
                listen.SelectedIndex = 1;
                Assert.Equal(new[] { "Stundenlohn", "Nachtzuschlag" }, Namen(pane, "flpLohnartenMandant"));

                // Trace: double-clicking Urlaub in the full list appends it, giving Stundenlohn,
                // Nachtzuschlag, Urlaub; picHoch moves the selected Urlaub up one place;
                // double-clicking Stundenlohn in the client list removes it, leaving Urlaub,
                // Nachtzuschlag.
                Doppelklick(Lohnart(pane, "flpLohnartenAlle", "Urlaub"));
                Umgebung.Klicken(Lohnart(pane, "flpLohnartenMandant", "Urlaub"));
                Umgebung.Klicken(Umgebung.Finde<PictureBox>(pane, "picHoch"));
                Doppelklick(Lohnart(pane, "flpLohnartenMandant", "Stundenlohn"));
                Assert.Equal(new[] { "Urlaub", "Nachtzuschlag" }, Namen(pane, "flpLohnartenMandant"));

                Umgebung.Finde<TextBox>(pane, "txtLohnlistenName").Text = "Frühschicht";
                // Saving a new list opens a modal dialog for the remark, so its answer is queued
                // before the click.
                Umgebung.Beantworte("Neue Lohnliste", f =>
                {
                    Umgebung.Finde<TextBox>(f, "txtBemerkung").Text = "ab Januar";
                    Umgebung.Finde<Button>(f, "btnOk").PerformClick();
                });
                Umgebung.Finde<Button>(pane, "btnLohnArtenNeueListeSpeichern").PerformClick();
                Assert.Equal("Die Liste wurde gespeichert.", u.Status);
                // The new list is selected by its name rather than by a fixed index.
                listen.SelectedIndex = listen.Items.Cast<LohnListeApiReturn>().ToList().FindIndex(l => l.Name == "Frühschicht");
                Assert.Equal(new[] { "Urlaub", "Nachtzuschlag" }, Namen(pane, "flpLohnartenMandant"));
                Assert.Equal("ab Januar", ((LohnListeApiReturn)listen.SelectedItem).Bemerkung);

                // Removes Urlaub and saves over the selected list.
                Doppelklick(Lohnart(pane, "flpLohnartenMandant", "Urlaub"));
                Umgebung.Finde<Button>(pane, "btnLohnArtenVorhandeneListeSpeichern").PerformClick();
                // Switching to index 0 first makes the switch to index 2 a real selection change,
                // so the client list is rebuilt from the saved data instead of the edited panel.
                listen.SelectedIndex = 0;
                listen.SelectedIndex = 2;
                Assert.Equal(new[] { "Nachtzuschlag" }, Namen(pane, "flpLohnartenMandant"));

                // The delete confirmation is a message box, hence meldung: true; setting Yes
                // confirms the deletion.
                Umgebung.Beantworte("Liste löschen", f => f.DialogResult = DialogResult.Yes, meldung: true);
                Umgebung.Klicken(Umgebung.Finde<PictureBox>(pane, "picLohnartenListeLoeschen"));
                Assert.DoesNotContain(listen.Items.Cast<LohnListeApiReturn>(), l => l.Name == "Frühschicht");
            }
        }

        [Fact]
        public void Vorlage_hat_eine_Spalte_je_Lohnart_und_eine_Zeile_je_Beschaeftigtem_im_Monat()
        {
            using (var u = new Umgebung())
            {
                var pane = Oeffnen(u);
                Umgebung.Finde<ComboBox>(pane, "cmbLohnartenListen").SelectedIndex = 1;
                Umgebung.Finde<Button>(pane, "btnVorlageErstellen").PerformClick();
                // With no period chosen, the template covers the previous month, as the status
                // text shows.
                Assert.StartsWith($"Vorlage für {DateTime.Now.AddMonths(-1):MM/yyyy} erstellt", u.Status);

                Umgebung.Finde<ComboBox>(pane, "cmbAbrechnungszeitraumMonat").SelectedItem = "11";
                Umgebung.Finde<ComboBox>(pane, "cmbAbrechnungszeitraumJahr").SelectedItem = "2026";
                Umgebung.Finde<Button>(pane, "btnVorlageErstellen").PerformClick();

                var blatt = u.Blatt;
                // Row 1 holds the two fixed headers and then one column per wage type of the
                // selected list; the null in column 5 shows that no extra column exists.
                Assert.Equal(new[] { "Personalnummer", "Name", "Stundenlohn", "Nachtzuschlag", null }, Enumerable.Range(1, 5).Select(s => (string)blatt.Cells[1, s].Value));
                // The null in row 4 shows that only two employees were written for 11/2026.
                Assert.Equal(new[] { "Bäcker, Anna", "Korn, Ben", null }, Enumerable.Range(2, 3).Select(z => (string)blatt.Cells[z, 2].Value));

                // With the exit-date check off, a third employee is listed, and the same sheet
                // object shows the new rows.
                Umgebung.Finde<CheckBox>(pane, "chkPersonalBeachteAustrittsdatum").Checked = false;
                Umgebung.Finde<Button>(pane, "btnVorlageErstellen").PerformClick();
                Assert.Equal(new[] { "Bäcker, Anna", "Korn, Ben", "Mehl, Clara", null }, Enumerable.Range(2, 4).Select(z => (string)blatt.Cells[z, 2].Value));
            }
        }

        [Fact]
        public void Ein_von_Excel_entsorgter_Bereich_wird_einmal_ersetzt()
        {
            using (var u = new Umgebung())
            {
                Oeffnen(u);
                // Disposing the only pane stands for the host discarding it. Single then fails if
                // the two clicks leave more than one pane behind, so the first click must create
                // exactly one replacement.
                u.Host.Aufgabenbereiche.Single().Dispose();
                u.Ribbon.btnStundenabrechnung.Klicken();
                u.Ribbon.btnStundenabrechnung.Klicken();
                Assert.Equal(350, u.Host.Aufgabenbereiche.Single().Height);
            }
        }

        [Fact]
        public void Neue_Lohnart_braucht_Name_und_Kontonummer()
        {
            using (var u = new Umgebung())
            {
                var pane = Oeffnen(u);
                // Index 1 of the unit list is the unit named Tage, as the last assertion shows.
                Umgebung.Finde<ComboBox>(pane, "cmbNeueLohnartEinheiten").SelectedIndex = 1;
                // An account number containing a letter is refused, so the list still holds five
                // wage types after the click.
                Umgebung.Finde<TextBox>(pane, "txtNeueLohnartKonto").Text = "14x";
                Umgebung.Finde<TextBox>(pane, "txtNeueLohnartName").Text = "Sonntagszuschlag";
                Umgebung.Finde<Button>(pane, "btnNeueLohnart").PerformClick();
                Assert.Equal(5, Namen(pane, "flpLohnartenAlle").Length);

                Umgebung.Finde<TextBox>(pane, "txtNeueLohnartKonto").Text = "1400";
                Umgebung.Finde<Button>(pane, "btnNeueLohnart").PerformClick();
                var neu = (Lohnart)Lohnart(pane, "flpLohnartenAlle", "Sonntagszuschlag").Tag;
                Assert.Equal(("1400", "Tage"), (neu.Konto, neu.LohnartEinheit.Bezeichnung));
            }
        }
    }
}
