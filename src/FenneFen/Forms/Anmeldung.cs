/*
 * Shows a fixed, centred dialog that asks for a user name and password and returns them as
 * LoginDaten. The OK and Cancel buttons close it through their DialogResult, and Enter and Esc are
 * mapped to them. The caller reads LoginDaten after ShowDialog returns OK.
 */
using Ralvitix.FormControlsCS.Ralvitix;
using Ralvitix.ModelsCS;
using System.Drawing;
using System.Windows.Forms;

namespace FenneFen.Forms
{
    /// <summary>Login-Dialog der GalviTec-API, wenn keine Anmeldung gespeichert ist.</summary>
    public class Anmeldung : Form
    {
        private readonly TextboxMitPflichtStern txtBenutzer = new() { Name = "txtBenutzer", Pflichtfeld = true, Location = new Point(90, 12), Size = new Size(190, 23) };
        private readonly TextboxMitPflichtStern txtPasswort = new() { Name = "txtPasswort", Pflichtfeld = true, PasswortFeld = true, Location = new Point(90, 42), Size = new Size(190, 23) };

        public Anmeldung()
        {
            Text = "GalviTec Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 115);
            // Setting DialogResult on the button closes the modal dialog with OK without needing a
            // click handler. AcceptButton below makes Enter do the same.
            var btnOk = new Button { Name = "btnOk", Text = "Anmelden", DialogResult = DialogResult.OK, Location = new Point(90, 78), Width = 90 };
            var btnAbbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(190, 78), Width = 90 };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Benutzer", Location = new Point(10, 15), AutoSize = true }, txtBenutzer,
                new Label { Text = "Passwort", Location = new Point(10, 45), AutoSize = true }, txtPasswort,
                btnOk, btnAbbrechen
            });
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
        }

        /// <summary>
        /// Each read builds a new object, so a caller must keep the instance it passes on:
        /// ApiBasis.Anmelden writes the token into that object. The user name is trimmed, but the
        /// password is taken as typed, so leading or trailing spaces stay part of it.
        /// </summary>
        public LoginDaten LoginDaten => new LoginDaten { Benutzer = txtBenutzer.GetText().Trim(), Passwort = txtPasswort.GetText() };
    }
}
