using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace FenneFen.Properties
{
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance for thread-safe access to the settings.
        /// </summary>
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

        /// <summary>Liegt nur verschlüsselt in den Einstellungen (Datenschutz-API, an den Windows-Benutzer gebunden).</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Passwort
        {
            get
            {
                try
                {
                    // Reverses the setter: Base64, then Unprotect for the current Windows user,
                    // then UTF-8.
                    return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String((string)this[nameof(Passwort)]), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception)
                {
                    // leer oder nicht zu entschlüsseln (anderer Benutzer, alte Ablage im Klartext): kein gespeichertes Passwort
                    return string.Empty;
                }
            }
            // Stored as Base64 of the protected bytes, readable only under the same Windows user.
            // A null value throws in GetBytes.
            set => this[nameof(Passwort)] = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
        }
    }
}
