using GlobalRalvitixApi = Ralvitix.ModelsCS.GlobalRalvitixApi;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using Ralvitix.AddisonToKK.Models.Addison;

using static Newtonsoft.Json.JsonConvert;
using Ralvitix.FormControlsCS.Ralvitix;

namespace FenneFen.Forms
{
    public partial class Importe : UserControl
    {
        private GlobalRalvitixApi.FirmenKundenApiReturn _mandant;
        private Buchungsstapel? _buchungsstapel;
        private ImportReturn _importReturn;
        private bool _extraSpaltenBenutzung;

        private IContainer components;
        private Label lblStart;
        private GroupBox grpKontenEinstellungen;
        internal CheckBox chkBetraegeNegieren;
        internal RadioButton radioKontenSpalten;
        internal RadioButton radioKontenFest;
        internal Label Label10;
        internal Label Label11;
        internal TextBox txtHabenFestUnterkonto;
        internal TextBox txtSollFestUnterkonto;
        internal Label Label13;
        internal Label Label12;
        internal Label Label9;
        internal Label Label7;
        internal Label Label8;
        private GroupBox grpPflichtSpalten;
        private TextboxMitPflichtStern txtBeleg1;
        internal Label Label16;
        internal Label Label1;
        internal Label Label5;
        internal Label Label4;
        internal Label Label3;
        internal Label Label2;
        private TextboxMitPflichtStern txtBeleg2;
        private TextboxMitPflichtStern txtBuchungstext;
        private TextboxMitPflichtStern txtDatum;
        private TextboxMitPflichtStern txtBetrag;
        internal Button btnSpaltenPruefen;
        internal Label lblSaetzeAnzahlNachLesen;
        internal Button btnGo;
        internal Label lblImportFertig;
        private Button btnExtraSpalten;
        private Panel pnlExtraSpalten;
        private TextboxMitPflichtStern txtVersenderland;
        internal Label label6;
        private TextboxMitPflichtStern txtEmpfaengerland;
        internal Label label14;
        private TextboxMitPflichtStern txtSteuerschluessel;
        internal Label label200;
        private TextboxMitPflichtStern txtUmsatzsteuer;
        internal Label label15;
        private TextboxMitPflichtStern txtSollSpalte;
        private TextboxMitPflichtStern txtHabenSpalte;
        private TextboxMitPflichtStern txtSollFest;
        private TextboxMitPflichtStern txtHabenFest;
        private TextboxMitPflichtStern txtBeleglink;
        internal Label label17;
        internal Label label18;
        private TextBox txtMandantUmsatzsteuerId;
        private TextboxMitPflichtStern txtUnterkontoSoll;
        internal Label lblUnterkontoSoll;
        private TextboxMitPflichtStern txtUnterkontoHaben;
        private Label label19;
        private FlowLayoutPanel flowLayoutPanel1;
        private LinkLabel llbAddisonLog;
        private TextboxMitPflichtStern txtKost1;
        internal Label label20;
        private TextboxMitPflichtStern txtGKost2;
        internal Label label23;
        private TextboxMitPflichtStern txtGKost1;
        internal Label label22;
        private TextboxMitPflichtStern txtKost2;
        internal Label label21;

        public Importe(GlobalRalvitixApi.FirmenKundenApiReturn mandant)
        {
            InitializeComponent();

            _mandant = mandant;
        }

        private void Importe_Load(object sender, EventArgs e)
        {
            lblStart.Text = $"Prüfen und Importieren der Daten aus der\naktuellenTabelle für den Mandanten\n{_mandant.KundenNummer} {_mandant.Kurzbezeichnung}";
            
            //Details-Bereich muss -nur- im Designer höher sein (wegen Schaltfläche im Nebenfenster)
            pnlExtraSpalten.Height = 1;
            pnlExtraSpalten.BorderStyle = BorderStyle.None;

            InnerCreateContextMenue();
        }
    }
}
