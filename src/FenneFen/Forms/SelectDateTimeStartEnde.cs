/*
 * A task-pane control with two date pickers, both limited to one fiscal year. Übernehmen first
 * checks the order of the two dates. If the order is wrong, it passes a message to
 * SetDefaultCursor and stops. Otherwise it hands the date parts of both values to the ribbon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenneFen.Forms
{
    /// <summary>Aufgabenbereich: Start und Ende innerhalb des Wirtschaftsjahres; die Wahl geht an das Ribbon.</summary>
    public class SelectDateTimeStartEnde : UserControl
    {
        private readonly DateTimePicker dtpStart = new() { Name = "dtpStart", Format = DateTimePickerFormat.Short, Location = new Point(10, 25), Width = 110 };
        private readonly DateTimePicker dtpEnde = new() { Name = "dtpEnde", Format = DateTimePickerFormat.Short, Location = new Point(130, 25), Width = 110 };
        private readonly Button btnUebernehmen = new() { Name = "btnUebernehmen", Text = "Übernehmen", Location = new Point(250, 24), AutoSize = true };

        public SelectDateTimeStartEnde(DateTime start, DateTime ende)
        {
            foreach (var auswahl in new[] { dtpStart, dtpEnde })
            {
                // Both pickers get the same range, so either one can reach any day of the year. If
                // ende lies before start, setting MaxDate after MinDate throws
                // ArgumentOutOfRangeException.
                auswahl.MinDate = start;
                auswahl.MaxDate = ende;
            }
            dtpStart.Value = start;
            dtpEnde.Value = ende;
            btnUebernehmen.Click += btnUebernehmen_Click;
            Controls.AddRange(new Control[] { new Label { Text = "Zeitraum im Wirtschaftsjahr (Start - Ende):", Location = new Point(10, 5), AutoSize = true }, dtpStart, dtpEnde, btnUebernehmen });
        }

        private void btnUebernehmen_Click(object sender, EventArgs e)
        {
            // Only the date parts are compared, so a start and end on the same day pass. For
            // example, start 31.03 with end 01.03 stops here, and the ribbon is not called.
            if (dtpStart.Value.Date > dtpEnde.Value.Date)
            {
                Globals.ThisAddIn.SetDefaultCursor("Der Start liegt nach dem Ende.");
                return;
            }
            Globals.Ribbons.RibbonGalviTec.SetStartEndeDatum(dtpStart.Value.Date, dtpEnde.Value.Date);
        }
    }
}
