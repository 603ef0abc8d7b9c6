/*
 * Shows a fixed dialog with a message label, one free-text remark box and OK/Cancel buttons. The
 * buttons close the dialog through DialogResult, and Enter and Esc are mapped to them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenneFen.Forms
{
    /// <summary>Bestätigung mit Bemerkung; nach OK steht die Bemerkung im Tag.</summary>
    public class ConfirmBox : Form
    {
        public ConfirmBox(string titel, string text)
        {
            Text = titel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 140);
            var txtBemerkung = new TextBox { Name = "txtBemerkung", Location = new Point(10, 65), Width = 340 };
            var btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(190, 105) };
            var btnAbbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(275, 105) };
            // Tag is set only in this handler, so after Cancel or closing the window Tag stays
            // null. Enter also raises this Click, because AcceptButton performs a click on the
            // button.
            btnOk.Click += (o, e) => Tag = txtBemerkung.Text;
            Controls.AddRange(new Control[] { new Label { Text = text, Location = new Point(10, 10), Size = new Size(340, 50) }, txtBemerkung, btnOk, btnAbbrechen });
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
        }
    }
}
