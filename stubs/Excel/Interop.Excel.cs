// Stand-in für Microsoft Excel (Microsoft.Office.Interop.Excel): Excel kann hier nicht laufen.
// Mappen und Blätter liegen im Speicher, nur die Member, die FenneFen aufruft; Dateien liest und schreibt ClosedXML.
using ClosedXML.Excel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlMousePointer { xlDefault = -4143, xlWait = 2 }

    public class Application
    {
        private object _statusBar = false;
        private XlMousePointer _cursor = XlMousePointer.xlDefault;

        /// <summary>
        /// Excel started through automation has no workbook open. This stub opens one, so
        /// Workbooks.Count starts at 1.
        /// </summary>
        public Application()
        {
            Workbooks = new Workbooks(this);
            Workbooks.Add();
        }

        /// <summary>Zählt jede Änderung, damit das Host-Fenster neu zeichnet.</summary>
        internal int Stand { get; private set; }
        internal void Geaendert() => Stand++;

        public string Name => "Microsoft Excel";
        public Workbooks Workbooks { get; }
        public Workbook ActiveWorkbook { get; internal set; }
        public dynamic ActiveSheet => ActiveWorkbook?.ActiveSheet;
        public dynamic ActiveWindow => ActiveWorkbook?.ActiveSheet.Fenster;
        public XlMousePointer Cursor { get => _cursor; set { _cursor = value; Geaendert(); } }
        public object StatusBar { get => _statusBar; set { _statusBar = value; Geaendert(); } }
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application _app;
        private readonly List<Workbook> _mappen = new List<Workbook>();
        private int _zaehler;

        internal Workbooks(Application app) { _app = app; }

        public int Count => _mappen.Count;

        public Workbook Add()
        {
            var mappe = new Workbook(_app, $"Mappe{++_zaehler}", null);
            mappe.Worksheets.Add("Tabelle1");
            return Aufnehmen(mappe);
        }

        /// <summary>
        /// Only values and comments are read, and formulas come in as their values. Formatting is
        /// lost, and UpdateLinks and ReadOnly are ignored. Excel keeps formatting and opens
        /// read-only when asked.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null)
        {
            var mappe = new Workbook(_app, Path.GetFileName(Filename), Path.GetFullPath(Filename));
            using (var datei = new XLWorkbook(Filename))
            {
                foreach (var quelle in datei.Worksheets)
                {
                    var blatt = mappe.Worksheets.Add(quelle.Name);
                    foreach (var zelle in quelle.CellsUsed(XLCellsUsedOptions.Contents | XLCellsUsedOptions.Comments))
                    {
                        var ziel = blatt.Cells[zelle.Address.RowNumber, zelle.Address.ColumnNumber] as Range;
                        var wert = zelle.Value;
                        ziel.Value = wert.IsBlank ? null : wert.IsNumber ? wert.GetNumber() : wert.IsDateTime ? wert.GetDateTime() : (object)wert.ToString();
                        if (zelle.HasComment)
                        {
                            ziel.AddComment(zelle.GetComment().Text).Author = zelle.GetComment().Author;
                        }
                    }
                }
            }
            return Aufnehmen(mappe);
        }

        internal void Entfernen(Workbook mappe)
        {
            _mappen.Remove(mappe);
            if (_app.ActiveWorkbook == mappe)
            {
                _app.ActiveWorkbook = _mappen.LastOrDefault();
            }
            _app.Geaendert();
        }

        private Workbook Aufnehmen(Workbook mappe)
        {
            _mappen.Add(mappe);
            _app.ActiveWorkbook = mappe;
            _app.Geaendert();
            return mappe;
        }

        public IEnumerator GetEnumerator() => _mappen.ToList().GetEnumerator();
    }

    public class Workbook
    {
        internal Workbook(Application app, string name, string pfad)
        {
            Application = app;
            Name = name;
            FullName = pfad ?? name;
            Worksheets = new Sheets(this);
        }

        public Application Application { get; }
        public string Name { get; }
        public string FullName { get; }
        public Sheets Worksheets { get; }
        public Worksheet ActiveSheet { get; internal set; }

        /// <summary>
        /// Only values and comments are written. Bold, colours and column widths are dropped,
        /// whereas Excel saves them.
        /// </summary>
        public void Save()
        {
            using (var datei = new XLWorkbook())
            {
                foreach (Worksheet blatt in Worksheets)
                {
                    var ziel = datei.Worksheets.Add(blatt.Name);
                    foreach (var eintrag in blatt.Zellen)
                    {
                        var zelle = ziel.Cell(eintrag.Key.Item1, eintrag.Key.Item2);
                        zelle.Value = XLCellValue.FromObject(eintrag.Value.Wert);
                        if (eintrag.Value.Kommentar != null)
                        {
                            zelle.CreateComment().SetAuthor(eintrag.Value.Kommentar.Author).AddText(eintrag.Value.Kommentar.Text());
                        }
                    }
                }
                datei.SaveAs(FullName);
            }
        }

        /// <summary>
        /// Excel asks the user when SaveChanges is omitted and there are changes. This stub closes
        /// without saving unless SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges = null)
        {
            if (SaveChanges is true)
            {
                Save();
            }
            Application.Workbooks.Entfernen(this);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook _mappe;
        private readonly List<Worksheet> _blaetter = new List<Worksheet>();

        internal Sheets(Workbook mappe) { _mappe = mappe; }

        public int Count => _blaetter.Count;
        public object this[object index] => index is string name ? _blaetter.First(b => b.Name == name) : _blaetter[Convert.ToInt32(index) - 1];

        internal Worksheet Add(string name)
        {
            var blatt = new Worksheet(_mappe, name);
            _blaetter.Add(blatt);
            _mappe.ActiveSheet = _mappe.ActiveSheet ?? blatt;
            return blatt;
        }

        public IEnumerator GetEnumerator() => _blaetter.GetEnumerator();
    }

    internal class Zelle
    {
        public object Wert;
        public bool Fett;
        public int? Farbe;
        public Comment Kommentar;
    }

    public class Worksheet
    {
        internal const int MaxZeilen = 1048576, MaxSpalten = 16384;
        internal readonly SortedDictionary<Tuple<int, int>, Zelle> Zellen = new SortedDictionary<Tuple<int, int>, Zelle>();
        internal readonly Dictionary<int, int> Spaltenbreiten = new Dictionary<int, int>();

        internal Worksheet(Workbook mappe, string name)
        {
            Parent = mappe;
            Name = name;
        }

        public Workbook Parent { get; }
        public string Name { get; set; }
        public Window Fenster { get; } = new Window();
        public Range AutoFilterBereich { get; internal set; }
        public Range Cells => new Range(this, 1, 1, MaxZeilen, MaxSpalten, 'z');
        public Range Rows => new Range(this, 1, 1, MaxZeilen, MaxSpalten, 'r');
        public Range Columns => new Range(this, 1, 1, MaxZeilen, MaxSpalten, 'c');
        public RangeAuswahl Range => new RangeAuswahl(this);
        public IEnumerable<Comment> Comments => Zellen.Values.Where(z => z.Kommentar != null).Select(z => z.Kommentar).ToList();

        internal Zelle Holen(int zeile, int spalte, bool anlegen)
        {
            var schluessel = Tuple.Create(zeile, spalte);
            if (!Zellen.TryGetValue(schluessel, out var zelle) && anlegen)
            {
                Zellen[schluessel] = zelle = new Zelle();
            }
            return zelle;
        }

        internal void Geaendert() => Parent.Application.Geaendert();
    }

    /// <summary>Worksheet.Range["A1"] bzw. Range["A1", "E1"].</summary>
    public class RangeAuswahl
    {
        private readonly Worksheet _blatt;
        internal RangeAuswahl(Worksheet blatt) { _blatt = blatt; }

        public Range this[string von, string bis = null]
        {
            get
            {
                var a = Range.Zerlegen(von.Split(':')[0]);
                var b = Range.Zerlegen(bis ?? von.Split(':').Last());
                return new Range(_blatt, a.Item1, a.Item2, b.Item1, b.Item2, 'z');
            }
        }
    }

    public class Range
    {
        private readonly Worksheet _blatt;
        private readonly int _z1, _s1, _z2, _s2;
        private readonly char _art; // 'z' Zellen, 'r' Zeilen, 'c' Spalten

        internal Range(Worksheet blatt, int z1, int s1, int z2, int s2, char art)
        {
            _blatt = blatt;
            _z1 = z1; _s1 = s1; _z2 = z2; _s2 = s2; _art = art;
        }

        internal static Tuple<int, int> Zerlegen(string adresse)
        {
            adresse = adresse.Replace("$", "").ToUpperInvariant();
            int spalte = 0, i = 0;
            for (; i < adresse.Length && char.IsLetter(adresse[i]); i++)
            {
                spalte = spalte * 26 + adresse[i] - 'A' + 1;
            }
            int zeile = i < adresse.Length ? int.Parse(adresse.Substring(i)) : 0;
            return Tuple.Create(zeile == 0 ? (spalte == 0 ? 1 : Worksheet.MaxZeilen) : zeile, spalte == 0 ? Worksheet.MaxSpalten : spalte);
        }

        internal static string Spaltenname(int spalte) => spalte <= 0 ? "" : Spaltenname((spalte - 1) / 26) + (char)('A' + (spalte - 1) % 26);

        public int Row => _z1;
        public Worksheet Worksheet => _blatt;
        public Range Cells => new Range(_blatt, _z1, _s1, _z2, _s2, 'z');
        /// <summary>
        /// Excel gives $1:$1 or $A:$A for whole rows or columns. This stub gives cell addresses
        /// such as $A$1:$XFD$1.
        /// </summary>
        public string Address => $"${Spaltenname(_s1)}${_z1}" + (_z1 == _z2 && _s1 == _s2 ? "" : $":${Spaltenname(_s2)}${_z2}");

        /// <summary>Rows[n], Columns[n] bzw. Columns["A:E"], Cells[n] (zeilenweise gezählt).</summary>
        public object this[object index]
        {
            get
            {
                if (index is string spalten)
                {
                    var teile = spalten.Split(':');
                    return new Range(_blatt, 1, Zerlegen(teile[0]).Item2, Worksheet.MaxZeilen, Zerlegen(teile.Last()).Item2, 'c');
                }
                int n = Convert.ToInt32(index) - 1;
                if (_art == 'r') return new Range(_blatt, _z1 + n, _s1, _z1 + n, _s2, 'z');
                if (_art == 'c') return new Range(_blatt, _z1, _s1 + n, _z2, _s1 + n, 'z');
                int breite = _s2 - _s1 + 1;
                return this[n / breite + 1, n % breite + 1];
            }
            set { ((Range)this[index]).Value = value; }
        }

        public object this[object zeile, object spalte]
        {
            get
            {
                int z = _z1 + Convert.ToInt32(zeile) - 1, s = _s1 + Convert.ToInt32(spalte) - 1;
                return new Range(_blatt, z, s, z, s, 'z');
            }
            set { ((Range)this[zeile, spalte]).Value = value; }
        }

        private void FuerAlle(Action<Zelle> aktion)
        {
            for (int z = _z1; z <= _z2; z++)
                for (int s = _s1; s <= _s2; s++)
                    aktion(_blatt.Holen(z, s, true));
            _blatt.Geaendert();
        }

        /// <summary>
        /// For a range of several cells, Excel returns a two-dimensional array and spreads an
        /// assigned array over the cells. This stub returns only the top-left value and stores one
        /// value in every cell.
        /// </summary>
        public object Value
        {
            get => _blatt.Holen(_z1, _s1, false)?.Wert;
            set => FuerAlle(z => z.Wert = value is string text && text.Length == 0 ? null : value);
        }

        public object value { get => Value; set => Value = value; }
        public Font Font => new Font(this);
        public Interior Interior => new Interior(this);
        public Comment Comment => _blatt.Holen(_z1, _s1, false)?.Kommentar;

        internal bool Fett { get => _blatt.Holen(_z1, _s1, false)?.Fett ?? false; set => FuerAlle(z => z.Fett = value); }
        internal int? Farbe { get => _blatt.Holen(_z1, _s1, false)?.Farbe; set => FuerAlle(z => z.Farbe = value); }

        /// <summary>
        /// Excel fails when the cell already has a comment, but this stub replaces it.
        /// </summary>
        public Comment AddComment(object Text = null)
        {
            var zelle = _blatt.Holen(_z1, _s1, true);
            zelle.Kommentar = new Comment(new Range(_blatt, _z1, _s1, _z1, _s1, 'z'), Convert.ToString(Text));
            _blatt.Geaendert();
            return zelle.Kommentar;
        }

        public object Clear()
        {
            foreach (var schluessel in _blatt.Zellen.Keys.Where(k => k.Item1 >= _z1 && k.Item1 <= _z2 && k.Item2 >= _s1 && k.Item2 <= _s2).ToList())
            {
                _blatt.Zellen.Remove(schluessel);
            }
            _blatt.AutoFilterBereich = null;
            _blatt.Geaendert();
            return true;
        }

        public object AutoFilter()
        {
            _blatt.AutoFilterBereich = this;
            _blatt.Geaendert();
            return true;
        }

        /// <summary>
        /// Excel fits row heights for Rows and rejects AutoFit on ranges that are not whole rows or
        /// columns. This stub fits column widths for any range, using the character count plus 2.
        /// </summary>
        public object AutoFit()
        {
            foreach (var gruppe in _blatt.Zellen.Where(x => x.Key.Item2 >= _s1 && x.Key.Item2 <= _s2).GroupBy(x => x.Key.Item2))
            {
                _blatt.Spaltenbreiten[gruppe.Key] = gruppe.Max(x => Convert.ToString(x.Value.Wert)?.Length ?? 0) + 2;
            }
            _blatt.Geaendert();
            return true;
        }
    }

    public class Font
    {
        private readonly Range _bereich;
        internal Font(Range bereich) { _bereich = bereich; }
        public object Bold { get => _bereich.Fett; set => _bereich.Fett = Convert.ToBoolean(value); }
    }

    public class Interior
    {
        private readonly Range _bereich;
        internal Interior(Range bereich) { _bereich = bereich; }
        public object Color { get => _bereich.Farbe; set => _bereich.Farbe = Convert.ToInt32(value); }
    }

    public class Comment
    {
        private string _text;

        internal Comment(Range zelle, string text)
        {
            Parent = zelle;
            _text = text;
            Author = Environment.UserName;
        }

        public Range Parent { get; }
        public string Author { get; set; }

        public string Text(object Text = null)
        {
            if (Text != null)
            {
                _text = Convert.ToString(Text);
                Parent.Worksheet.Geaendert();
            }
            return _text;
        }
    }

    public class Window
    {
        public int SplitColumn { get; set; }
        public int SplitRow { get; set; }
        public bool FreezePanes { get; set; }
    }
}
