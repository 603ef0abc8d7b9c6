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
            Ralvitix.ModelsCS.GlobalRalvitixApi.FirmenKundenApiReturn k = lblKunde.Tag as Ralvitix.ModelsCS.GlobalRalvitixApi.FirmenKundenApiReturn;
            var WJ = (KeyValuePair<DateTime, DateTime>)cmbWirtschaftsjahr.SelectedItem.Tag;
            List<Ralvitix.AddisonToKK.Models.Addison.Buchungsstapel> bs = new List<Ralvitix.AddisonToKK.Models.Addison.Buchungsstapel>();
            try
            {
                using Ralvitix.AddisonToKK.Finanzbuchhaltung fb = new Ralvitix.AddisonToKK.Finanzbuchhaltung(Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwareLogin, Globals.ThisAddIn.Firma.StandardProgramm.StandardSoftwarePasswort);
                bs = fb.GetBuchungsStapelListe(int.Parse(k.KundenNummer), WJ.Key);
            }
            catch (Exception ex)
            {
                InnerLog("Fehler: " + ex.Message + " " + ex.InnerException?.Message + " " + ex.StackTrace, Ralvitix.ModelsCS.Enumerations.FehlerArten.Fehler);
                Globals.ThisAddIn.SetDefaultCursor("Fehler beim Laden der Buchungsstapel.");
                return;
            }
            var doppelte = (from x in (from y in bs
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
                mySheet.Rows.Clear();
                int y = 1;
                mySheet.Range["A1", "E1"].Font.Bold = true;
                mySheet.Cells[y, 1].value = "Alle Buchungsstapel von Mandant des Wirtschaftsjahres";
                mySheet.Cells[y, 2].value = "Anzahl Buchungen";
                mySheet.Cells[y, 3].value = "Erstelldatum";
                mySheet.Cells[y, 4].value = "Kontrollsumme";
                mySheet.Cells[y, 5].value = "ImportDateiname";
                y++;
                foreach (var w in bs)
                {
                    mySheet.Cells[y, 1].value = w.Name;
                    mySheet.Cells[y, 2].value = w.AnzahlBuchungen;
                    mySheet.Cells[y, 3].value = w.Erstellungsdatum.Date;
                    mySheet.Cells[y, 4].value = w.LetzteKontrollsumme;
                    if (w.Name.ToUpper().StartsWith("CL") && w.Name.Split(',').Length > 3)
                    {
                        mySheet.Cells[y, 5].value = w.Name.Split(',')[3].Trim();
                        if (doppelte.Contains(w.Name.Split(',')[3].Trim()))
                        {
                            mySheet.Range[string.Format("A{0}", y), string.Format("E{0}", y)].Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Red);
                        }
                    }
                    y++;
                }
                mySheet.Range["A1", "E1"].AutoFilter();
                mySheet.Columns["A:E"].AutoFit();
                Globals.ThisAddIn.SetDefaultCursor("Ausgabe beendet");
            }
            catch (Exception ex)
            {
                InnerLog("Fehler: " + ex.Message + " " + ex.InnerException?.Message + " " + ex.StackTrace, Ralvitix.ModelsCS.Enumerations.FehlerArten.Schwerwiegend);
                Globals.ThisAddIn.SetDefaultCursor("");
            }
        }
    }
}

#pragma warning restore 1591
