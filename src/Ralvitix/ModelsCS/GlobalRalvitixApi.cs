/*
 * Objects that the GalviTec API sends and receives. They cover the firm from the login with its
 * ADDISON access, the firm's clients and their fiscal years, statistics counters, and pay types
 * and pay lists. All are plain property bags that Newtonsoft fills from JSON, and none checks its
 * values.
 */
using Ralvitix.ModelsCS.Enumerations;
using System;
using System.Collections.Generic;

namespace Ralvitix.ModelsCS.GlobalRalvitixApi
{
    public class Firmen
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string FirmenNummer { get; set; }
        /// <summary>
        /// Its two strings match the login and password Finanzbuchhaltung needs to open an ADDISON
        /// session.
        /// </summary>
        public StandardProgramm StandardProgramm { get; set; }
    }

    /// <summary>Zugang der Firma zu ihrer Standard-Software (ADDISON aConnect).</summary>
    public class StandardProgramm
    {
        public string StandardSoftwareLogin { get; set; }
        public string StandardSoftwarePasswort { get; set; }
    }

    public class FirmenKundenApiReturn
    {
        public long Id { get; set; }
        public long FirmenId { get; set; }
        /// <summary>
        /// KundenNummer is a string here, while Finanzbuchhaltung takes an int kundenNummer, so a
        /// caller must convert it.
        /// </summary>
        public string KundenNummer { get; set; }
        public string Name { get; set; }
        public string Kurzbezeichnung { get; set; }
    }

    public class FirmenKundenStammdaten
    {
        /// <summary>
        /// The list starts empty, so if the JSON has no such list, readers get no null.
        /// </summary>
        public List<FirmenKundenStammdatenWirtschaftsjahre> FirmenKundenStammdatenWirtschaftsjahre { get; set; } = new();
    }

    public class FirmenKundenStammdatenWirtschaftsjahre
    {
        public DateTime Start { get; set; }
        public DateTime Ende { get; set; }
    }

    public class Zaehler
    {
        public int AnzahlBelege { get; set; }
        public int AnzahlImporte { get; set; }
        public long FirmenId { get; set; }
        public string FirmenKundenName { get; set; }
        public string FirmenKundenNummer { get; set; }
        public string Parser { get; set; }
        public string Quelle { get; set; }
        /// <summary>
        /// Newtonsoft writes enums as numbers by default, so this is sent as 1 for AddisonToKK.
        /// </summary>
        public LizenzServerZaehlThema ZaehlerThemenId { get; set; }
    }

    public class LohnListeApiReturn
    {
        public long Id { get; set; }
        public long FirmenKundenId { get; set; }
        public string Name { get; set; }
        public string Bemerkung { get; set; }
    }

    public class Lohnart
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Beschreibung { get; set; }
        public string Konto { get; set; }
        public LohnartEinheit LohnartEinheit { get; set; }
    }

    public class LohnartEinheit
    {
        public long Id { get; set; }
        public string Bezeichnung { get; set; }
    }

    public class LohnlisteLohnart
    {
        /// <summary>
        /// Links one pay type to one list. FirmenKundenLohnlistenId is also the id in the POST path
        /// of AddLohnartToFirmenKundenListeAsync.
        /// </summary>
        public long FirmenKundenLohnlistenId { get; set; }
        public long LohnartenId { get; set; }
        public int Sortierung { get; set; }
        public int Wert { get; set; }
    }

    public class PersonalApiReturn
    {
        public string Personalnummer { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public DateTime Eintrittsdatum { get; set; }
        /// <summary>
        /// Nullable, unlike Eintrittsdatum, so a null or missing JSON value stays null.
        /// </summary>
        public DateTime? Austrittsdatum { get; set; }
    }
}
