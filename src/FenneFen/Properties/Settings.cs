using System.Configuration;

namespace FenneFen.Properties
{
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SuSaImBrowser
        {
            get => (bool)this[nameof(SuSaImBrowser)];
            set => this[nameof(SuSaImBrowser)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultImporteKonten
        {
            get => (string)this[nameof(DefaultImporteKonten)];
            set => this[nameof(DefaultImporteKonten)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Benutzer
        {
            get => (string)this[nameof(Benutzer)];
            set => this[nameof(Benutzer)] = value;
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Passwort
        {
            get => (string)this[nameof(Passwort)];
            set => this[nameof(Passwort)] = value;
        }
    }
}
