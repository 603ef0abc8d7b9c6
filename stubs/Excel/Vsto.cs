// Stand-in für die VSTO-Laufzeit (Microsoft.Office.Core, Microsoft.Office.Tools, .Tools.Excel, .Tools.Ribbon):
// sie kann hier nicht laufen. Nur die Member, die FenneFen aufruft; das Host-Fenster (Host.cs) zeigt und bedient sie.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular, RibbonControlSizeLarge }
    public enum MsoCTPDockPosition { msoCTPDockPositionLeft, msoCTPDockPositionTop, msoCTPDockPositionRight, msoCTPDockPositionBottom, msoCTPDockPositionFloating }
    public enum MsoCTPDockPositionRestrict { msoCTPDockPositionRestrictNone, msoCTPDockPositionRestrictNoChange, msoCTPDockPositionRestrictNoHorizontal, msoCTPDockPositionRestrictNoVertical }
}

namespace Microsoft.Office.Tools
{
    /// <summary>Wie in Excel: ein entsorgter Bereich (z. B. mit seinem Fenster geschlossen) wirft bei jedem Zugriff.</summary>
    public class CustomTaskPane : IDisposable
    {
        private readonly string _title;
        private bool _visible;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            _title = title;
        }

        internal bool Entsorgt { get; private set; }
        public UserControl Control { get; }
        public string Title => Entsorgt ? throw new ObjectDisposedException(nameof(CustomTaskPane)) : _title;
        /// <summary>
        /// This stub throws only when Visible is read after Dispose and still stores a value that
        /// is set. VSTO throws ObjectDisposedException on any access to a disposed pane.
        /// </summary>
        public bool Visible { get => Entsorgt ? throw new ObjectDisposedException(nameof(CustomTaskPane)) : _visible; set => _visible = value; }
        public void Dispose() => Entsorgt = true;
        public int Width { get; set; } = 300;
        public int Height { get; set; } = 200;
        public Core.MsoCTPDockPosition DockPosition { get; set; } = Core.MsoCTPDockPosition.msoCTPDockPositionRight;
        public Core.MsoCTPDockPositionRestrict DockPositionRestrict { get; set; }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> _panes = new List<CustomTaskPane>();

        public CustomTaskPane this[int index] => _panes[index];

        /// <summary>
        /// The window argument is ignored here, while VSTO ties the pane to that document window.
        /// </summary>
        public CustomTaskPane Add(UserControl control, string title, object window = null)
        {
            var pane = new CustomTaskPane(control, title);
            _panes.Add(pane);
            return pane;
        }

        public bool Remove(CustomTaskPane pane)
        {
            pane.Visible = false;
            return _panes.Remove(pane);
        }

        public IEnumerator<CustomTaskPane> GetEnumerator() => _panes.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Basis des Add-ins; das Host-Fenster ruft Initialize, Startup und die Ribbon-Erzeugung so auf wie Excel.</summary>
    public abstract class AddInBase
    {
        private readonly Excel.ApplicationFactory _factory;

        protected AddInBase(Excel.ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            _factory = factory;
        }

        public event EventHandler Startup;

        protected internal virtual void Initialize() { }
        protected internal virtual IRibbonExtension[] CreateRibbonObjects() => new IRibbonExtension[0];
        /// <summary>
        /// Type and cookie are ignored, so this always returns the factory's single Application.
        /// VSTO looks the host item up by them.
        /// </summary>
        protected T GetHostItem<T>(Type type, string cookie) => (T)(object)_factory.Anwendung;

        internal void Starten() => Startup?.Invoke(this, EventArgs.Empty);
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory
    {
        private readonly RibbonFactory _ribbonFactory = new RibbonFactory();
        internal Interop.Excel.Application Anwendung { get; } = new Interop.Excel.Application();
        internal CustomTaskPaneCollection Aufgabenbereiche { get; } = new CustomTaskPaneCollection();

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection() => Aufgabenbereiche;

        public RibbonFactory GetRibbonFactory() => _ribbonFactory;
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs { }

    public class RibbonUIEventArgs : EventArgs { }

    public interface IRibbonExtension { }

    public class RibbonComponent : Component
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Parent is never set in this stub and stays null. In VSTO it gives the containing ribbon
        /// component.
        /// </summary>
        public object Parent { get; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout = true) { }
        public void PerformLayout() { }
    }

    public class RibbonControl : RibbonComponent
    {
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public System.Drawing.Image Image { get; set; }
        public bool ShowImage { get; set; }
        public bool ShowLabel { get; set; } = true;
        public string SuperTip { get; set; }
        public string ScreenTip { get; set; }
        public string Description { get; set; }
        public string SizeString { get; set; }
        public Core.RibbonControlSize ControlSize { get; set; }
    }

    public class RibbonTab : RibbonControl
    {
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonSeparator : RibbonControl { }
    public class RibbonLabel : RibbonControl { }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        /// <summary>Ein Klick der Anwenderin, wie ihn Excel weitergibt.</summary>
        public void Klicken() => Click?.Invoke(this, new RibbonControlEventArgs());
    }

    public class RibbonCheckBox : RibbonControl
    {
        public bool Checked { get; set; }
        public event RibbonControlEventHandler Click;

        public void Klicken()
        {
            Checked = !Checked;
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonEditBox : RibbonControl
    {
        public string Text { get; set; }
        public event RibbonControlEventHandler TextChanged;

        public void Eingeben(string text)
        {
            Text = text;
            TextChanged?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonDropDownItem : RibbonComponent
    {
        public string Label { get; set; }
    }

    public class RibbonDropDown : RibbonControl
    {
        private int _index = -1;

        public RibbonDropDown()
        {
            Items.CollectionChanged += (o, e) => { if (Items.Count == 0) _index = -1; };
        }

        public ObservableCollection<RibbonDropDownItem> Items { get; } = new ObservableCollection<RibbonDropDownItem>();
        public int SelectedItemIndex { get => Items.Count == 0 ? -1 : Math.Max(0, Math.Min(_index, Items.Count - 1)); set => _index = value; }
        public RibbonDropDownItem SelectedItem { get => SelectedItemIndex < 0 ? null : Items[SelectedItemIndex]; set => _index = Items.IndexOf(value); }
        public event RibbonControlEventHandler SelectionChanged;

        public void Waehlen(int index)
        {
            _index = index;
            SelectionChanged?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonBase : RibbonComponent, IRibbonExtension
    {
        public RibbonBase(RibbonFactory factory) { Factory = factory; }

        public RibbonFactory Factory { get; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public string RibbonType { get; set; }
        public event RibbonUIEventHandler Load;

        internal void Laden() => Load?.Invoke(this, new RibbonUIEventArgs());
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() => new RibbonTab();
        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();
        public RibbonButton CreateRibbonButton() => new RibbonButton();
        public RibbonSeparator CreateRibbonSeparator() => new RibbonSeparator();
        public RibbonLabel CreateRibbonLabel() => new RibbonLabel();
        public RibbonDropDown CreateRibbonDropDown() => new RibbonDropDown();
        public RibbonDropDownItem CreateRibbonDropDownItem() => new RibbonDropDownItem();
        public RibbonEditBox CreateRibbonEditBox() => new RibbonEditBox();
        public RibbonCheckBox CreateRibbonCheckBox() => new RibbonCheckBox();
    }
}
