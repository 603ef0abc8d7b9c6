/*
 * When the control loads, it fills a drop-down with the clients of the logged-in firm. It passes
 * the client the user picks to the ribbon. The first entry is a prompt string, so index 0 never
 * holds a client. A failed load is logged and reported, and the list then holds only the prompt.
 */
using Ralvitix.LogikCS.RalvitixApi;
using Ralvitix.ModelsCS.Enumerations;
using Ralvitix.ModelsCS.GlobalRalvitixApi;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenneFen.Forms
{
    /// <summary>Aufgabenbereich: die Mandanten der angemeldeten Firma; die Wahl geht an das Ribbon.</summary>
    public class SelectMandant : UserControl
    {
        private readonly ComboBox cmbMandanten = new() { Name = "cmbMandanten", DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true, Location = new Point(10, 25), Width = 400 };

        public SelectMandant()
        {
            Controls.Add(new Label { Text = "Mandant wählen:", Location = new Point(10, 5), AutoSize = true });
            Controls.Add(cmbMandanten);
            // Format changes only the text shown, for example "10010 Name". The items stay
            // FirmenKundenApiReturn objects, and the selection handler depends on that. Other
            // items, such as the prompt, are shown as they are.
            cmbMandanten.Format += (o, e) => e.Value = e.ListItem is FirmenKundenApiReturn k ? $"{k.KundenNummer} {k.Name}" : e.ListItem;
            cmbMandanten.SelectedIndexChanged += cmbMandanten_SelectedIndexChanged;
            Load += SelectMandant_Load;
        }

        private void SelectMandant_Load(object sender, EventArgs e)
        {
            Globals.ThisAddIn.SetWaitCursor("Lade Mandanten");
            cmbMandanten.Items.Add("Bitte einen Mandanten wählen");
            try
            {
                var firmenKunden = new FirmenKunden(Globals.ThisAddIn.LoginDaten);
                // Reading Result blocks the UI thread until the request started with Task.Run
                // finishes. A failure arrives as an AggregateException, whose InnerException holds
                // the web error that the catch logs.
                firmenKunden.GetFirmenKundenAsync(Globals.ThisAddIn.Firma.Id).Result.ForEach(k => cmbMandanten.Items.Add(k));
                Globals.ThisAddIn.SetDefaultCursor("");
            }
            catch (Exception ex)
            {
                Globals.ThisAddIn.Logging($"Fehler beim Laden der Mandanten: {ex.Message} {ex.InnerException?.Message}", FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Fehler beim Laden der Mandanten.");
            }
            // This runs after the try, so the prompt is selected on success and on failure alike.
            // It raises SelectedIndexChanged, which ignores the string.
            cmbMandanten.SelectedIndex = 0;
        }

        private void cmbMandanten_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking the prompt again does not call the ribbon.
            if (cmbMandanten.SelectedItem is FirmenKundenApiReturn kunde)
            {
                Globals.Ribbons.RibbonGalviTec.SetMandant(kunde);
            }
        }
    }
}
