// Stand-in für Excel als Host-Programm: lädt ein VSTO-Add-in so wie Excel (Konfiguration des Add-ins,
// ThisAddIn, Startup, Ribbon-Objekte und ihr Load) und zeigt Ribbon, aktives Blatt, Statusleiste und Aufgabenbereiche.
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelStandIn
{
    public class Host
    {
        public Excel.Application Anwendung { get; private set; }
        public AddInBase AddIn { get; private set; }
        public CustomTaskPaneCollection Aufgabenbereiche { get; private set; }
        public List<RibbonBase> Ribbons { get; private set; }

        /// <summary>Lädt das Add-in in die AppDomain, die seine Konfigurationsdatei hat, startet es und lädt seine Ribbons.</summary>
        public static Host Laden(string addInPfad)
        {
            var factory = new Microsoft.Office.Tools.Excel.ApplicationFactory();
            var typ = Assembly.LoadFrom(addInPfad).GetTypes().First(t => typeof(AddInBase).IsAssignableFrom(t));
            // Excel's VSTO runtime hands the add-in a service provider; this stub passes null.
            var addIn = (AddInBase)Activator.CreateInstance(typ, factory, null);
            addIn.Initialize();
            addIn.Starten();
            var ribbons = addIn.CreateRibbonObjects().OfType<RibbonBase>().ToList();
            ribbons.ForEach(r => r.Laden());
            return new Host { Anwendung = factory.Anwendung, AddIn = addIn, Ribbons = ribbons, Aufgabenbereiche = factory.Aufgabenbereiche };
        }

        [STAThread]
        public static void Main(string[] args)
        {
            var addInPfad = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenneFen.dll"));
            if (AppDomain.CurrentDomain.SetupInformation.ConfigurationFile != addInPfad + ".config")
            {
                // wie Excel: das Add-in läuft in einer eigenen AppDomain mit seiner Konfigurationsdatei
                var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(addInPfad), ConfigurationFile = addInPfad + ".config" };
                AppDomain.CreateDomain("AddIn", null, setup).ExecuteAssembly(Assembly.GetExecutingAssembly().Location, new[] { addInPfad });
                return;
            }
            Application.EnableVisualStyles();
            var host = Laden(addInPfad);
            Application.Run(new HostFenster(host));
        }
    }

    public class HostFenster : Form
    {
        private readonly Host _host;
        private readonly List<Action> _abgleich = new List<Action>();
        private readonly Dictionary<RibbonTab, TabPage> _seiten = new Dictionary<RibbonTab, TabPage>();
        private readonly Dictionary<CustomTaskPane, Panel> _bereiche = new Dictionary<CustomTaskPane, Panel>();
        private readonly TabControl _ribbon = new TabControl { Dock = DockStyle.Top, Height = 225 };
        private readonly DataGridView _blatt = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();
        private readonly Timer _takt = new Timer { Interval = 200 };
        private int _stand = -1;

        public HostFenster(Host host)
        {
            _host = host;
            Text = "Excel (Stand-in)";
            Size = new Size(1400, 900);
            var leiste = new StatusStrip();
            leiste.Items.Add(_status);
            Controls.Add(_blatt);
            Controls.Add(_ribbon);
            Controls.Add(leiste);
            foreach (var tab in host.Ribbons.SelectMany(r => r.Tabs))
            {
                var seite = new TabPage(tab.Label);
                var gruppen = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (var gruppe in tab.Groups)
                {
                    var feld = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Location = new Point(3, 16) };
                    gruppe.Items.Select(Erzeugen).Where(c => c != null).ToList().ForEach(c => feld.Controls.Add(c));
                    var rahmen = new GroupBox { Text = gruppe.Label, AutoSize = true };
                    rahmen.Controls.Add(feld);
                    gruppen.Controls.Add(rahmen);
                }
                seite.Controls.Add(gruppen);
                _seiten[tab] = seite;
            }
            _blatt.CellEndEdit += (o, e) => BlattGeaendert(e.RowIndex, e.ColumnIndex);
            _blatt.ContextMenuStrip = new ContextMenuStrip();
            _blatt.ContextMenuStrip.Items.Add("Kommentar einfügen", null, (o, e) => KommentarEinfuegen());
            _blatt.ContextMenuStrip.Items.Add("Mappe speichern", null, (o, e) => _host.Anwendung.ActiveWorkbook?.Save());
            _takt.Tick += (o, e) => Abgleichen();
            _takt.Start();
            Abgleichen();
        }

        /// <summary>Ein WinForms-Steuerelement je Ribbon-Steuerelement, mit Abgleich in beide Richtungen.</summary>
        private Control Erzeugen(RibbonControl element)
        {
            Control c;
            switch (element)
            {
                case RibbonButton knopf:
                    c = new Button { AutoSize = true };
                    c.Click += (o, e) => knopf.Klicken();
                    break;
                case RibbonCheckBox haken:
                    var box = new CheckBox { AutoSize = true };
                    box.Click += (o, e) => haken.Klicken();
                    _abgleich.Add(() => box.Checked = haken.Checked);
                    c = box;
                    break;
                case RibbonEditBox eingabe:
                    var text = new TextBox { Width = 120 };
                    text.Leave += (o, e) => { if (text.Text != (eingabe.Text ?? "")) eingabe.Eingeben(text.Text); };
                    text.KeyDown += (o, e) => { if (e.KeyCode == Keys.Enter) eingabe.Eingeben(text.Text); };
                    _abgleich.Add(() => { if (!text.Focused) text.Text = eingabe.Text ?? ""; });
                    c = text;
                    break;
                case RibbonDropDown liste:
                    var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
                    bool abgleich = false;
                    combo.SelectedIndexChanged += (o, e) => { if (!abgleich && combo.SelectedIndex != liste.SelectedItemIndex) liste.Waehlen(combo.SelectedIndex); };
                    _abgleich.Add(() =>
                    {
                        abgleich = true;
                        var texte = liste.Items.Select(i => i.Label).ToArray();
                        if (!texte.SequenceEqual(combo.Items.Cast<string>()))
                        {
                            combo.Items.Clear();
                            combo.Items.AddRange(texte);
                        }
                        if (combo.SelectedIndex != liste.SelectedItemIndex) combo.SelectedIndex = liste.SelectedItemIndex;
                        abgleich = false;
                    });
                    c = combo;
                    break;
                case RibbonLabel _:
                    c = new Label { AutoSize = true };
                    break;
                default:
                    return null;
            }
            _abgleich.Add(() =>
            {
                if (!(element is RibbonEditBox)) c.Text = element.Label;
                c.Enabled = element.Enabled;
                c.Visible = element.Visible;
            });
            return c;
        }

        /// <summary>Zeigt den Stand von Ribbon, Aufgabenbereichen und Blatt (auch alle 200 ms).</summary>
        public void Abgleichen()
        {
            _abgleich.ForEach(a => a());
            var sichtbar = _seiten.Where(x => x.Key.Visible).Select(x => x.Value).ToList();
            if (!sichtbar.SequenceEqual(_ribbon.TabPages.Cast<TabPage>()))
            {
                _ribbon.TabPages.Clear();
                sichtbar.ForEach(seite => _ribbon.TabPages.Add(seite));
            }
            BereicheAbgleichen();
            if (_stand != _host.Anwendung.Stand && !_blatt.IsCurrentCellInEditMode)
            {
                _stand = _host.Anwendung.Stand;
                BlattZeigen();
            }
        }

        private void BereicheAbgleichen()
        {
            var panes = _host.Aufgabenbereiche;
            foreach (var alt in _bereiche.Where(b => b.Key.Entsorgt || !b.Key.Visible || !panes.Contains(b.Key)).ToList())
            {
                Controls.Remove(alt.Value);
                _bereiche.Remove(alt.Key);
            }
            foreach (var pane in panes.Where(p => !p.Entsorgt && p.Visible && !_bereiche.ContainsKey(p)))
            {
                var panel = new Panel { BorderStyle = BorderStyle.FixedSingle, Width = pane.Width, Height = pane.Height };
                panel.Dock = pane.DockPosition == MsoCTPDockPosition.msoCTPDockPositionTop ? DockStyle.Top
                    : pane.DockPosition == MsoCTPDockPosition.msoCTPDockPositionBottom ? DockStyle.Bottom
                    : pane.DockPosition == MsoCTPDockPosition.msoCTPDockPositionLeft ? DockStyle.Left : DockStyle.Right;
                pane.Control.Dock = DockStyle.Fill;
                panel.Controls.Add(pane.Control);
                panel.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Top, Font = new Font(Font, FontStyle.Bold) });
                Controls.Add(panel);
                _bereiche[pane] = panel;
                _blatt.BringToFront();
                _ribbon.SendToBack();
            }
        }

        private void BlattZeigen()
        {
            var anwendung = _host.Anwendung;
            _status.Text = $"{anwendung.ActiveWorkbook?.Name} | {(anwendung.StatusBar is string meldung ? meldung : "Bereit")}";
            Cursor = anwendung.Cursor == Excel.XlMousePointer.xlWait ? Cursors.WaitCursor : Cursors.Default;
            Excel.Worksheet blatt = anwendung.ActiveWorkbook?.ActiveSheet;
            if (blatt == null)
            {
                _blatt.ColumnCount = 0;
                return;
            }
            var zellen = blatt.Zellen;
            _blatt.ColumnCount = Math.Max(26, zellen.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max() + 1);
            _blatt.RowCount = Math.Max(60, zellen.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max() + 5);
            for (int s = 0; s < _blatt.ColumnCount; s++)
            {
                _blatt.Columns[s].HeaderText = Excel.Range.Spaltenname(s + 1);
                _blatt.Columns[s].Width = blatt.Spaltenbreiten.TryGetValue(s + 1, out var breite) ? Math.Max(40, breite * 7) : 80;
                _blatt.Columns[s].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            foreach (DataGridViewRow zeile in _blatt.Rows)
            {
                zeile.HeaderCell.Value = (zeile.Index + 1).ToString();
                zeile.Frozen = blatt.Fenster.FreezePanes && zeile.Index < blatt.Fenster.SplitRow;
                foreach (DataGridViewCell zelle in zeile.Cells)
                {
                    zellen.TryGetValue(Tuple.Create(zeile.Index + 1, zelle.ColumnIndex + 1), out var inhalt);
                    zelle.Value = inhalt?.Wert is DateTime d ? d.ToShortDateString() : inhalt?.Wert;
                    zelle.Style.Font = inhalt?.Fett == true ? new Font(_blatt.Font, FontStyle.Bold) : null;
                    zelle.Style.BackColor = inhalt?.Farbe is int farbe ? ColorTranslator.FromOle(farbe) : inhalt?.Kommentar != null ? Color.LightYellow : Color.Empty;
                    zelle.ToolTipText = inhalt?.Kommentar == null ? "" : $"{inhalt.Kommentar.Author}: {inhalt.Kommentar.Text()}";
                }
            }
            if (blatt.AutoFilterBereich != null && blatt.AutoFilterBereich.Row <= _blatt.RowCount)
            {
                _blatt.Rows[blatt.AutoFilterBereich.Row - 1].HeaderCell.Value = "▼";
            }
        }

        private void KommentarEinfuegen()
        {
            if (_blatt.CurrentCell == null) return;
            var zelle = (Excel.Range)_host.Anwendung.ActiveSheet.Cells[_blatt.CurrentCell.RowIndex + 1, _blatt.CurrentCell.ColumnIndex + 1];
            var text = new TextBox { Multiline = true, Dock = DockStyle.Fill, Text = zelle.Comment?.Text() };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            using (var dialog = new Form { Text = "Kommentar " + zelle.Address, Size = new Size(300, 180), AcceptButton = ok })
            {
                dialog.Controls.Add(text);
                dialog.Controls.Add(ok);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (zelle.Comment == null) zelle.AddComment(text.Text);
                    else zelle.Comment.Text(text.Text);
                }
            }
        }

        /// <summary>Eingaben im Blatt: Zahlen und Daten wie in Excel als solche, sonst Text.</summary>
        private void BlattGeaendert(int zeile, int spalte)
        {
            var text = Convert.ToString(_blatt[spalte, zeile].Value);
            object wert = double.TryParse(text, out var zahl) ? zahl : DateTime.TryParse(text, out var datum) ? datum : (object)text;
            ((Excel.Range)_host.Anwendung.ActiveSheet.Cells[zeile + 1, spalte + 1]).Value = wert;
        }
    }
}
