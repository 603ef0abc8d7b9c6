using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralvitix.FormControlsCS.Ralvitix
{
    /// <summary>Eine TextBox mit rotem Stern, wenn sie ein Pflichtfeld ist.</summary>
    public class TextboxMitPflichtStern : UserControl
    {
        private readonly TextBox _textBox = new TextBox { Location = new Point(0, 0) };
        /// <summary>
        /// Docked right and hidden until Pflichtfeld is set.
        /// </summary>
        private readonly Label _stern = new Label { Text = "*", ForeColor = Color.Red, AutoSize = true, Dock = DockStyle.Right, Visible = false };

        public TextboxMitPflichtStern()
        {
            // The sender is this control, not the inner TextBox.
            _textBox.KeyUp += (o, e) => onEingabe?.Invoke(this, e);
            Controls.Add(_textBox);
            Controls.Add(_stern);
        }

        /// <summary>Nach jeder Eingabe (Taste losgelassen).</summary>
        public event Action<object, KeyEventArgs> onEingabe;

        /// <summary>Der Name gilt auch für die innere TextBox (mit Zusatz), damit sie sich speichern und laden lässt.</summary>
        public new string Name
        {
            get => base.Name;
            set
            {
                base.Name = value;
                _textBox.Name = value + "Eingabe";
            }
        }

        public string FriendlyMessageName { get; set; }

        private bool _pflichtfeld;

        public bool Pflichtfeld
        {
            get => _pflichtfeld;
            set => _stern.Visible = _pflichtfeld = value;
        }

        public bool Grossbuchstaben
        {
            get => _textBox.CharacterCasing == CharacterCasing.Upper;
            set => _textBox.CharacterCasing = value ? CharacterCasing.Upper : CharacterCasing.Normal;
        }

        public int MaximalAnzahlZeichen { get => _textBox.MaxLength; set => _textBox.MaxLength = value; }

        public bool PasswortFeld { get => _textBox.UseSystemPasswordChar; set => _textBox.UseSystemPasswordChar = value; }

        public string GetText() => _textBox.Text;

        public void SetText(string text) => _textBox.Text = text;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Leaves 12 px on the right for the star.
            _textBox.Width = Width - 12;
        }
    }
}
