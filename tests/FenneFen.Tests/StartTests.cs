/*
 * Checks sign-in at add-in start and through the ribbon's login button. With no saved sign-in,
 * loading the add-in opens the login dialog, which a queued answer fills in and confirms, and the
 * status labels, tab visibility and stored password are then checked. A second test shows that a
 * saved password which fails leaves the user signed out and clears the stored user name.
 */
using FenneFen.Properties;
using System.Windows.Forms;
using Xunit;

namespace FenneFen.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_meldet_mit_dem_Login_Dialog_an_und_falsches_Passwort_laesst_abgemeldet()
        {
            // The answer is queued before the constructor because loading the add-in opens the
            // modal login dialog, and only the timer can fill it in while that dialog blocks.
            Umgebung.Beantworte("GalviTec Login", f =>
            {
                Umgebung.Eingeben(f, "txtBenutzer", "demo");
                Umgebung.Eingeben(f, "txtPasswort", "geheim");
                Umgebung.Finde<Button>(f, "btnOk").PerformClick();
            });
            using (var u = new Umgebung(gespeicherteAnmeldung: false))
            {
                Assert.Equal("angemeldet:\nSteuerkanzlei Fenne GmbH", u.Ribbon.lblLoginStatus.Label.Replace("\r", ""));
                Assert.Equal(u.Ribbon.lblLoginStatus.Label, u.Ribbon.lblLoginStatusLohn.Label);
                Assert.True(u.Ribbon.btnLogin.Visible);
                Assert.False(u.Ribbon.tabAddisonPersonal.Visible);
                // The typed password must not appear verbatim in the stored setting.
                Assert.DoesNotContain("geheim", (string)Settings.Default["Passwort"]);

                Umgebung.Beantworte("GalviTec Login", f =>
                {
                    Umgebung.Eingeben(f, "txtBenutzer", "demo");
                    Umgebung.Eingeben(f, "txtPasswort", "falsch");
                    // Queued inside the answer so the message box that the wrong password raises,
                    // under the login title, is closed once it appears.
                    Umgebung.Bestaetige("GalviTec Login");
                    Umgebung.Finde<Button>(f, "btnOk").PerformClick();
                });
                u.Ribbon.btnLogin.Klicken();

                Assert.Equal("nicht angemeldet", u.Ribbon.lblLoginStatus.Label);
                Assert.Null(u.Host.AddIn is ThisAddIn addIn ? addIn.Firma : null);
            }
        }

        [Fact]
        public void Eine_abgelehnte_gespeicherte_Anmeldung_wird_vergessen_damit_der_naechste_Start_fragt()
        {
            // The message box from the failing saved sign-in opens during construction, so its
            // answer has to be queued first.
            Umgebung.Bestaetige("GalviTec Login");
            using (var u = new Umgebung(passwort: "veraltet"))
            {
                Assert.Equal("nicht angemeldet", u.Ribbon.lblLoginStatus.Label);
                Assert.Equal("", Settings.Default.Benutzer);
            }
        }
    }
}
