/*
 * Lets the user assemble an ordered selection of wage types (Lohnart), save it as a customer wage
 * list through the Lohn API, and write a sheet template from it. All wage types load as rows in
 * the left flow panel, and a double-click moves a row into the right panel, whose order is what
 * gets saved. Each row is a Panel whose Tag holds its Lohnart, and the selected row is the one
 * whose BackColor is SystemColors.Highlight. Index 0 of the list combo is always a placeholder
 * meaning "no list". Every API call blocks on .Result on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Drawing = System.Drawing;
using Ralvitix.LogikCS.RalvitixApi;
using Ralvitix.ModelsCS.GlobalRalvitixApi;

namespace FenneFen.Forms
{
    public partial class Stundenabrechnung : UserControl
    {
        #region private Felder

        private Firmen _firma;
        /// <summary>
        /// Id is used when creating and checking lists; KundenNummer is used when loading lists and
        /// personnel.
        /// </summary>
        private FirmenKundenApiReturn _kunde;
        /// <summary>
        /// One ToolTip instance serves every generated row, so rows rebuilt later simply register
        /// again on it.
        /// </summary>
        private ToolTip _toolTip = new ToolTip();
        private Personal _personalApi;
        private Lohn _lohnApi;
        private Hilfe _hilfeApi;

        #endregion

        #region Konstruktoren

        public Stundenabrechnung(FirmenKundenApiReturn kunde)
        {
            InitializeComponent();

            _firma = Globals.ThisAddIn.Firma;
            _kunde = kunde;
            // The three API clients share the add-in's login data and are created once per
            // control.
            _personalApi = new Personal(Globals.ThisAddIn.LoginDaten);
            _lohnApi = new Lohn(Globals.ThisAddIn.LoginDaten);
            _hilfeApi = new Hilfe(Globals.ThisAddIn.LoginDaten);
        }

        #endregion

        #region Events

        /// <summary>
        /// Loads the wage type catalogue first, then the saved lists, then the period combos and
        /// the unit combo for new wage types.
        /// </summary>
        private void Stundenabrechnung_Load(object sender, EventArgs e)
        {
            _toolTip.SetToolTip(picLohnartenListeLoeschen, "Liste löschen");

            InnerFillAlleLohnarten();
            InnerFillVorhandeneListen();
            InnerFillMonatUndJahr();
            InnerFillLohnartEinheiten();
        }

        private void cmbLohnartenListen_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;

            // The right panel is emptied before any list is loaded, so choosing the placeholder
            // leaves it blank and choosing a list replaces the previous selection.
            flpLohnartenMandant.Controls.Clear();

            if (cmb.SelectedIndex == 0)
            {
                // Combobox steht auf der ersten Zeile --> keine Liste
                return;
            }
            // The cast is valid only when the combo is bound to LohnListeApiReturn items; when no
            // lists exist the only item is a string at index 0, which the check above already
            // turns away.
            InnerFillFirmaLohnarten((LohnListeApiReturn)cmb.SelectedItem);
        }

        /// <summary>
        /// Click handler for labels in the right panel: it resets every right row to white and
        /// black and then highlights the clicked row's panel. Keeping at most one highlighted row
        /// here is what lets picHochRunter_Click use SingleOrDefault.
        /// </summary>
        private void Lbl_Click(object sender, EventArgs e)
        {
            foreach (Panel pnl in flpLohnartenMandant.Controls)
            {
                pnl.BackColor = System.Drawing.Color.White;
                pnl.ForeColor = System.Drawing.Color.Black;
            }

            Label lbl = (Label)sender;
            // The label fills its panel and takes its colours from it, so colouring the parent
            // panel recolours the whole row.
            lbl.Parent.BackColor = System.Drawing.SystemColors.Highlight;
            lbl.Parent.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Moves a row between the two panels on a left-button double-click. The label's
        /// grandparent is the flow panel, and its designer Tag "links" or "rechts" tells which side
        /// the row is on.
        /// </summary>
        private void Lbl_DoubleClickVerschieben(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            MouseEventArgs m = e as MouseEventArgs;
            Panel pnlAlt;
            Panel pnlNeu;

            if (m.Button == MouseButtons.Left)
            {
                // Lohnarten ins FlowLayouPanel rechts verschieben
                if (lbl.Parent.Parent.Tag.ToString() == "links")
                {
                    foreach (Panel pnl in flpLohnartenMandant.Controls)
                    {
                        pnl.BackColor = System.Drawing.Color.White;
                        pnl.ForeColor = System.Drawing.Color.Black;
                    }

                    // Adding the panel to the right collection below takes it out of the left one,
                    // so the row leaves the catalogue rather than being copied.
                    if ((pnlAlt = lbl.Parent as Panel) != null)
                    {
                        // Prüfen ob die Lohnart bereits im rechten Panel vorhanden ist
                        // Wenn NICHT --> Panel rechts rein kopieren
                        Lohnart lohnartAlt = (Lohnart)pnlAlt.Tag;
                        foreach (Panel pnlRechts in flpLohnartenMandant.Controls)
                        {
                            Lohnart lohnartRechts = (Lohnart)pnlRechts.Tag;

                            // A Lohnart Id can appear only once on the right, because each entry
                            // becomes one saved list row.
                            if (lohnartRechts != default(Lohnart))
                            {
                                if (lohnartAlt.Id == lohnartRechts.Id)
                                {
                                    // Abbruch einfügen sonst ist die Lohnart 2x vorhanden --> Fehler wenn eine Lohnartenliste gespeichert wird
                                    return;
                                }
                            }
                        }

                        SuspendLayout();

                        Label lblAlt;
                        lblAlt = pnlAlt.Controls.OfType<Label>().First();
                        // Removing before adding keeps exactly one Lbl_Click subscription on the
                        // label, however often the row has moved back and forth.
                        lblAlt.Click -= Lbl_Click;
                        lblAlt.Click += Lbl_Click;

                        // Panel rechts rein kopieren
                        flpLohnartenMandant.Controls.Add(pnlAlt);

                        ResumeLayout();
                    }
                }
                // Lohnarten ins linke FlowLayoutPanel (alle möglichen Lohnarten) kopiren
                else if (lbl.Parent.Parent.Tag.ToString() == "rechts")
                {
                    foreach (Panel pnl in flpLohnartenAlle.Controls)
                    {
                        pnl.BackColor = System.Drawing.Color.White;
                        pnl.ForeColor = System.Drawing.Color.Black;
                    }

                    if ((pnlNeu = lbl.Parent as Panel) != null)
                    {
                        // Prüfen ob die Lohnart bereits im linken Panel vorhanden ist
                        // Wenn NICHT --> Panel links rein kopieren

                        SuspendLayout();

                        // Panel von rechts löschen
                        Lohnart lohnartAlt = (Lohnart)pnlNeu.Tag;
                        // The row is taken off the right side before the duplicate check. When the
                        // left side already holds the same Id, the row is simply dropped and the
                        // left side keeps its existing entry.
                        flpLohnartenMandant.Controls.Remove(pnlNeu);

                        foreach (Panel pnlLinks in flpLohnartenAlle.Controls)
                        {
                            Lohnart lohnartLinks = (Lohnart)pnlLinks.Tag;

                            if (lohnartLinks != default(Lohnart))
                            {
                                if (lohnartAlt.Id == lohnartLinks.Id)
                                {
                                    // Abbruch einfügen sonst ist die Lohnart 2x vorhanden --> Fehler wenn eine Lohnartenliste gespeichert wird
                                    ResumeLayout();
                                    return;
                                }
                            }
                        }

                        Label lblNeu;
                        lblNeu = pnlNeu.Controls.OfType<Label>().First();
                        lblNeu.Click -= Lbl_Click;
                        lblNeu.Click += Lbl_Click;

                        flpLohnartenAlle.Controls.Add(pnlNeu);
                        ResumeLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing on the placeholder row. Otherwise it deletes the chosen list only after a
        /// Yes answer and a true result from the API, because the &amp;&amp; chain stops at the
        /// first false value.
        /// </summary>
        private void picLohnartenListeLoeschen_Click(object sender, EventArgs e)
        {
            if (cmbLohnartenListen.SelectedIndex == 0)
            {
                return;
            }

            LohnListeApiReturn liste = (LohnListeApiReturn)cmbLohnartenListen.SelectedItem;

            if (liste.Id > 0 &&
                MessageBox.Show(
                    $"Die Liste mit dem Namen \"{liste.Name}\"" + "wirklich löschen?",
                    "Liste löschen",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes &&
                _lohnApi.DeleteFirmenKundenLohnlisteAsync(liste.Id).Result)
            {
                // Eventhandler ändert sich deshalb muss die comboBox neu befüllt werden
                flpLohnartenMandant.Controls.Clear();
                // Rebuilding the combo takes away the deleted list and selects the placeholder
                // again.
                InnerFillVorhandeneListen();
            }
        }

        /// <summary>
        /// Shared by both arrow images and told apart by control name. It moves the highlighted
        /// right-hand row one place up or down in the child order, and that order is the display
        /// order and also the Sortierung used when saving.
        /// </summary>
        private void picHochRunter_Click(object sender, EventArgs e)
        {
            PictureBox pic = (PictureBox)sender;

            // Ist eine in der rechten Liste ausgewählt
            Panel pnl =
                flpLohnartenMandant.Controls
                .OfType<Panel>()
                .SingleOrDefault(x => x.BackColor == SystemColors.Highlight);

            if (pnl == null)
            {
                return;
            }

            int _index = pnl.Parent.Controls.GetChildIndex(pnl);

            if (_index == -1)
            {
                return;
            }

            switch (pic.Name)
            {
                case "picHoch":
                    pnl.Parent.Controls.SetChildIndex(pnl, _index - 1);
                    break;

                case "picRunter":
                    pnl.Parent.Controls.SetChildIndex(pnl, _index + 1);
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Saves the right panel as a new list. It stops without a message if the name is empty,
        /// the selection is empty or the customer already has a list with that name, and the user
        /// can still cancel in the confirmation dialog.
        /// </summary>
        private void btnLohnArtenNeueListeSpeichern_Click(object sender, EventArgs e)
        {
            // Abbruch, wenn der Name der Liste nicht ausgefüllt wurde
            if (string.IsNullOrEmpty(txtLohnlistenName.Text))
            {
                txtLohnlistenName.Focus();
                return;
            }

            // Abbruch, wenn keine Lohnart im rechten Listview vorhanden ist
            if (flpLohnartenMandant.Controls.Count == 0)
            {
                return;
            }

            // Abbruch, wenn zu diesem Kunden bereits ein Lohnliste mit diesem Namen vorhanden ist
            if (_lohnApi.CheckLohnlisteVorhandenAsync(_kunde.Id, txtLohnlistenName.Text).Result)
            {
                return;
            }

            // The wait cursor is set before the dialog, so the cancel path below has to restore
            // it.
            Globals.ThisAddIn.SetWaitCursor("Liste wird gespeichert");

            // Dialog anzeigen
            ConfirmBox cbox = new ConfirmBox(
                _hilfeApi.GetHilfeTextAsync("ExcelAddInNeueLohnlisteTitel", "de").Result,
                _hilfeApi.GetHilfeTextAsync("ExcelAddInNeueLohnlisteText", "de").Result);
            cbox.StartPosition = FormStartPosition.CenterParent;

            if (cbox.ShowDialog(this) != DialogResult.OK)
            {
                // Dialog abgebrochen
                Globals.ThisAddIn.SetDefaultCursor(
                    _hilfeApi.GetHilfeTextAsync("ExcelAddInListeSpeichernAbgebrochen", "de").Result);

                return;
            }

            // Liste anlegen
            LohnListeApiReturn _liste = new LohnListeApiReturn
            {
                Bemerkung = (string)cbox.Tag,
                FirmenKundenId = _kunde.Id,
                Name = txtLohnlistenName.Text.Trim()
            };

            // API-Call:
            long _listenId = _lohnApi.CreateLohnlisteAsync(_liste).Result;

            // The API returns the new list's id; a value of zero or less counts as failure, and no
            // entries are added.
            if (_listenId > 0)
            {
                var _sortierung = 1;
                bool _success = true;

                // Rows are written in panel order with Sortierung counting up from 1: three rows
                // give 1, 2 and 3. Wert requires Konto to parse as an int, or int.Parse throws.
                foreach (Panel pnlMandant in flpLohnartenMandant.Controls)
                {
                    Lohnart _lohnart = (Lohnart)pnlMandant.Tag;

                    LohnlisteLohnart _listenInhalt = new LohnlisteLohnart
                    {
                        FirmenKundenLohnlistenId = _listenId,
                        LohnartenId = _lohnart.Id,
                        Sortierung = _sortierung,
                        Wert = int.Parse(_lohnart.Konto)
                    };

                    // API-Call:
                    _success &= _lohnApi.AddLohnartToFirmenKundenListeAsync(_listenInhalt).Result;
                    _sortierung++;
                }

                this.txtLohnlistenName.Clear();

                // Listenübersicht aktualisieren
                this.InnerFillVorhandeneListen();

                // Reloading the catalogue brings back the rows that had been moved out of the left
                // panel.
                this.InnerFillAlleLohnarten();

                Globals.ThisAddIn.SetDefaultCursor(
                    _hilfeApi.GetHilfeTextAsync(_success ? "ExcelAddInListeGespeichert" : "ExcelAddInListeNichtGespeichert", "de").Result);

                return;
            }

            Globals.ThisAddIn.SetDefaultCursor(
                _hilfeApi.GetHilfeTextAsync("ExcelAddInListeNichtGespeichert", "de").Result);

            this.txtLohnlistenName.Focus();

            return;
        }

        /// <summary>
        /// Overwrites the chosen list: its contents are deleted first and then rebuilt from the
        /// right panel. If the delete fails, nothing is added and the failure text is shown. An
        /// empty right panel leaves the list empty.
        /// </summary>
        private void btnLohnArtenVorhandeneListeSpeichern_Click(object sender, EventArgs e)
        {
            // Abbruch, wenn keine Liste ausgewählt wurde
            if (cmbLohnartenListen.SelectedItem == null || cmbLohnartenListen.SelectedIndex == 0)
            {
                cmbLohnartenListen.Focus();
                return;
            }

            LohnListeApiReturn _liste = (LohnListeApiReturn)cmbLohnartenListen.SelectedItem;

            // API-Call --> Vorhandene Lohnarten in der Liste löschen
            bool _success = _lohnApi.DeleteListenInhaltAsync(_liste.Id).Result;
            if (_success)
            {
                int _sortierung = 1;

                foreach (Panel pnlMandant in flpLohnartenMandant.Controls)
                {
                    Lohnart _lohnart = (Lohnart)pnlMandant.Tag;

                    LohnlisteLohnart _listenInhalt = new LohnlisteLohnart
                    {
                        FirmenKundenLohnlistenId = _liste.Id,
                        LohnartenId = _lohnart.Id,
                        Sortierung = _sortierung,
                        Wert = int.Parse(_lohnart.Konto)
                    };
                    // API-Call:
                    _success &= _lohnApi.AddLohnartToFirmenKundenListeAsync(_listenInhalt).Result;
                    _sortierung++;
                }
            }

            Globals.ThisAddIn.SetDefaultCursor(
                _hilfeApi.GetHilfeTextAsync(_success ? "ExcelAddInListeGespeichert" : "ExcelAddInListeNichtGespeichert", "de").Result);
        }

        /// <summary>
        /// Writes a template into the active sheet. Row 1 holds the headers and each person gets
        /// one row from row 2 on, with only the number and name columns filled. With two wage types
        /// selected, the headers fill columns 1 to 4.
        /// </summary>
        private void btnVorlageErstellen_Click(object sender, EventArgs e)
        {
            // The period is the first day of the chosen month, built from the string items in the
            // month and year combos.
            var monat = new DateTime(int.Parse((string)cmbAbrechnungszeitraumJahr.SelectedItem), int.Parse((string)cmbAbrechnungszeitraumMonat.SelectedItem), 1);
            List<Lohnart> lohnarten = flpLohnartenMandant.Controls.OfType<Panel>().Select(x => (Lohnart)x.Tag).ToList();

            // Abbruch, wenn keine Lohnart im rechten Listview vorhanden ist
            if (!lohnarten.Any())
            {
                return;
            }

            Globals.ThisAddIn.SetWaitCursor("Vorlage wird erstellt");

            // Personal, das im Monat beschäftigt ist (Austritt vor dem Monat nur, wenn das Austrittsdatum nicht beachtet wird)
            List<PersonalApiReturn> personal = _personalApi.GetPersonalAsync(_kunde.KundenNummer).Result
                .Where(x => x.Eintrittsdatum < monat.AddMonths(1) && !(chkPersonalBeachteAustrittsdatum.Checked && x.Austrittsdatum < monat))
                .OrderBy(x => x.Nachname).ToList();

            var blatt = Globals.ThisAddIn.Application.ActiveSheet;
            // Clearing the rows removes whatever an earlier template left in the sheet.
            blatt.Rows.Clear();
            var ueberschriften = new[] { "Personalnummer", "Name" }.Concat(lohnarten.Select(x => x.Name)).ToList();
            for (int i = 0; i < ueberschriften.Count; i++)
            {
                blatt.Cells[1, i + 1].Value = ueberschriften[i];
                blatt.Cells[1, i + 1].Font.Bold = true;
            }
            for (int i = 0; i < personal.Count; i++)
            {
                blatt.Cells[i + 2, 1].Value = personal[i].Personalnummer;
                blatt.Cells[i + 2, 2].Value = $"{personal[i].Nachname}, {personal[i].Vorname}";
            }
            // Only the number and name columns are auto-fitted; the wage type columns keep their
            // width.
            blatt.Columns["A:B"].AutoFit();

            Globals.ThisAddIn.SetDefaultCursor($"Vorlage für {monat:MM/yyyy} erstellt ({personal.Count} Mitarbeiter).");
        }

        /// <summary>
        /// Creates a wage type from the input fields. The name must not be blank and the account
        /// must parse as an int, which is the same rule int.Parse applies when the type is later
        /// saved in a list. Focus goes to the name field even when only the account is invalid.
        /// </summary>
        private void btnNeueLohnart_Click(object sender, EventArgs e)
        {
            // Abbruch, wenn kein Name oder keine Kontonummer eingegeben wurde
            if (string.IsNullOrWhiteSpace(txtNeueLohnartName.Text) || !int.TryParse(txtNeueLohnartKonto.Text, out _))
            {
                txtNeueLohnartName.Focus();
                return;
            }

            Lohnart _lohnart = new Lohnart
            {
                Name = txtNeueLohnartName.Text.Trim(),
                Konto = txtNeueLohnartKonto.Text.Trim(),
                Beschreibung = txtNeueLohnartBeschreibung.Text.Trim(),
                LohnartEinheit = (LohnartEinheit)cmbNeueLohnartEinheiten.SelectedItem
            };

            // API-Call:
            if (_lohnApi.CreateLohnartAsync(_lohnart).Result > 0)
            {
                txtNeueLohnartName.Clear();
                txtNeueLohnartKonto.Clear();
                txtNeueLohnartBeschreibung.Clear();
                // The catalogue is rebuilt from the API, so the new type shows up on the left.
                // Types already moved to the right also appear again on the left.
                InnerFillAlleLohnarten();
            }
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// Rebuilds the left panel from every wage type the API returns, one row per type, with the
        /// Lohnart kept in both the panel's and the label's Tag.
        /// </summary>
        private void InnerFillAlleLohnarten()
        {
            Cursor = Cursors.WaitCursor;

            flpLohnartenAlle.Controls.Clear();
            List<Lohnart> alleLohnarten = _lohnApi.GetAlleLohnartenAsync().Result;

            foreach (Lohnart lohnart in alleLohnarten)
            {
                // With the designer width of 265, each row is 240 wide and 20 high. Only one fits
                // per line in the left-to-right flow, so the rows stack, and with zero margin they
                // stack without gaps.
                Panel pnl = new Panel
                {
                    Size = new Size(flpLohnartenAlle.Width - 25, 20),
                    TabIndex = 0,
                    AllowDrop = true,
                    Tag = lohnart,
                    Margin = new Padding(0)
                };

                string _beschreibung = string.IsNullOrEmpty(lohnart.Beschreibung) ? "keine" : lohnart.Beschreibung;

                _toolTip.SetToolTip(pnl,
                    $"Name: {lohnart.Name}, " +
                    $"Beschreibung: {_beschreibung}, " +
                    $"Konto: {lohnart.Konto}, " +
                    $"Einheit: {lohnart.LohnartEinheit.Bezeichnung}");

                Label lbl = new Label
                {
                    Text = lohnart.Name,
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleLeft,
                    AutoEllipsis = true,
                    Tag = lohnart,
                    Cursor = Cursors.Hand
                };

                _toolTip.SetToolTip(lbl,
                    $"Name: {lohnart.Name}, " +
                    $"Beschreibung: {_beschreibung}, " +
                    $"Konto: {lohnart.Konto}, " +
                    $"Einheit: {lohnart.LohnartEinheit.Bezeichnung}");

                // Left-hand rows get an inline click handler that highlights within the left panel
                // only. This handler stays attached when the row later moves right, where
                // Lbl_Click is added as well.
                lbl.Click += (o, e) =>
                {
                    foreach (Panel p in flpLohnartenAlle.Controls)
                    {
                        p.BackColor = System.Drawing.Color.White;
                        p.ForeColor = System.Drawing.Color.Black;
                    }

                    Label l = (Label)o;
                    l.Parent.BackColor = System.Drawing.SystemColors.Highlight;
                    l.Parent.ForeColor = System.Drawing.Color.White;
                };

                lbl.DoubleClick += Lbl_DoubleClickVerschieben;

                pnl.Controls.Add(lbl);
                flpLohnartenAlle.Controls.Add(pnl);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills the list combo from the API. Whenever at least one list exists, a placeholder with
        /// Id 0 is put at index 0, and every handler treats index 0 as "no list".
        /// </summary>
        private void InnerFillVorhandeneListen()
        {
            // The DataSource is detached first because Items cannot be changed while the combo is
            // data-bound.
            cmbLohnartenListen.DataSource = null;
            cmbLohnartenListen.Items.Clear();

            List<LohnListeApiReturn> _listen = _lohnApi.GetAlleLohnlistenFuerKundenAsync(_kunde.KundenNummer).Result;
           
            if (_listen != null && _listen.Any())
            {
                // Combobox neu aufbauen
                _listen.Insert(0, new LohnListeApiReturn { Id = 0, Name = "Neue Liste anlegen oder auswählen" });
                cmbLohnartenListen.DataSource = _listen;
                cmbLohnartenListen.ValueMember = "Id";
                cmbLohnartenListen.DisplayMember = "Name"; // Name der angezeigt wird
                cmbLohnartenListen.SelectedItem = _listen.FirstOrDefault();
                cmbLohnartenListen.Enabled = true;
            }
            else
            {
                // Without lists the combo is disabled and shows a single string entry at index 0.
                this.cmbLohnartenListen.Enabled = false;
                cmbLohnartenListen.Items.Add("Keine Listen mit Lohnarten vorhanden");
                cmbLohnartenListen.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Adds the contents of the given list to the right panel in the order the API returns. A
        /// null list, or one with no contents, adds nothing.
        /// </summary>
        private void InnerFillFirmaLohnarten(LohnListeApiReturn liste)
        {
            if (liste != null)
            {
                List<Lohnart> listenLohnarten = _lohnApi.GetListenInhaltAsync(liste.Id).Result;

                if (listenLohnarten != null && listenLohnarten.Any())
                {
                    foreach (Lohnart lohnart in listenLohnarten)
                    {
                        Panel pnl = new Panel
                        {
                            Size = new Size(flpLohnartenMandant.Width - 25, 20),
                            TabIndex = 0,
                            AllowDrop = true,
                            Tag = lohnart,
                            Margin = new Padding(0)
                        };

                        string _beschreibung = string.IsNullOrEmpty(lohnart.Beschreibung) ? "keine" : lohnart.Beschreibung;

                        _toolTip.SetToolTip(pnl,
                            $"Name: {lohnart.Name}, " +
                            $"Beschreibung: {_beschreibung}, " +
                            $"Konto: {lohnart.Konto}, " +
                            $"Einheit: {lohnart.LohnartEinheit.Bezeichnung}");

                        Label lbl = new Label
                        {
                            Text = lohnart.Name,
                            Dock = DockStyle.Fill,
                            TextAlign = ContentAlignment.MiddleLeft,
                            AutoEllipsis = true,
                            Tag = lohnart,
                            Cursor = Cursors.Hand
                        };

                        _toolTip.SetToolTip(lbl,
                            $"Name: {lohnart.Name}, " +
                            $"Konto: {lohnart.Konto}, " +
                            $"Einheit: {lohnart.LohnartEinheit.Bezeichnung}");

                        // Right-hand rows use the named Lbl_Click, so a later move can detach it
                        // and attach it again without doubling it.
                        lbl.Click += Lbl_Click;
                        lbl.DoubleClick += Lbl_DoubleClickVerschieben;

                        pnl.Controls.Add(lbl);
                        flpLohnartenMandant.Controls.Add(pnl);
                    }
                }
            }
        }

        private void InnerFillLohnartEinheiten()
        {
            cmbNeueLohnartEinheiten.DataSource = _lohnApi.GetLohnartEinheitenAsync().Result;
            cmbNeueLohnartEinheiten.DisplayMember = "Bezeichnung";
        }

        /// <summary>
        /// The month combo holds "1" to "12". The year combo runs from three years back to one year
        /// ahead: for a current year Y that is Y-3 to Y+1, five entries. Both combos start on the
        /// previous month, so in January they select 12 and the previous year.
        /// </summary>
        private void InnerFillMonatUndJahr()
        {
            var vormonat = DateTime.Now.AddMonths(-1);
            cmbAbrechnungszeitraumMonat.Items.Clear();
            for (int i = 1; i <= 12; i++)
            {
                cmbAbrechnungszeitraumMonat.Items.Add(i.ToString());
            }
            cmbAbrechnungszeitraumMonat.SelectedItem = vormonat.Month.ToString();

            cmbAbrechnungszeitraumJahr.Items.Clear();
            // The loop's upper bound is exclusive, which is why next year is the last entry.
            for (var i = DateTime.Now.AddYears(-3).Year; i < DateTime.Now.AddYears(2).Year; i++)
            {
                cmbAbrechnungszeitraumJahr.Items.Add(i.ToString());
            }
            cmbAbrechnungszeitraumJahr.SelectedItem = vormonat.Year.ToString();
        }
        #endregion
    }
}
