using FenneFen.Properties;
using Microsoft.Office.Tools.Ribbon;
using Ralvitix.LogikCS.RalvitixApi;
using Ralvitix.ModelsCS;
using Ralvitix.ModelsCS.Enumerations;
using Ralvitix.ModelsCS.GlobalRalvitixApi;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace FenneFen
{
    public partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        #region VSTO generierter Code

        internal Excel.Application Application;
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;

        public ThisAddIn(Microsoft.Office.Tools.Excel.ApplicationFactory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        protected override void Initialize()
        {
            base.Initialize();
            Application = GetHostItem<Excel.Application>(typeof(Excel.Application), "Application");
            CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection();
            // This is set in Initialize, before Startup, so ribbon code can use Globals.ThisAddIn.
            Globals.ThisAddIn = this;
            Startup += ThisAddIn_Startup;
        }

        protected override IRibbonExtension[] CreateRibbonObjects()
        {
            Globals.Ribbons.RibbonGalviTec = new RibbonGalviTec();
            return new IRibbonExtension[] { Globals.Ribbons.RibbonGalviTec };
        }

        #endregion

        public Firmen Firma { get; private set; }
        public LoginDaten LoginDaten { get; private set; }

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            InitThisAddin();
        }

        /// <summary>Anmeldung an der GalviTec-API: gespeicherte Anmeldung, sonst Login-Dialog.</summary>
        public void InitThisAddin()
        {
            // Both are reset first, so a failed login leaves Firma null rather than a previous
            // firm.
            Firma = null;
            LoginDaten = null;
            var login = new LoginDaten { Benutzer = Settings.Default.Benutzer, Passwort = Settings.Default.Passwort };
            // The dialog appears only without a stored user. A stored user with an empty password
            // is still tried.
            if (string.IsNullOrEmpty(login.Benutzer))
            {
                using (var dialog = new Forms.Anmeldung())
                {
                    // Cancel leaves login null: no API call is made and Firma stays null.
                    login = dialog.ShowDialog() == DialogResult.OK ? dialog.LoginDaten : null;
                }
            }

            if (login != null)
            {
                try
                {
                    Firma = ApiBasis.Anmelden(login);
                    LoginDaten = login;
                    // Credentials are stored only after a successful login.
                    Settings.Default.Benutzer = login.Benutzer;
                    Settings.Default.Passwort = login.Passwort;
                    Settings.Default.Save();
                    Logging($"Angemeldet: {login.Benutzer} ({Firma.Name})", FehlerArten.Information);
                }
                catch (Exception ex)
                {
                    Firma = null;
                    Logging($"Anmeldung fehlgeschlagen für {login.Benutzer}: {ex.Message}", FehlerArten.Warnung);
                    // abgelehnte Anmeldung nicht wieder verwenden: der nächste Start zeigt den Login-Dialog
                    if ((ex as WebException)?.Response is HttpWebResponse { StatusCode: HttpStatusCode.Unauthorized })
                    {
                        Settings.Default.Benutzer = string.Empty;
                        Settings.Default.Passwort = string.Empty;
                        Settings.Default.Save();
                    }
                    MessageBox.Show("Die Anmeldung ist fehlgeschlagen. Bitte Benutzer und Passwort prüfen.", "GalviTec Login",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The ribbon is refreshed after success and failure alike. If it does not exist yet,
            // this step is skipped.
            Globals.Ribbons.RibbonGalviTec?.Init();
        }

        public void SetWaitCursor(string text)
        {
            Application.Cursor = Excel.XlMousePointer.xlWait;
            Application.StatusBar = text;
        }

        public void SetDefaultCursor(string text)
        {
            Application.Cursor = Excel.XlMousePointer.xlDefault;
            Application.StatusBar = text;
        }

        public void Logging(string text, FehlerArten art)
        {
            // Appends one line per call, in local time, to FenneFen.log in the temp folder. There
            // is no size limit, and write errors reach the caller.
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "FenneFen.log"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{art}] {text}{Environment.NewLine}");
        }
    }

    internal sealed partial class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }
        internal static Microsoft.Office.Tools.Excel.ApplicationFactory Factory { get; set; }
        internal static ThisRibbonCollection Ribbons { get; } = new ThisRibbonCollection();
    }

    internal sealed partial class ThisRibbonCollection
    {
        internal RibbonGalviTec RibbonGalviTec { get; set; }
    }
}
