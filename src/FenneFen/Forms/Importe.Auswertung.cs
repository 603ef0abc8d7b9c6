/*
 * Replaces any visible evaluation task pane with a fresh log view of the import result, docked at
 * the top. It also holds a small name, value and type record.
 */
using Microsoft.Office.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralvitix.AddisonToKK.Models.Addison;

namespace FenneFen.Forms
{
    public partial class Importe : UserControl
    {
        private void ShowAuswertung(object sender, EventArgs e)
        {
            // The matches are copied to a list first, so removing panes does not change the
            // collection being enumerated.
            List<CustomTaskPane> paneList = Globals.ThisAddIn.CustomTaskPanes.Where(x => x.Visible && x.Title.StartsWith("Auswertung")).ToList();

            if (paneList.Any())
                paneList.ForEach(x => Globals.ThisAddIn.CustomTaskPanes.Remove(x));

            CustomTaskPane pane = Globals.ThisAddIn.CustomTaskPanes.Add(new LogView(_importReturn), "Auswertung", Parent);
            pane.Visible = true;
            pane.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionTop;
            // Height is set only after docking at the top, because a pane docked left or right
            // does not accept a height.
            pane.Height = 200;
        }

        private class SaveOptions
        {
            public string Name { get; set; } = string.Empty;
            public string Wert { get; set; } = string.Empty;
            public string Typ { get; set; } = string.Empty;
        }
    }
}
