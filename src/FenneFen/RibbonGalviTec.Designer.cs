using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools;

using System;
using System.Collections.Generic;

using Microsoft.Office.Tools.Ribbon;
using System.Drawing;
using Ralvitix.ModelsCS.GlobalRalvitixApi;
using Ralvitix.AddisonToKK.Models.Addison;
using Ralvitix.AddisonToKK.Models;

namespace FenneFen
{
    public partial class RibbonGalviTec : RibbonBase
    {
        private void InitializeComponent()
        {
            this.tabAddisonFibu = this.Factory.CreateRibbonTab();
            this.grpInfo = this.Factory.CreateRibbonGroup();
            this.btnAppInfo = this.Factory.CreateRibbonButton();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.lblLoginStatus = this.Factory.CreateRibbonLabel();
            this.btnLogin = this.Factory.CreateRibbonButton();
            this.grpMandant = this.Factory.CreateRibbonGroup();
            this.btnSelectKunde = this.Factory.CreateRibbonButton();
            this.lblKunde = this.Factory.CreateRibbonLabel();
            this.grpBuchungsstapel = this.Factory.CreateRibbonGroup();
            this.cmbWirtschaftsjahr = this.Factory.CreateRibbonDropDown();
            this.cmbBuchungsstapel = this.Factory.CreateRibbonDropDown();
            this.btnStapelnamenausgeben = this.Factory.CreateRibbonButton();
            this.btnStapelAusgeben = this.Factory.CreateRibbonButton();
            this.grpImporte = this.Factory.CreateRibbonGroup();
            this.btnOpenImportDialog = this.Factory.CreateRibbonButton();
            this.grpKontenblaetter = this.Factory.CreateRibbonGroup();
            this.txtKontoNummer = this.Factory.CreateRibbonEditBox();
            this.btnDateTime = this.Factory.CreateRibbonButton();
            this.lblStartEnde = this.Factory.CreateRibbonLabel();
            this.btnKontenAusgeben = this.Factory.CreateRibbonButton();
            this.btnSuSaPruefung = this.Factory.CreateRibbonButton();
            this.chkSuSaImBrowser = this.Factory.CreateRibbonCheckBox();
            this.tabAddisonPersonal = this.Factory.CreateRibbonTab();
            this.grpInfoLohn = this.Factory.CreateRibbonGroup();
            this.button1 = this.Factory.CreateRibbonButton();
            this.separator2 = this.Factory.CreateRibbonSeparator();
            this.lblLoginStatusLohn = this.Factory.CreateRibbonLabel();
            this.grpMandantLohn = this.Factory.CreateRibbonGroup();
            this.button2 = this.Factory.CreateRibbonButton();
            this.lblKundeLohn = this.Factory.CreateRibbonLabel();
            this.grpStundenabrechnung = this.Factory.CreateRibbonGroup();
            this.btnStundenabrechnung = this.Factory.CreateRibbonButton();
            this.tabAddisonHilfe = this.Factory.CreateRibbonTab();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.tabAddisonFibu.SuspendLayout();
            this.grpInfo.SuspendLayout();
            this.grpMandant.SuspendLayout();
            this.grpBuchungsstapel.SuspendLayout();
            this.grpImporte.SuspendLayout();
            this.grpKontenblaetter.SuspendLayout();
            this.tabAddisonPersonal.SuspendLayout();
            this.grpInfoLohn.SuspendLayout();
            this.grpMandantLohn.SuspendLayout();
            this.grpStundenabrechnung.SuspendLayout();
            this.tabAddisonHilfe.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAddisonFibu
            // 
            this.tabAddisonFibu.Groups.Add(this.grpInfo);
            this.tabAddisonFibu.Groups.Add(this.grpMandant);
            this.tabAddisonFibu.Groups.Add(this.grpBuchungsstapel);
            this.tabAddisonFibu.Groups.Add(this.grpImporte);
            this.tabAddisonFibu.Groups.Add(this.grpKontenblaetter);
            this.tabAddisonFibu.Label = "GalviTec Addison Fibu";
            this.tabAddisonFibu.Name = "tabAddisonFibu";
            // 
            // grpInfo
            // 
            this.grpInfo.Items.Add(this.btnAppInfo);
            this.grpInfo.Items.Add(this.separator1);
            this.grpInfo.Items.Add(this.lblLoginStatus);
            this.grpInfo.Items.Add(this.btnLogin);
            this.grpInfo.Label = "Info";
            this.grpInfo.Name = "grpInfo";
            // 
            // btnAppInfo
            // 
            this.btnAppInfo.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAppInfo.Description = "GalviTec App-Info";
            this.btnAppInfo.Image = global::FenneFen.Properties.Resources.GalviTecRoboterHerz_100x100;
            this.btnAppInfo.Label = " ";
            this.btnAppInfo.Name = "btnAppInfo";
            this.btnAppInfo.ShowImage = true;
            this.btnAppInfo.SuperTip = "GalviTec App-Info";
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // lblLoginStatus
            // 
            this.lblLoginStatus.Label = "_im Script: Login-Status";
            this.lblLoginStatus.Name = "lblLoginStatus";
            this.lblLoginStatus.SuperTip = "Login-Status";
            // 
            // btnLogin
            // 
            this.btnLogin.Image = global::FenneFen.Properties.Resources.Login_16x16;
            this.btnLogin.Label = "Neu einloggen";
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.ShowImage = true;
            this.btnLogin.Visible = false;
            this.btnLogin.Click += this.btnLogin_Click;
            // 
            // grpMandant
            // 
            this.grpMandant.Items.Add(this.btnSelectKunde);
            this.grpMandant.Items.Add(this.lblKunde);
            this.grpMandant.Label = "Mandant";
            this.grpMandant.Name = "grpMandant";
            // 
            // btnSelectKunde
            // 
            this.btnSelectKunde.Image = global::FenneFen.Properties.Resources.Mandanten_16x16;
            this.btnSelectKunde.Label = "Mandant wählen";
            this.btnSelectKunde.Name = "btnSelectKunde";
            this.btnSelectKunde.ShowImage = true;
            this.btnSelectKunde.Click += this.btnSelectMandant_Click;
            // 
            // lblKunde
            // 
            this.lblKunde.Label = "_im Script => Kunde der Firma";
            this.lblKunde.Name = "lblKunde";
            this.lblKunde.Visible = false;
            // 
            // grpBuchungsstapel
            // 
            this.grpBuchungsstapel.Items.Add(this.cmbWirtschaftsjahr);
            this.grpBuchungsstapel.Items.Add(this.cmbBuchungsstapel);
            this.grpBuchungsstapel.Items.Add(this.btnStapelnamenausgeben);
            this.grpBuchungsstapel.Items.Add(this.btnStapelAusgeben);
            this.grpBuchungsstapel.Label = "Buchungsstapel";
            this.grpBuchungsstapel.Name = "grpBuchungsstapel";
            // 
            // cmbWirtschaftsjahr
            // 
            this.cmbWirtschaftsjahr.Enabled = false;
            this.cmbWirtschaftsjahr.Label = "dropDown1";
            this.cmbWirtschaftsjahr.Name = "cmbWirtschaftsjahr";
            this.cmbWirtschaftsjahr.ShowLabel = false;
            this.cmbWirtschaftsjahr.SizeString = "XXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.cmbWirtschaftsjahr.SelectionChanged += this.cmbWirtschaftsjahr_SelectionChanged;
            // 
            // cmbBuchungsstapel
            // 
            this.cmbBuchungsstapel.Enabled = false;
            this.cmbBuchungsstapel.Label = "dropDown1";
            this.cmbBuchungsstapel.Name = "cmbBuchungsstapel";
            this.cmbBuchungsstapel.ShowLabel = false;
            this.cmbBuchungsstapel.SizeString = "XXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.cmbBuchungsstapel.SelectionChanged += this.cmbBuchungsstapel_SelectionChanged;
            // 
            // btnStapelnamenausgeben
            // 
            this.btnStapelnamenausgeben.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnStapelnamenausgeben.Enabled = false;
            this.btnStapelnamenausgeben.Image = global::FenneFen.Properties.Resources.excel_datei_64x64;
            this.btnStapelnamenausgeben.Label = "Stapelnamen des gewählten Wirtschaftsjahres ausgeben";
            this.btnStapelnamenausgeben.Name = "btnStapelnamenausgeben";
            this.btnStapelnamenausgeben.ShowImage = true;
            this.btnStapelnamenausgeben.SuperTip = "Gibt die Stapelnamen des gewählten Wirtschaftsjahres zu einem Vergleich aus, um doppelte Importe zu finden.";
            this.btnStapelnamenausgeben.Click += this.btnStapelnamenausgeben_Click;
            // 
            // btnStapelAusgeben
            // 
            this.btnStapelAusgeben.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnStapelAusgeben.Enabled = false;
            this.btnStapelAusgeben.Image = global::FenneFen.Properties.Resources.excel_datei_64x64;
            this.btnStapelAusgeben.Label = "Stapel ausgeben";
            this.btnStapelAusgeben.Name = "btnStapelAusgeben";
            this.btnStapelAusgeben.ShowImage = true;
            this.btnStapelAusgeben.SuperTip = "Inhalt des gewählten Stapels ausgeben.";
            this.btnStapelAusgeben.Click += this.btnStapelAusgeben_Click;
            // 
            // grpImporte
            // 
            this.grpImporte.Items.Add(this.btnOpenImportDialog);
            this.grpImporte.Label = "Import";
            this.grpImporte.Name = "grpImporte";
            // 
            // btnOpenImportDialog
            // 
            this.btnOpenImportDialog.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnOpenImportDialog.Enabled = false;
            this.btnOpenImportDialog.Image = global::FenneFen.Properties.Resources.import_64x64;
            this.btnOpenImportDialog.Label = "Import aus dieser Tabelle erstellen";
            this.btnOpenImportDialog.Name = "btnOpenImportDialog";
            this.btnOpenImportDialog.ShowImage = true;
            this.btnOpenImportDialog.Click += this.btnOpenImportDialog_Click;
            // 
            // grpKontenblaetter
            // 
            this.grpKontenblaetter.Items.Add(this.txtKontoNummer);
            this.grpKontenblaetter.Items.Add(this.btnDateTime);
            this.grpKontenblaetter.Items.Add(this.lblStartEnde);
            this.grpKontenblaetter.Items.Add(this.btnKontenAusgeben);
            this.grpKontenblaetter.Items.Add(this.btnSuSaPruefung);
            this.grpKontenblaetter.Items.Add(this.chkSuSaImBrowser);
            this.grpKontenblaetter.Label = "Konten";
            this.grpKontenblaetter.Name = "grpKontenblaetter";
            // 
            // txtKontoNummer
            // 
            this.txtKontoNummer.Enabled = false;
            this.txtKontoNummer.Image = global::FenneFen.Properties.Resources._123_64x64;
            this.txtKontoNummer.Label = "Konto eingeben";
            this.txtKontoNummer.Name = "txtKontoNummer";
            this.txtKontoNummer.ScreenTip = "Kontonummer eingeben";
            this.txtKontoNummer.ShowImage = true;
            this.txtKontoNummer.ShowLabel = false;
            this.txtKontoNummer.SizeString = "Konto eingeben";
            this.txtKontoNummer.Text = null;
            this.txtKontoNummer.TextChanged += this.txtKonto_TextChanged;
            // 
            // btnDateTime
            // 
            this.btnDateTime.Enabled = false;
            this.btnDateTime.Image = global::FenneFen.Properties.Resources.kalender_64x64;
            this.btnDateTime.Label = "Datum wählen";
            this.btnDateTime.Name = "btnDateTime";
            this.btnDateTime.ShowImage = true;
            this.btnDateTime.Click += this.btnDateTime_Click;
            // 
            // lblStartEnde
            // 
            this.lblStartEnde.Label = "_im Script Start/Ende";
            this.lblStartEnde.Name = "lblStartEnde";
            this.lblStartEnde.Visible = false;
            // 
            // btnKontenAusgeben
            // 
            this.btnKontenAusgeben.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnKontenAusgeben.Enabled = false;
            this.btnKontenAusgeben.Image = global::FenneFen.Properties.Resources.Lupe_64x64;
            this.btnKontenAusgeben.Label = "Konten suchen und ausgeben";
            this.btnKontenAusgeben.Name = "btnKontenAusgeben";
            this.btnKontenAusgeben.ShowImage = true;
            this.btnKontenAusgeben.SuperTip = "Konten suchen und ausgeben";
            this.btnKontenAusgeben.Click += this.btnKontenAusgeben_Click;
            // 
            // btnSuSaPruefung
            // 
            this.btnSuSaPruefung.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSuSaPruefung.Enabled = false;
            this.btnSuSaPruefung.Image = global::FenneFen.Properties.Resources.Lupe_64x64;
            this.btnSuSaPruefung.Label = "SuSa prüfen";
            this.btnSuSaPruefung.Name = "btnSuSaPruefung";
            // 
            // chkSuSaImBrowser
            // 
            this.chkSuSaImBrowser.Checked = true;
            this.chkSuSaImBrowser.Label = "Im Browser öffnen";
            this.chkSuSaImBrowser.Name = "chkSuSaImBrowser";
            this.chkSuSaImBrowser.ScreenTip = "Auswertung im Browser statt in Excel anzeigen";
            this.chkSuSaImBrowser.SuperTip = "Die geprüfte SuSa wird im Browser geöffnet: dort lassen sich Befunde kommentieren und freigeben, und die Auswertung steht in der Historie des Mandanten. Ohne Haken wird sie als Excel-Datei geladen und hier geöffnet. Die Wahl wird gemerkt.";
            this.btnSuSaPruefung.ShowImage = true;
            this.btnSuSaPruefung.SuperTip = "Liest die Summen- und Saldenliste des gewählten Mandanten/Wirtschaftsjahres aus Addison, lässt sie serverseitig prüfen und öffnet das markierte Ergebnis als neue Excel-Datei.";
            this.btnSuSaPruefung.Click += this.btnSuSaPruefung_Click;
            // 
            // tabAddisonPersonal
            // 
            this.tabAddisonPersonal.Groups.Add(this.grpInfoLohn);
            this.tabAddisonPersonal.Groups.Add(this.grpMandantLohn);
            this.tabAddisonPersonal.Groups.Add(this.grpStundenabrechnung);
            this.tabAddisonPersonal.Label = "GalviTec Addison Personal/Lohn";
            this.tabAddisonPersonal.Name = "tabAddisonPersonal";
            // 
            // grpInfoLohn
            // 
            this.grpInfoLohn.Items.Add(this.button1);
            this.grpInfoLohn.Items.Add(this.separator2);
            this.grpInfoLohn.Items.Add(this.lblLoginStatusLohn);
            this.grpInfoLohn.Label = "Info";
            this.grpInfoLohn.Name = "grpInfoLohn";
            // 
            // button1
            // 
            this.button1.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.button1.Description = "GalviTec App-Info";
            this.button1.Image = global::FenneFen.Properties.Resources.GalviTecRoboterHerz_100x100;
            this.button1.Label = " ";
            this.button1.Name = "button1";
            this.button1.ShowImage = true;
            this.button1.SuperTip = "GalviTec App-Info";
            // 
            // separator2
            // 
            this.separator2.Name = "separator2";
            // 
            // lblLoginStatusLohn
            // 
            this.lblLoginStatusLohn.Label = "_im Script: Login-Status";
            this.lblLoginStatusLohn.Name = "lblLoginStatusLohn";
            this.lblLoginStatusLohn.SuperTip = "Login-Status";
            // 
            // grpMandantLohn
            // 
            this.grpMandantLohn.Items.Add(this.button2);
            this.grpMandantLohn.Items.Add(this.lblKundeLohn);
            this.grpMandantLohn.Label = "Mandant";
            this.grpMandantLohn.Name = "grpMandantLohn";
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Image = global::FenneFen.Properties.Resources.Mandanten_16x16;
            this.button2.Label = "Mandant wählen";
            this.button2.Name = "button2";
            this.button2.ShowImage = true;
            // 
            // lblKundeLohn
            // 
            this.lblKundeLohn.Label = "_im Script => Kunde der Firma";
            this.lblKundeLohn.Name = "lblKundeLohn";
            // 
            // grpStundenabrechnung
            // 
            this.grpStundenabrechnung.Items.Add(this.btnStundenabrechnung);
            this.grpStundenabrechnung.Label = "Lohn/Gehalt";
            this.grpStundenabrechnung.Name = "grpStundenabrechnung";
            // 
            // btnStundenabrechnung
            // 
            this.btnStundenabrechnung.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnStundenabrechnung.Image = global::FenneFen.Properties.Resources.abrechnung_64x64;
            this.btnStundenabrechnung.Label = "Stundenabrechnung erstellen";
            this.btnStundenabrechnung.Name = "btnStundenabrechnung";
            this.btnStundenabrechnung.ShowImage = true;
            this.btnStundenabrechnung.Click += this.btnStundenabrechnung_Click;
            // 
            // tabAddisonHilfe
            // 
            this.tabAddisonHilfe.Groups.Add(this.group2);
            this.tabAddisonHilfe.Label = "GalviTec Hilfe und Support";
            this.tabAddisonHilfe.Name = "tabAddisonHilfe";
            // 
            // group2
            // 
            this.group2.Label = "Dummie";
            this.group2.Name = "group2";
            // 
            // RibbonGalviTec
            // 
            this.Name = "RibbonGalviTec";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tabAddisonFibu);
            this.Tabs.Add(this.tabAddisonPersonal);
            this.Tabs.Add(this.tabAddisonHilfe);
            this.Load += this.RibbonFibu_Load;
            this.tabAddisonFibu.ResumeLayout(false);
            this.tabAddisonFibu.PerformLayout();
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.grpMandant.ResumeLayout(false);
            this.grpMandant.PerformLayout();
            this.grpBuchungsstapel.ResumeLayout(false);
            this.grpBuchungsstapel.PerformLayout();
            this.grpImporte.ResumeLayout(false);
            this.grpImporte.PerformLayout();
            this.grpKontenblaetter.ResumeLayout(false);
            this.grpKontenblaetter.PerformLayout();
            this.tabAddisonPersonal.ResumeLayout(false);
            this.tabAddisonPersonal.PerformLayout();
            this.grpInfoLohn.ResumeLayout(false);
            this.grpInfoLohn.PerformLayout();
            this.grpMandantLohn.ResumeLayout(false);
            this.grpMandantLohn.PerformLayout();
            this.grpStundenabrechnung.ResumeLayout(false);
            this.grpStundenabrechnung.PerformLayout();
            this.tabAddisonHilfe.ResumeLayout(false);
            this.tabAddisonHilfe.PerformLayout();
            this.ResumeLayout(false);
        }

        private void AddWirtschaftsjahrItem(KeyValuePair<DateTime, DateTime> wirtschaftsjahr)
        {
            var item = this.Factory.CreateRibbonDropDownItem();
            item.Tag = wirtschaftsjahr;
            item.Label = string.Format("{0:dd.MM.yyyy} - {1:dd.MM.yyyy}", wirtschaftsjahr.Key, wirtschaftsjahr.Value);
            cmbWirtschaftsjahr.Items.Add(item);
        }

        private void AddBuchungsstapelItem(Buchungsstapel stapel)
        {
            var item = this.Factory.CreateRibbonDropDownItem();
            item.Tag = stapel;
            item.Label = stapel.Name;
            cmbBuchungsstapel.Items.Add(item);
        }
    }
}
