/*
 * Builds a fresh setting for each test. It starts a local server on port 5080 from daten.json,
 * deletes stored SuSa results, resets the settings and optionally stores a sign-in, then loads the
 * add-in into a host window and pumps messages. Static helpers find controls by name, type into
 * required-field boxes, raise clicks through protected handlers, and queue answers to modal
 * dialogs on timers that Dispose stops. Tests run one at a time because the settings, the port and
 * the timer list are shared.
 */
using ExcelStandIn;
using FenneFen.Properties;
using FenneFen.StandInServer;
using Microsoft.Office.Tools.Ribbon;
using Ralvitix.FormControlsCS.Ralvitix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenneFen.Tests
{
    /// <summary>Stand-in-Server mit frischen Daten und das Add-in im Host-Fenster, geladen wie vom Programm.</summary>
    public sealed class Umgebung : IDisposable
    {
        private static readonly string Ordner = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Static, so answers queued before a constructor still apply to the next setting and
        /// Dispose can stop any that never fired.
        /// </summary>
        private static readonly List<Timer> Offen = new List<Timer>();

        public Umgebung(bool gespeicherteAnmeldung = true, string passwort = "geheim")
        {
            Server = new Server(Path.Combine(Ordner, "daten.json"), 5080);
            Server.Starten();
            var susaAblage = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FenneFen", "SuSa");
            // Removes results of earlier tests so their notes are not carried over.
            if (Directory.Exists(susaAblage)) Directory.Delete(susaAblage, true);
            // Mono lädt gespeicherte Werte erst beim ersten Lesen; ein Reset davor bliebe wirkungslos
            _ = Settings.Default.Benutzer;
            Settings.Default.Reset();
            // Without a saved sign-in, loading the add-in opens the login dialog instead.
            if (gespeicherteAnmeldung)
            {
                Settings.Default.Benutzer = "demo";
                Settings.Default.Passwort = passwort;
                Settings.Default.SuSaImBrowser = false;
                Settings.Default.Save();
            }
            Host = Host.Laden(Path.Combine(Ordner, "FenneFen.dll"));
            Fenster = new HostFenster(Host);
            Fenster.Show();
            Ribbon = (RibbonGalviTec)Host.Ribbons.Single();
            // Lets the add-in's startup work run before the constructor returns.
            Pumpen();
        }

        public Server Server { get; }
        public Host Host { get; }
        public HostFenster Fenster { get; }
        public RibbonGalviTec Ribbon { get; }
        public dynamic Blatt => Host.Anwendung.ActiveSheet;
        public string Status => Host.Anwendung.StatusBar as string;

        public void Pumpen()
        {
            // Each round calls Abgleichen on the window and then processes pending messages; five
            // rounds also let messages queued by earlier handlers run.
            for (int i = 0; i < 5; i++)
            {
                Fenster.Abgleichen();
                Application.DoEvents();
            }
        }

        /// <summary>Ein Steuerelement des Ribbons nach Name, wie es der Host zeigt.</summary>
        public T Element<T>(string name) where T : RibbonControl =>
            Ribbon.Tabs.Cast<RibbonControl>().Concat(Ribbon.Tabs.SelectMany(t => t.Groups)).Concat(Ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items))
                .OfType<T>().Single(c => c.Name == name);

        /// <summary>Der sichtbare Aufgabenbereich, dessen Titel so beginnt.</summary>
        public UserControl Bereich(string titel)
        {
            // Pumping first lets a pane opened by the last click become visible; Single fails if
            // no visible pane or more than one matches.
            Pumpen();
            return Host.Aufgabenbereiche.Single(p => p.Visible && p.Title.StartsWith(titel)).Control;
        }

        public void MandantWaehlen(int index = 1, int wirtschaftsjahr = 1)
        {
            Ribbon.btnSelectKunde.Klicken();
            Finde<ComboBox>(Bereich("Mandant"), "cmbMandanten").SelectedIndex = index;
            Pumpen();
            // A value of 0 or less leaves the fiscal-year box unchanged.
            if (wirtschaftsjahr > 0)
            {
                Ribbon.cmbWirtschaftsjahr.Waehlen(wirtschaftsjahr);
            }
        }

        /// <summary>
        /// Searches all nested controls; Single throws when the name is missing or appears more
        /// than once.
        /// </summary>
        public static T Finde<T>(Control wurzel, string name) where T : Control => (T)wurzel.Controls.Find(name, true).Single();

        public static void Eingeben(Control wurzel, string name, string text) => Finde<TextboxMitPflichtStern>(wurzel, name).SetText(text);

        /// <summary>Beantwortet den nächsten modalen Dialog mit diesem Titel, sobald er offen ist (MessageBox, ShowDialog).</summary>
        public static void Beantworte(string titel, Action<Form> antwort, bool meldung = false)
        {
            // The timer fires from the message loop, which keeps running while a modal dialog is
            // shown, so it can poll every 50 ms and answer while the test code is blocked.
            var takt = new Timer { Interval = 50 };
            takt.Tick += (o, e) =>
            {
                // Message boxes are told apart from other dialogs with the same title by their
                // form class name, so meldung picks one or the other.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == titel && f.Visible && (f.GetType().Name == "MessageBoxForm") == meldung);
                if (form != null)
                {
                    // Stopping before the answer runs means each queued answer handles only one
                    // form.
                    takt.Stop();
                    antwort(form);
                }
            };
            Offen.Add(takt);
            takt.Start();
        }

        /// <summary>Schließt die nächste MessageBox mit diesem Titel und gibt ihren Text über gelesen zurück.</summary>
        public static void Bestaetige(string titel, Action<string> gelesen = null) => Beantworte(titel, form =>
        {
            // The text comes from a private field of the message box form; if that field is
            // missing, null is passed on.
            gelesen?.Invoke((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form));
            form.DialogResult = DialogResult.OK;
        }, meldung: true);

        /// <summary>
        /// OnClick is protected, so reflection calls it to raise Click on controls that have no
        /// PerformClick.
        /// </summary>
        public static void Klicken(Control knopf) => knopf.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(knopf, new object[] { EventArgs.Empty });

        public void Dispose()
        {
            // Unfired answers are stopped so they cannot act on dialogs of the next test.
            Offen.ForEach(t => t.Stop());
            Offen.Clear();
            Fenster.Dispose();
            Server.Stoppen();
        }
    }
}
