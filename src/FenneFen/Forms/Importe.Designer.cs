using Ralvitix.AddisonToKK;
using Ralvitix.AddisonToKK.Models;
using Ralvitix.LogikCS;
using System;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Ralvitix.ModelsCS;
using Ralvitix.FormControlsCS;

namespace FenneFen.Forms
{
    public partial class Importe : UserControl
    {
        public Importe()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Importe));
            this.lblStart = new System.Windows.Forms.Label();
            this.grpKontenEinstellungen = new System.Windows.Forms.GroupBox();
            this.txtHabenFest = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.txtSollFest = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.txtHabenSpalte = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.txtSollSpalte = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.txtHabenFestUnterkonto = new System.Windows.Forms.TextBox();
            this.txtSollFestUnterkonto = new System.Windows.Forms.TextBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.chkBetraegeNegieren = new System.Windows.Forms.CheckBox();
            this.radioKontenSpalten = new System.Windows.Forms.RadioButton();
            this.radioKontenFest = new System.Windows.Forms.RadioButton();
            this.grpPflichtSpalten = new System.Windows.Forms.GroupBox();
            this.txtBetrag = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.txtBuchungstext = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.txtDatum = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.txtBeleg2 = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.Label16 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtBeleg1 = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.btnExtraSpalten = new System.Windows.Forms.Button();
            this.lblSaetzeAnzahlNachLesen = new System.Windows.Forms.Label();
            this.btnGo = new System.Windows.Forms.Button();
            this.lblImportFertig = new System.Windows.Forms.Label();
            this.pnlExtraSpalten = new System.Windows.Forms.Panel();
            this.txtGKost2 = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label23 = new System.Windows.Forms.Label();
            this.txtGKost1 = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label22 = new System.Windows.Forms.Label();
            this.txtKost2 = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label21 = new System.Windows.Forms.Label();
            this.txtKost1 = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtUnterkontoSoll = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.lblUnterkontoSoll = new System.Windows.Forms.Label();
            this.txtUnterkontoHaben = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.txtMandantUmsatzsteuerId = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtBeleglink = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label17 = new System.Windows.Forms.Label();
            this.txtUmsatzsteuer = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label15 = new System.Windows.Forms.Label();
            this.txtSteuerschluessel = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label200 = new System.Windows.Forms.Label();
            this.txtEmpfaengerland = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label14 = new System.Windows.Forms.Label();
            this.txtVersenderland = new Ralvitix.FormControlsCS.Ralvitix.TextboxMitPflichtStern();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSpaltenPruefen = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.llbAddisonLog = new System.Windows.Forms.LinkLabel();
            this.grpKontenEinstellungen.SuspendLayout();
            this.grpPflichtSpalten.SuspendLayout();
            this.pnlExtraSpalten.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStart
            // 
            this.lblStart.AutoEllipsis = true;
            this.lblStart.AutoSize = true;
            this.lblStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart.Location = new System.Drawing.Point(3, 10);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(72, 15);
            this.lblStart.TabIndex = 0;
            this.lblStart.Text = "_im Script";
            // 
            // grpKontenEinstellungen
            // 
            this.grpKontenEinstellungen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpKontenEinstellungen.Controls.Add(this.txtHabenFest);
            this.grpKontenEinstellungen.Controls.Add(this.txtSollFest);
            this.grpKontenEinstellungen.Controls.Add(this.txtHabenSpalte);
            this.grpKontenEinstellungen.Controls.Add(this.txtSollSpalte);
            this.grpKontenEinstellungen.Controls.Add(this.Label10);
            this.grpKontenEinstellungen.Controls.Add(this.Label11);
            this.grpKontenEinstellungen.Controls.Add(this.txtHabenFestUnterkonto);
            this.grpKontenEinstellungen.Controls.Add(this.txtSollFestUnterkonto);
            this.grpKontenEinstellungen.Controls.Add(this.Label13);
            this.grpKontenEinstellungen.Controls.Add(this.Label12);
            this.grpKontenEinstellungen.Controls.Add(this.Label9);
            this.grpKontenEinstellungen.Controls.Add(this.Label7);
            this.grpKontenEinstellungen.Controls.Add(this.Label8);
            this.grpKontenEinstellungen.Controls.Add(this.chkBetraegeNegieren);
            this.grpKontenEinstellungen.Controls.Add(this.radioKontenSpalten);
            this.grpKontenEinstellungen.Controls.Add(this.radioKontenFest);
            this.grpKontenEinstellungen.Location = new System.Drawing.Point(3, 55);
            this.grpKontenEinstellungen.Name = "grpKontenEinstellungen";
            this.grpKontenEinstellungen.Size = new System.Drawing.Size(277, 202);
            this.grpKontenEinstellungen.TabIndex = 1;
            this.grpKontenEinstellungen.TabStop = false;
            this.grpKontenEinstellungen.Text = "Konten-Optionen";
            // 
            // txtHabenFest
            // 
            this.txtHabenFest.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtHabenFest.Grossbuchstaben = true;
            this.txtHabenFest.Location = new System.Drawing.Point(172, 59);
            this.txtHabenFest.MaximalAnzahlZeichen = 8;
            this.txtHabenFest.Name = "txtHabenFest";
            this.txtHabenFest.PasswortFeld = false;
            this.txtHabenFest.Pflichtfeld = true;
            this.txtHabenFest.Size = new System.Drawing.Size(100, 23);
            this.txtHabenFest.TabIndex = 66;
            // 
            // txtSollFest
            // 
            this.txtSollFest.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtSollFest.Grossbuchstaben = true;
            this.txtSollFest.Location = new System.Drawing.Point(75, 59);
            this.txtSollFest.MaximalAnzahlZeichen = 8;
            this.txtSollFest.Name = "txtSollFest";
            this.txtSollFest.PasswortFeld = false;
            this.txtSollFest.Pflichtfeld = true;
            this.txtSollFest.Size = new System.Drawing.Size(100, 23);
            this.txtSollFest.TabIndex = 65;
            // 
            // txtHabenSpalte
            // 
            this.txtHabenSpalte.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtHabenSpalte.Grossbuchstaben = true;
            this.txtHabenSpalte.Location = new System.Drawing.Point(171, 152);
            this.txtHabenSpalte.MaximalAnzahlZeichen = 1;
            this.txtHabenSpalte.Name = "txtHabenSpalte";
            this.txtHabenSpalte.PasswortFeld = false;
            this.txtHabenSpalte.Pflichtfeld = true;
            this.txtHabenSpalte.Size = new System.Drawing.Size(100, 23);
            this.txtHabenSpalte.TabIndex = 64;
            this.txtHabenSpalte.onEingabe += new System.Action<object, System.Windows.Forms.KeyEventArgs>(this.txtSollUndHabenSpalte_KeyUp);
            // 
            // txtSollSpalte
            // 
            this.txtSollSpalte.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtSollSpalte.Grossbuchstaben = true;
            this.txtSollSpalte.Location = new System.Drawing.Point(73, 152);
            this.txtSollSpalte.MaximalAnzahlZeichen = 1;
            this.txtSollSpalte.Name = "txtSollSpalte";
            this.txtSollSpalte.PasswortFeld = false;
            this.txtSollSpalte.Pflichtfeld = true;
            this.txtSollSpalte.Size = new System.Drawing.Size(100, 23);
            this.txtSollSpalte.TabIndex = 63;
            this.txtSollSpalte.onEingabe += new System.Action<object, System.Windows.Forms.KeyEventArgs>(this.txtSollUndHabenSpalte_KeyUp);
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(82, 136);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(35, 13);
            this.Label10.TabIndex = 54;
            this.Label10.Text = "Konto";
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(178, 136);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(70, 13);
            this.Label11.TabIndex = 55;
            this.Label11.Text = "Gegen-Konto";
            // 
            // txtHabenFestUnterkonto
            // 
            this.txtHabenFestUnterkonto.Location = new System.Drawing.Point(186, 86);
            this.txtHabenFestUnterkonto.MaxLength = 6;
            this.txtHabenFestUnterkonto.Name = "txtHabenFestUnterkonto";
            this.txtHabenFestUnterkonto.Size = new System.Drawing.Size(85, 20);
            this.txtHabenFestUnterkonto.TabIndex = 49;
            // 
            // txtSollFestUnterkonto
            // 
            this.txtSollFestUnterkonto.Location = new System.Drawing.Point(90, 86);
            this.txtSollFestUnterkonto.MaxLength = 6;
            this.txtSollFestUnterkonto.Name = "txtSollFestUnterkonto";
            this.txtSollFestUnterkonto.Size = new System.Drawing.Size(85, 20);
            this.txtSollFestUnterkonto.TabIndex = 47;
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label13.Location = new System.Drawing.Point(18, 90);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(62, 12);
            this.Label13.TabIndex = 51;
            this.Label13.Text = "(Unterkonten)";
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label12.Location = new System.Drawing.Point(177, 88);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(13, 20);
            this.Label12.TabIndex = 50;
            this.Label12.Text = ".";
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label9.Location = new System.Drawing.Point(81, 88);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(13, 20);
            this.Label9.TabIndex = 48;
            this.Label9.Text = ".";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(82, 43);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(35, 13);
            this.Label7.TabIndex = 45;
            this.Label7.Text = "Konto";
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(178, 43);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(70, 13);
            this.Label8.TabIndex = 46;
            this.Label8.Text = "Gegen-Konto";
            // 
            // chkBetraegeNegieren
            // 
            this.chkBetraegeNegieren.AutoSize = true;
            this.chkBetraegeNegieren.Location = new System.Drawing.Point(5, 178);
            this.chkBetraegeNegieren.Name = "chkBetraegeNegieren";
            this.chkBetraegeNegieren.Size = new System.Drawing.Size(107, 17);
            this.chkBetraegeNegieren.TabIndex = 39;
            this.chkBetraegeNegieren.Text = "Beträge negieren";
            this.chkBetraegeNegieren.UseVisualStyleBackColor = true;
            // 
            // radioKontenSpalten
            // 
            this.radioKontenSpalten.AutoSize = true;
            this.radioKontenSpalten.Location = new System.Drawing.Point(6, 116);
            this.radioKontenSpalten.Name = "radioKontenSpalten";
            this.radioKontenSpalten.Size = new System.Drawing.Size(189, 17);
            this.radioKontenSpalten.TabIndex = 38;
            this.radioKontenSpalten.Text = "Konten aus den Spalten benutzen:";
            this.radioKontenSpalten.UseVisualStyleBackColor = true;
            // 
            // radioKontenFest
            // 
            this.radioKontenFest.AutoSize = true;
            this.radioKontenFest.Checked = true;
            this.radioKontenFest.Location = new System.Drawing.Point(6, 19);
            this.radioKontenFest.Name = "radioKontenFest";
            this.radioKontenFest.Size = new System.Drawing.Size(180, 17);
            this.radioKontenFest.TabIndex = 37;
            this.radioKontenFest.TabStop = true;
            this.radioKontenFest.Text = "feste Konten für alle Buchungen:";
            this.radioKontenFest.UseVisualStyleBackColor = true;
            // 
            // grpPflichtSpalten
            // 
            this.grpPflichtSpalten.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPflichtSpalten.AutoSize = true;
            this.grpPflichtSpalten.Controls.Add(this.txtBetrag);
            this.grpPflichtSpalten.Controls.Add(this.txtBuchungstext);
            this.grpPflichtSpalten.Controls.Add(this.txtDatum);
            this.grpPflichtSpalten.Controls.Add(this.txtBeleg2);
            this.grpPflichtSpalten.Controls.Add(this.Label16);
            this.grpPflichtSpalten.Controls.Add(this.Label1);
            this.grpPflichtSpalten.Controls.Add(this.Label5);
            this.grpPflichtSpalten.Controls.Add(this.Label4);
            this.grpPflichtSpalten.Controls.Add(this.Label3);
            this.grpPflichtSpalten.Controls.Add(this.Label2);
            this.grpPflichtSpalten.Controls.Add(this.txtBeleg1);
            this.grpPflichtSpalten.Location = new System.Drawing.Point(3, 264);
            this.grpPflichtSpalten.Name = "grpPflichtSpalten";
            this.grpPflichtSpalten.Size = new System.Drawing.Size(278, 185);
            this.grpPflichtSpalten.TabIndex = 2;
            this.grpPflichtSpalten.TabStop = false;
            this.grpPflichtSpalten.Text = "wichtige Spalten";
            // 
            // txtBetrag
            // 
            this.txtBetrag.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtBetrag.Grossbuchstaben = true;
            this.txtBetrag.Location = new System.Drawing.Point(157, 126);
            this.txtBetrag.MaximalAnzahlZeichen = 1;
            this.txtBetrag.Name = "txtBetrag";
            this.txtBetrag.PasswortFeld = false;
            this.txtBetrag.Pflichtfeld = true;
            this.txtBetrag.Size = new System.Drawing.Size(114, 23);
            this.txtBetrag.TabIndex = 65;
            // 
            // txtBuchungstext
            // 
            this.txtBuchungstext.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtBuchungstext.Grossbuchstaben = true;
            this.txtBuchungstext.Location = new System.Drawing.Point(157, 99);
            this.txtBuchungstext.MaximalAnzahlZeichen = 1;
            this.txtBuchungstext.Name = "txtBuchungstext";
            this.txtBuchungstext.PasswortFeld = false;
            this.txtBuchungstext.Pflichtfeld = true;
            this.txtBuchungstext.Size = new System.Drawing.Size(114, 23);
            this.txtBuchungstext.TabIndex = 64;
            // 
            // txtDatum
            // 
            this.txtDatum.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtDatum.Grossbuchstaben = true;
            this.txtDatum.Location = new System.Drawing.Point(157, 72);
            this.txtDatum.MaximalAnzahlZeichen = 1;
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.PasswortFeld = false;
            this.txtDatum.Pflichtfeld = true;
            this.txtDatum.Size = new System.Drawing.Size(114, 23);
            this.txtDatum.TabIndex = 63;
            // 
            // txtBeleg2
            // 
            this.txtBeleg2.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtBeleg2.Grossbuchstaben = true;
            this.txtBeleg2.Location = new System.Drawing.Point(157, 45);
            this.txtBeleg2.MaximalAnzahlZeichen = 1;
            this.txtBeleg2.Name = "txtBeleg2";
            this.txtBeleg2.PasswortFeld = false;
            this.txtBeleg2.Pflichtfeld = false;
            this.txtBeleg2.Size = new System.Drawing.Size(114, 23);
            this.txtBeleg2.TabIndex = 62;
            // 
            // Label16
            // 
            this.Label16.AutoSize = true;
            this.Label16.Location = new System.Drawing.Point(4, 156);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(167, 13);
            this.Label16.TabIndex = 61;
            this.Label16.Text = "Felder mit Stern * sind Pflichtfelder";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(5, 49);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(133, 13);
            this.Label1.TabIndex = 60;
            this.Label1.Text = "Spalte für Beleg-Nummer 2";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(5, 130);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(102, 13);
            this.Label5.TabIndex = 59;
            this.Label5.Text = "Spalte des Betrages";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(5, 103);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(120, 13);
            this.Label4.TabIndex = 58;
            this.Label4.Text = "Spalte für Buchungstext";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(5, 76);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(86, 13);
            this.Label3.TabIndex = 57;
            this.Label3.Text = "Spalte für Datum";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(5, 23);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(133, 13);
            this.Label2.TabIndex = 56;
            this.Label2.Text = "Spalte für Beleg-Nummer 1";
            // 
            // txtBeleg1
            // 
            this.txtBeleg1.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtBeleg1.Grossbuchstaben = true;
            this.txtBeleg1.Location = new System.Drawing.Point(157, 19);
            this.txtBeleg1.MaximalAnzahlZeichen = 1;
            this.txtBeleg1.Name = "txtBeleg1";
            this.txtBeleg1.PasswortFeld = false;
            this.txtBeleg1.Pflichtfeld = true;
            this.txtBeleg1.Size = new System.Drawing.Size(114, 23);
            this.txtBeleg1.TabIndex = 0;
            // 
            // btnExtraSpalten
            // 
            this.btnExtraSpalten.Image = ((System.Drawing.Image)(resources.GetObject("btnExtraSpalten.Image")));
            this.btnExtraSpalten.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExtraSpalten.Location = new System.Drawing.Point(3, 3);
            this.btnExtraSpalten.Margin = new System.Windows.Forms.Padding(0);
            this.btnExtraSpalten.Name = "btnExtraSpalten";
            this.btnExtraSpalten.Size = new System.Drawing.Size(268, 23);
            this.btnExtraSpalten.TabIndex = 66;
            this.btnExtraSpalten.Text = "extra Spalten";
            this.btnExtraSpalten.UseVisualStyleBackColor = true;
            this.btnExtraSpalten.Click += new System.EventHandler(this.btnExtraSpalten_Click);
            // 
            // lblSaetzeAnzahlNachLesen
            // 
            this.lblSaetzeAnzahlNachLesen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaetzeAnzahlNachLesen.Location = new System.Drawing.Point(6, 436);
            this.lblSaetzeAnzahlNachLesen.Name = "lblSaetzeAnzahlNachLesen";
            this.lblSaetzeAnzahlNachLesen.Size = new System.Drawing.Size(261, 40);
            this.lblSaetzeAnzahlNachLesen.TabIndex = 24;
            this.lblSaetzeAnzahlNachLesen.Text = "_im Script";
            this.lblSaetzeAnzahlNachLesen.Visible = false;
            // 
            // btnGo
            // 
            this.btnGo.Enabled = false;
            this.btnGo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGo.Location = new System.Drawing.Point(3, 476);
            this.btnGo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(264, 23);
            this.btnGo.TabIndex = 25;
            this.btnGo.Text = "Nach Addison importieren";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // lblImportFertig
            // 
            this.lblImportFertig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportFertig.Location = new System.Drawing.Point(6, 370);
            this.lblImportFertig.Name = "lblImportFertig";
            this.lblImportFertig.Size = new System.Drawing.Size(261, 40);
            this.lblImportFertig.TabIndex = 26;
            this.lblImportFertig.Text = "_im Script";
            this.lblImportFertig.Visible = false;
            // 
            // pnlExtraSpalten
            // 
            this.pnlExtraSpalten.AutoScroll = true;
            this.pnlExtraSpalten.BackColor = System.Drawing.SystemColors.Info;
            this.pnlExtraSpalten.Controls.Add(this.txtGKost2);
            this.pnlExtraSpalten.Controls.Add(this.label23);
            this.pnlExtraSpalten.Controls.Add(this.txtGKost1);
            this.pnlExtraSpalten.Controls.Add(this.label22);
            this.pnlExtraSpalten.Controls.Add(this.txtKost2);
            this.pnlExtraSpalten.Controls.Add(this.label21);
            this.pnlExtraSpalten.Controls.Add(this.txtKost1);
            this.pnlExtraSpalten.Controls.Add(this.label20);
            this.pnlExtraSpalten.Controls.Add(this.label19);
            this.pnlExtraSpalten.Controls.Add(this.txtUnterkontoSoll);
            this.pnlExtraSpalten.Controls.Add(this.lblUnterkontoSoll);
            this.pnlExtraSpalten.Controls.Add(this.txtUnterkontoHaben);
            this.pnlExtraSpalten.Controls.Add(this.txtMandantUmsatzsteuerId);
            this.pnlExtraSpalten.Controls.Add(this.label18);
            this.pnlExtraSpalten.Controls.Add(this.txtBeleglink);
            this.pnlExtraSpalten.Controls.Add(this.label17);
            this.pnlExtraSpalten.Controls.Add(this.txtUmsatzsteuer);
            this.pnlExtraSpalten.Controls.Add(this.label15);
            this.pnlExtraSpalten.Controls.Add(this.txtSteuerschluessel);
            this.pnlExtraSpalten.Controls.Add(this.label200);
            this.pnlExtraSpalten.Controls.Add(this.txtEmpfaengerland);
            this.pnlExtraSpalten.Controls.Add(this.label14);
            this.pnlExtraSpalten.Controls.Add(this.txtVersenderland);
            this.pnlExtraSpalten.Controls.Add(this.label6);
            this.pnlExtraSpalten.Location = new System.Drawing.Point(6, 29);
            this.pnlExtraSpalten.Name = "pnlExtraSpalten";
            this.pnlExtraSpalten.Size = new System.Drawing.Size(275, 338);
            this.pnlExtraSpalten.TabIndex = 67;
            // 
            // txtGKost2
            // 
            this.txtGKost2.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtGKost2.Grossbuchstaben = false;
            this.txtGKost2.Location = new System.Drawing.Point(148, 304);
            this.txtGKost2.MaximalAnzahlZeichen = 2;
            this.txtGKost2.Name = "txtGKost2";
            this.txtGKost2.PasswortFeld = false;
            this.txtGKost2.Pflichtfeld = false;
            this.txtGKost2.Size = new System.Drawing.Size(114, 23);
            this.txtGKost2.TabIndex = 91;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 308);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(108, 13);
            this.label23.TabIndex = 90;
            this.label23.Text = "Gegen-Kostenstelle 2";
            // 
            // txtGKost1
            // 
            this.txtGKost1.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtGKost1.Grossbuchstaben = false;
            this.txtGKost1.Location = new System.Drawing.Point(148, 275);
            this.txtGKost1.MaximalAnzahlZeichen = 2;
            this.txtGKost1.Name = "txtGKost1";
            this.txtGKost1.PasswortFeld = false;
            this.txtGKost1.Pflichtfeld = false;
            this.txtGKost1.Size = new System.Drawing.Size(114, 23);
            this.txtGKost1.TabIndex = 89;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 279);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(108, 13);
            this.label22.TabIndex = 88;
            this.label22.Text = "Gegen-Kostenstelle 1";
            // 
            // txtKost2
            // 
            this.txtKost2.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtKost2.Grossbuchstaben = false;
            this.txtKost2.Location = new System.Drawing.Point(148, 246);
            this.txtKost2.MaximalAnzahlZeichen = 2;
            this.txtKost2.Name = "txtKost2";
            this.txtKost2.PasswortFeld = false;
            this.txtKost2.Pflichtfeld = false;
            this.txtKost2.Size = new System.Drawing.Size(114, 23);
            this.txtKost2.TabIndex = 87;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 250);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(73, 13);
            this.label21.TabIndex = 86;
            this.label21.Text = "Kostenstelle 2";
            // 
            // txtKost1
            // 
            this.txtKost1.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtKost1.Grossbuchstaben = false;
            this.txtKost1.Location = new System.Drawing.Point(148, 217);
            this.txtKost1.MaximalAnzahlZeichen = 2;
            this.txtKost1.Name = "txtKost1";
            this.txtKost1.PasswortFeld = false;
            this.txtKost1.Pflichtfeld = false;
            this.txtKost1.Size = new System.Drawing.Size(114, 23);
            this.txtKost1.TabIndex = 85;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 221);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(73, 13);
            this.label20.TabIndex = 84;
            this.label20.Text = "Kostenstelle 1";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 140);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(95, 13);
            this.label19.TabIndex = 83;
            this.label19.Text = "Unterkonto Haben";
            // 
            // txtUnterkontoSoll
            // 
            this.txtUnterkontoSoll.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtUnterkontoSoll.Grossbuchstaben = true;
            this.txtUnterkontoSoll.Location = new System.Drawing.Point(148, 162);
            this.txtUnterkontoSoll.MaximalAnzahlZeichen = 5;
            this.txtUnterkontoSoll.Name = "txtUnterkontoSoll";
            this.txtUnterkontoSoll.PasswortFeld = false;
            this.txtUnterkontoSoll.Pflichtfeld = false;
            this.txtUnterkontoSoll.Size = new System.Drawing.Size(114, 23);
            this.txtUnterkontoSoll.TabIndex = 82;
            // 
            // lblUnterkontoSoll
            // 
            this.lblUnterkontoSoll.AutoSize = true;
            this.lblUnterkontoSoll.Location = new System.Drawing.Point(10, 166);
            this.lblUnterkontoSoll.Name = "lblUnterkontoSoll";
            this.lblUnterkontoSoll.Size = new System.Drawing.Size(80, 13);
            this.lblUnterkontoSoll.TabIndex = 81;
            this.lblUnterkontoSoll.Text = "Unterkonto Soll";
            // 
            // txtUnterkontoHaben
            // 
            this.txtUnterkontoHaben.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtUnterkontoHaben.Grossbuchstaben = true;
            this.txtUnterkontoHaben.Location = new System.Drawing.Point(148, 136);
            this.txtUnterkontoHaben.MaximalAnzahlZeichen = 5;
            this.txtUnterkontoHaben.Name = "txtUnterkontoHaben";
            this.txtUnterkontoHaben.PasswortFeld = false;
            this.txtUnterkontoHaben.Pflichtfeld = false;
            this.txtUnterkontoHaben.Size = new System.Drawing.Size(114, 23);
            this.txtUnterkontoHaben.TabIndex = 80;
            // 
            // txtMandantUmsatzsteuerId
            // 
            this.txtMandantUmsatzsteuerId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMandantUmsatzsteuerId.Location = new System.Drawing.Point(113, 191);
            this.txtMandantUmsatzsteuerId.Multiline = true;
            this.txtMandantUmsatzsteuerId.Name = "txtMandantUmsatzsteuerId";
            this.txtMandantUmsatzsteuerId.Size = new System.Drawing.Size(149, 20);
            this.txtMandantUmsatzsteuerId.TabIndex = 78;
            this.txtMandantUmsatzsteuerId.TextChanged += new System.EventHandler(this.txtMandantUmsatzsteuerId_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(9, 194);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 13);
            this.label18.TabIndex = 77;
            this.label18.Text = "Mandant-UstId.";
            // 
            // txtBeleglink
            // 
            this.txtBeleglink.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtBeleglink.Grossbuchstaben = true;
            this.txtBeleglink.Location = new System.Drawing.Point(148, 111);
            this.txtBeleglink.MaximalAnzahlZeichen = 1000;
            this.txtBeleglink.Name = "txtBeleglink";
            this.txtBeleglink.PasswortFeld = false;
            this.txtBeleglink.Pflichtfeld = false;
            this.txtBeleglink.Size = new System.Drawing.Size(114, 23);
            this.txtBeleglink.TabIndex = 76;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 115);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(50, 13);
            this.label17.TabIndex = 75;
            this.label17.Text = "Beleglink";
            // 
            // txtUmsatzsteuer
            // 
            this.txtUmsatzsteuer.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtUmsatzsteuer.Grossbuchstaben = true;
            this.txtUmsatzsteuer.Location = new System.Drawing.Point(148, 82);
            this.txtUmsatzsteuer.MaximalAnzahlZeichen = 10;
            this.txtUmsatzsteuer.Name = "txtUmsatzsteuer";
            this.txtUmsatzsteuer.PasswortFeld = false;
            this.txtUmsatzsteuer.Pflichtfeld = false;
            this.txtUmsatzsteuer.Size = new System.Drawing.Size(114, 23);
            this.txtUmsatzsteuer.TabIndex = 74;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 86);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(93, 13);
            this.label15.TabIndex = 73;
            this.label15.Text = "Umsatzsteuer in %";
            // 
            // txtSteuerschluessel
            // 
            this.txtSteuerschluessel.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtSteuerschluessel.Grossbuchstaben = true;
            this.txtSteuerschluessel.Location = new System.Drawing.Point(148, 59);
            this.txtSteuerschluessel.MaximalAnzahlZeichen = 3;
            this.txtSteuerschluessel.Name = "txtSteuerschluessel";
            this.txtSteuerschluessel.PasswortFeld = false;
            this.txtSteuerschluessel.Pflichtfeld = false;
            this.txtSteuerschluessel.Size = new System.Drawing.Size(114, 23);
            this.txtSteuerschluessel.TabIndex = 72;
            // 
            // label200
            // 
            this.label200.AutoSize = true;
            this.label200.Location = new System.Drawing.Point(10, 63);
            this.label200.Name = "label200";
            this.label200.Size = new System.Drawing.Size(86, 13);
            this.label200.TabIndex = 71;
            this.label200.Text = "Steuer-Schlüssel";
            // 
            // txtEmpfaengerland
            // 
            this.txtEmpfaengerland.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtEmpfaengerland.Grossbuchstaben = true;
            this.txtEmpfaengerland.Location = new System.Drawing.Point(148, 33);
            this.txtEmpfaengerland.MaximalAnzahlZeichen = 2;
            this.txtEmpfaengerland.Name = "txtEmpfaengerland";
            this.txtEmpfaengerland.PasswortFeld = false;
            this.txtEmpfaengerland.Pflichtfeld = false;
            this.txtEmpfaengerland.Size = new System.Drawing.Size(114, 23);
            this.txtEmpfaengerland.TabIndex = 70;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 37);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(85, 13);
            this.label14.TabIndex = 69;
            this.label14.Text = "Empfänger-Land";
            // 
            // txtVersenderland
            // 
            this.txtVersenderland.FriendlyMessageName = "TEXTBOXMITPFLICHTSTERN";
            this.txtVersenderland.Grossbuchstaben = true;
            this.txtVersenderland.Location = new System.Drawing.Point(148, 6);
            this.txtVersenderland.MaximalAnzahlZeichen = 2;
            this.txtVersenderland.Name = "txtVersenderland";
            this.txtVersenderland.PasswortFeld = false;
            this.txtVersenderland.Pflichtfeld = false;
            this.txtVersenderland.Size = new System.Drawing.Size(114, 23);
            this.txtVersenderland.TabIndex = 68;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 13);
            this.label6.TabIndex = 67;
            this.label6.Text = "Versender-Land";
            // 
            // btnSpaltenPruefen
            // 
            this.btnSpaltenPruefen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSpaltenPruefen.Location = new System.Drawing.Point(3, 410);
            this.btnSpaltenPruefen.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnSpaltenPruefen.Name = "btnSpaltenPruefen";
            this.btnSpaltenPruefen.Size = new System.Drawing.Size(264, 23);
            this.btnSpaltenPruefen.TabIndex = 9;
            this.btnSpaltenPruefen.Text = "Daten-Check (noch kein Import)";
            this.btnSpaltenPruefen.UseVisualStyleBackColor = true;
            this.btnSpaltenPruefen.Click += new System.EventHandler(this.btnSpaltenPruefen_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnExtraSpalten);
            this.flowLayoutPanel1.Controls.Add(this.pnlExtraSpalten);
            this.flowLayoutPanel1.Controls.Add(this.lblImportFertig);
            this.flowLayoutPanel1.Controls.Add(this.btnSpaltenPruefen);
            this.flowLayoutPanel1.Controls.Add(this.lblSaetzeAnzahlNachLesen);
            this.flowLayoutPanel1.Controls.Add(this.btnGo);
            this.flowLayoutPanel1.Controls.Add(this.llbAddisonLog);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 454);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(281, 531);
            this.flowLayoutPanel1.TabIndex = 68;
            // 
            // llbAddisonLog
            // 
            this.llbAddisonLog.AutoSize = true;
            this.llbAddisonLog.Enabled = false;
            this.llbAddisonLog.Location = new System.Drawing.Point(6, 502);
            this.llbAddisonLog.Name = "llbAddisonLog";
            this.llbAddisonLog.Size = new System.Drawing.Size(239, 13);
            this.llbAddisonLog.TabIndex = 68;
            this.llbAddisonLog.TabStop = true;
            this.llbAddisonLog.Text = "Addison Meldungen zu diesem Import anschauen";
            // 
            // Importe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.grpPflichtSpalten);
            this.Controls.Add(this.grpKontenEinstellungen);
            this.Controls.Add(this.lblStart);
            this.Name = "Importe";
            this.Size = new System.Drawing.Size(284, 999);
            this.Load += new System.EventHandler(this.Importe_Load);
            this.grpKontenEinstellungen.ResumeLayout(false);
            this.grpKontenEinstellungen.PerformLayout();
            this.grpPflichtSpalten.ResumeLayout(false);
            this.grpPflichtSpalten.PerformLayout();
            this.pnlExtraSpalten.ResumeLayout(false);
            this.pnlExtraSpalten.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
