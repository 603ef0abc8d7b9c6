/*
 * Lists the chosen customer's booking batches for the selected fiscal year on the active Excel
 * sheet. The customer comes from lblKunde.Tag and the fiscal-year start from the combo item's Tag.
 * Batches are loaded through Finanzbuchhaltung. The sheet is then cleared and refilled with a
 * frozen header row and one row per batch. Rows whose import file name occurs more than once are
 * marked red. A failure while loading or while writing is logged and resets the cursor.
 */
#pragma warning disable 1591

namespace FenneFen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Office.Tools.Ribbon;
    
    public partial class RibbonGalviTec : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private void btnStapelnamenausgeben_Click(object sender, RibbonControlEventArgs e)
        {
            Globals.ThisAddIn.SetWaitCursor("Gebe alle Stapelnamen des Wirtschaftsjahres aus...");
            Ralvitix.ModelsCS.GlobalRalvitixApi.FirmenKundenApiReturn kunde = lblKunde.Tag as Ralvitix.ModelsCS.GlobalRalvitixApi.FirmenKundenApiReturn;
            // The cast throws if the selected item's Tag is not a date pair; only its Key, the
            // start date, is used below.
            var wirtschaftsjahr = (KeyValuePair<DateTime, DateTime>)cmbWirtschaftsjahr.SelectedItem.Tag;
            List<Ralvitix.AddisonToKK.Models.Addison.Buchungsstapel> buchungsstapel;
            try
            {
                using Ralvitix.AddisonToKK.Finanzbuchhaltung fibu = new Ralvitix.AddisonToKK.Finanzbuchhaltung(Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwareLogin, Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwarePasswort);
                // If lblKunde.Tag was not a FirmenKundenApiReturn, kunde is null and this throws
                // inside the try. A non-numeric KundenNummer also throws, in int.Parse. Both cases
                // end in the catch below.
                buchungsstapel = fibu.GetBuchungsStapelListe(int.Parse(kunde.KundenNummer), wirtschaftsjahr.Key);
            }
            catch (Exception ex)
            {
                InnerLog("Fehler: " + ex.Message + " " + ex.InnerException?.Message + " " + ex.StackTrace, Ralvitix.ModelsCS.Enumerations.FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Fehler beim Laden der Buchungsstapel.");
                // Returning here leaves the sheet untouched.
                return;
            }
            // Collects the import file names that occur more than once. Only names starting with
            // "CL" in any case and having at least four comma-separated parts count, keyed by the
            // trimmed fourth part. Example: "CL,a,b, x.csv" and "cl,c,d,x.csv" both give "x.csv",
            // count 2, so "x.csv" is listed. The key comparison is case-sensitive.
            var doppelte = (from x in (from y in buchungsstapel
                                       where y.Name.ToUpper().StartsWith("CL") && y.Name.Split(',').Length > 3
                                       select y.Name.Split(',')[3].Trim()).ToList()
                            group x by x into y
                            select new
                            {
                                Name = y.Key,
                                Anzahl = y.Count()
                            }).Where(z => z.Anzahl > 1).Select(x => x.Name).ToList();
            try
            {
                dynamic xlSplitWindow = Globals.ThisAddIn.Application.ActiveWindow;
                xlSplitWindow.SplitColumn = 0;
                xlSplitWindow.SplitRow = 1;
                xlSplitWindow.FreezePanes = true;
                dynamic mySheet = Globals.ThisAddIn.Application.ActiveSheet;
                // Clears all rows first so no rows from earlier output remain below the new list.
                mySheet.Rows.Clear();
                int zeile = 1;
                mySheet.Range["A1", "E1"].Font.Bold = true;
                mySheet.Cells[zeile, 1].value = "Alle Buchungsstapel von Mandant des Wirtschaftsjahres";
                mySheet.Cells[zeile, 2].value = "Anzahl Buchungen";
                mySheet.Cells[zeile, 3].value = "Erstelldatum";
                mySheet.Cells[zeile, 4].value = "Kontrollsumme";
                mySheet.Cells[zeile, 5].value = "ImportDateiname";
                zeile++;
                foreach (var stapel in buchungsstapel)
                {
                    mySheet.Cells[zeile, 1].value = stapel.Name;
                    mySheet.Cells[zeile, 2].value = stapel.AnzahlBuchungen;
                    mySheet.Cells[zeile, 3].value = stapel.Erstellungsdatum.Date;
                    mySheet.Cells[zeile, 4].value = stapel.LetzteKontrollsumme;
                    // Same condition and key as the duplicate query, so column E and the
                    // highlighting match.
                    if (stapel.Name.ToUpper().StartsWith("CL") && stapel.Name.Split(',').Length > 3)
                    {
                        mySheet.Cells[zeile, 5].value = stapel.Name.Split(',')[3].Trim();
                        if (doppelte.Contains(stapel.Name.Split(',')[3].Trim()))
                        {
                            // Every row sharing a duplicated name is coloured across A to E,
                            // including the first one.
                            mySheet.Range[string.Format("A{0}", zeile), string.Format("E{0}", zeile)].Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Red);
                        }
                    }
                    zeile++;
                }
                mySheet.Range["A1", "E1"].AutoFilter();
                mySheet.Columns["A:E"].AutoFit();
                Globals.ThisAddIn.SetDefaultCursor("Ausgabe beendet");
            }
            catch (Exception ex)
            {
                // The sheet may already be partly written when this runs.
                InnerLog("Fehler: " + ex.Message + " " + ex.InnerException?.Message + " " + ex.StackTrace, Ralvitix.ModelsCS.Enumerations.FehlerArten.Schwerwiegend);
                Globals.ThisAddIn.SetDefaultCursor("");
            }
        }
    }
}

#pragma warning restore 1591
