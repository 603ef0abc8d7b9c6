/*
 * Data shapes exchanged with ADDISON: a batch with its booking rows, the answer to an import, and
 * rows of an account sheet and of a trial balance. Newtonsoft fills them from JSON, and none of
 * them checks its values. ImportFibu writes each non-bool property of Buchungssatz as a CSV
 * column. Adding such a property therefore adds a column to every import file.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ralvitix.AddisonToKK.Models.Addison
{
    /// <summary>
    /// ImportFibu exports only AddisonDatensaetze and writes its file into TempPfad. That folder
    /// must exist before the import, or the write throws. ObjektId is the id that GetBuchungsStapel
    /// takes.
    /// </summary>
    public class Buchungsstapel
    {
        public long ObjektId { get; set; }
        public string Name { get; set; }
        public int KundenNummer { get; set; }
        public int AnzahlBuchungen { get; set; }
        public DateTime Erstellungsdatum { get; set; }
        public decimal LetzteKontrollsumme { get; set; }
        public string TempPfad { get; set; }
        public List<Buchungssatz> Buchungsaetze { get; set; } = new();
        public List<Buchungssatz> AddisonDatensaetze { get; set; } = new();
    }

    /// <summary>Eine Buchungszeile: Betrag im Soll von Konto, im Haben von Gegenkonto (negativ umgekehrt).</summary>
    public class Buchungssatz
    {
        public DateTime Datum { get; set; }
        public string Beleg1 { get; set; }
        public string Beleg2 { get; set; }
        public string Buchungstext { get; set; }
        public decimal Betrag { get; set; }
        /// <summary>
        /// Konto and Gegenkonto are strings here, but Konto is an int in KontoBuchung and
        /// SuSaZeile, so matching them needs a conversion.
        /// </summary>
        public string Konto { get; set; }
        public string Gegenkonto { get; set; }
        public string UnterkontoSoll { get; set; }
        public string UnterkontoHaben { get; set; }
        public string Kost1 { get; set; }
        public string Kost2 { get; set; }
        public string GKost1 { get; set; }
        public string GKost2 { get; set; }
        public string Steuerschluessel { get; set; }
        public string Umsatzsteuer { get; set; }
        public string Beleglink { get; set; }
        public string Versenderland { get; set; }
        public string Empfaengerland { get; set; }
        public string UmsatzsteuerId { get; set; }
        /// <summary>
        /// These three flags are bools, so they never reach the import file. IsValidPos decides
        /// whether a row is exported at all.
        /// </summary>
        public bool isAutomatik { get; set; }
        public bool IsEingabe { get; set; }
        public bool IsValidPos { get; set; }
    }

    public class ImportReturn
    {
        /// <summary>
        /// The property is get-only and created with the object, so callers append to it rather
        /// than replace it. ImportFibu adds two summary lines.
        /// </summary>
        public StringBuilder LogMeldungen { get; } = new StringBuilder();
        public List<ImportRueckmeldung> ImportRueckMeldungen { get; set; } = new();
        public int ZaehlerZeilen { get; set; }
        public int ZaehlerBuchungen { get; set; }
    }

    public class ImportRueckmeldung
    {
        public int Zeilennummer { get; set; }
        public string Rueckmeldung { get; set; }
        public string Art { get; set; }
    }

    /// <summary>Eine Buchung aus Sicht eines Kontos (Kontenblatt).</summary>
    public class KontoBuchung
    {
        public int Konto { get; set; }
        public string Kontobezeichnung { get; set; }
        public DateTime Datum { get; set; }
        public string Beleg { get; set; }
        public string Buchungstext { get; set; }
        public string Gegenkonto { get; set; }
        public decimal Soll { get; set; }
        public decimal Haben { get; set; }
    }

    /// <summary>Eine Zeile der Summen- und Saldenliste.</summary>
    public class SuSaZeile
    {
        public int Konto { get; set; }
        public string Bezeichnung { get; set; }
        public decimal Soll { get; set; }
        public decimal Haben { get; set; }
        public decimal Saldo { get; set; }
    }
}
