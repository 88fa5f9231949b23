using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// Zentrale Tabelle für Adressen aller Art (Mandant, Händler, Kunde, ...)
    /// </summary>
    public class PARTICIPANT : DataModelBase
    {
        /// <summary>
        /// PK in Participant
        /// </summary>
        public Guid P_PK
        {
            // This is the primary key, and it is not nullable. A new record reads Guid.Empty here
            // until a value is assigned.
            get { return GetPropertyValue<Guid>("P_PK"); }
            set { SetPropertyValue(value, "P_PK"); }
        }

        /// <summary>
        /// Kontakt zu einem anderen Partner
        /// </summary>
        public Guid? P_Participant_REF
        {
            // This is a nullable self-reference to another partner's P_PK. Null means the partner
            // is standalone.
            get { return GetPropertyValue<Guid?>("P_Participant_REF"); }
            set { SetPropertyValue(value, "P_Participant_REF"); }
        }

        /// <summary>
        /// Eindeutiger Code für diesen Partner
        /// <br />PkgSales: bPreisnummer aus Vorgang wird hier eingetragen
        /// </summary>
        public string P_Key
        {
            get { return GetPropertyValue<string>("P_Key"); }
            set { SetPropertyValue(value, "P_Key"); }
        }

        /// <summary>
        /// Partnerart (Person, Unternehmen, ...)
        /// </summary>
        public string P_Type
        {
            get { return GetPropertyValue<string>("P_Type"); }
            set { SetPropertyValue(value, "P_Type"); }
        }

        /// <summary>
        /// Anredeart (Herr, Frau, Hd.v., zu Handen)
        /// </summary>
        public string P_AddressType
        {
            get { return GetPropertyValue<string>("P_AddressType"); }
            set { SetPropertyValue(value, "P_AddressType"); }
        }

        /// <summary>
        /// Verbindliche Kommunikationssprache mit diesem Partner
        /// </summary>
        public string P_Language
        {
            get { return GetPropertyValue<string>("P_Language"); }
            set { SetPropertyValue(value, "P_Language"); }
        }

        /// <summary>
        /// Formatierungsregel für die Anzeige
        /// </summary>
        public string P_Display
        {
            get { return GetPropertyValue<string>("P_Display"); }
            set { SetPropertyValue(value, "P_Display"); }
        }

        /// <summary>
        /// Dr. / Prof.
        /// </summary>
        public string P_Title
        {
            get { return GetPropertyValue<string>("P_Title"); }
            set { SetPropertyValue(value, "P_Title"); }
        }

        /// <summary>
        /// Hauptname
        /// </summary>
        public string P_Name1
        {
            get { return GetPropertyValue<string>("P_Name1"); }
            set { SetPropertyValue(value, "P_Name1"); }
        }

        /// <summary>
        /// Vorname u.ä.
        /// </summary>
        public string P_Name2
        {
            get { return GetPropertyValue<string>("P_Name2"); }
            set { SetPropertyValue(value, "P_Name2"); }
        }

        /// <summary>
        /// 3.Namensteil
        /// </summary>
        public string P_Name3
        {
            get { return GetPropertyValue<string>("P_Name3"); }
            set { SetPropertyValue(value, "P_Name3"); }
        }

        /// <summary>
        /// 4.Namensteil
        /// </summary>
        public string P_Name4
        {
            get { return GetPropertyValue<string>("P_Name4"); }
            set { SetPropertyValue(value, "P_Name4"); }
        }

        /// <summary>
        /// Strassenadresse
        /// </summary>
        public string P_Address1
        {
            get { return GetPropertyValue<string>("P_Address1"); }
            set { SetPropertyValue(value, "P_Address1"); }
        }

        /// <summary>
        /// Strassenadresse
        /// </summary>
        public string P_Address2
        {
            get { return GetPropertyValue<string>("P_Address2"); }
            set { SetPropertyValue(value, "P_Address2"); }
        }

        /// <summary>
        /// Strassenadresse
        /// </summary>
        public string P_Address3
        {
            get { return GetPropertyValue<string>("P_Address3"); }
            set { SetPropertyValue(value, "P_Address3"); }
        }

        /// <summary>
        /// Strassenadresse
        /// </summary>
        public string P_Address4
        {
            get { return GetPropertyValue<string>("P_Address4"); }
            set { SetPropertyValue(value, "P_Address4"); }
        }

        /// <summary>
        /// Postfachnummer
        /// </summary>
        public string P_POBox
        {
            get { return GetPropertyValue<string>("P_POBox"); }
            set { SetPropertyValue(value, "P_POBox"); }
        }

        /// <summary>
        /// PLZ
        /// </summary>
        public string P_ZipCode
        {
            get { return GetPropertyValue<string>("P_ZipCode"); }
            set { SetPropertyValue(value, "P_ZipCode"); }
        }

        /// <summary>
        /// Ort
        /// </summary>
        public string P_City
        {
            get { return GetPropertyValue<string>("P_City"); }
            set { SetPropertyValue(value, "P_City"); }
        }

        /// <summary>
        /// Länderkürzel
        /// </summary>
        public string P_Country
        {
            get { return GetPropertyValue<string>("P_Country"); }
            set { SetPropertyValue(value, "P_Country"); }
        }

        /// <summary>
        /// Versandarten (Post, Fax, Mail, FTP, ...)
        /// </summary>
        public int? P_MailMask
        {
            // This is a nullable int that holds several dispatch types at once, as its name says.
            // Combine values bitwise, and treat null as different from 0, which selects none.
            get { return GetPropertyValue<int?>("P_MailMask"); }
            set { SetPropertyValue(value, "P_MailMask"); }
        }

        /// <summary>
        /// Adressnummer für zum Export in andere Systeme
        /// </summary>
        public string P_AddressNo
        {
            get { return GetPropertyValue<string>("P_AddressNo"); }
            set { SetPropertyValue(value, "P_AddressNo"); }
        }

        /// <summary>
        /// Anredetext
        /// </summary>
        public string P_Salutation
        {
            get { return GetPropertyValue<string>("P_Salutation"); }
            set { SetPropertyValue(value, "P_Salutation"); }
        }

        /// <summary>
        /// Code des Partners, der zuerst angesprochen wird bei Anrufen
        /// </summary>
        public string P_Reference
        {
            get { return GetPropertyValue<string>("P_Reference"); }
            set { SetPropertyValue(value, "P_Reference"); }
        }

        /// <summary>
        /// Code des Partners, der zuerst angesprochen wird bei Anrufen
        /// </summary>
        public string P_Responsible
        {
            // This duplicates the description of P_Reference, but it is a separate stored field.
            // Changing one never updates the other.
            get { return GetPropertyValue<string>("P_Responsible"); }
            set { SetPropertyValue(value, "P_Responsible"); }
        }

        /// <summary>
        /// Partner-Index, der zuerst angesprochen wird bei Anrufen
        /// </summary>
        public Guid? P_Responsible1_REF
        {
            // Together with P_Responsible2_REF, this orders the contacts to try. Either may be
            // null on its own, so do not assume the second is set only when the first is.
            get { return GetPropertyValue<Guid?>("P_Responsible1_REF"); }
            set { SetPropertyValue(value, "P_Responsible1_REF"); }
        }

        /// <summary>
        /// Partner-Index, der an zweiter Stelle angesprochen wird bei Anrufen
        /// </summary>
        public Guid? P_Responsible2_REF
        {
            get { return GetPropertyValue<Guid?>("P_Responsible2_REF"); }
            set { SetPropertyValue(value, "P_Responsible2_REF"); }
        }

        /// <summary>
        /// Notiz (sichtbar)
        /// </summary>
        public string P_MemoExt
        {
            get { return GetPropertyValue<string>("P_MemoExt"); }
            set { SetPropertyValue(value, "P_MemoExt"); }
        }

        /// <summary>
        /// Notiz (Innendienst-Hinweis)
        /// </summary>
        public string P_MemoInt
        {
            get { return GetPropertyValue<string>("P_MemoInt"); }
            set { SetPropertyValue(value, "P_MemoInt"); }
        }

        /// <summary>
        /// Name der Logokartei
        /// </summary>
        public string P_LogoFile
        {
            get { return GetPropertyValue<string>("P_LogoFile"); }
            set { SetPropertyValue(value, "P_LogoFile"); }
        }

        /// <summary>
        /// Logo für den Partner
        /// </summary>
        public byte[] P_LogoImage
        {
            // This holds the raw image bytes. Null means no logo is stored, and it does not fall
            // back to P_LogoFile.
            get { return GetPropertyValue<byte[]>("P_LogoImage"); }
            set { SetPropertyValue(value, "P_LogoImage"); }
        }

        /// <summary>
        /// Briefkopf und Zusatzinformationen
        /// </summary>
        public string P_HeaderText
        {
            get { return GetPropertyValue<string>("P_HeaderText"); }
            set { SetPropertyValue(value, "P_HeaderText"); }
        }

        /// <summary>
        /// Fusszeile
        /// </summary>
        public string P_FooterText
        {
            get { return GetPropertyValue<string>("P_FooterText"); }
            set { SetPropertyValue(value, "P_FooterText"); }
        }

        /// <summary>
        /// This has no description. It is stored as free text alongside the header and footer
        /// texts.
        /// </summary>
        public string P_PromoText
        {
            get { return GetPropertyValue<string>("P_PromoText"); }
            set { SetPropertyValue(value, "P_PromoText"); }
        }

        /// <summary>
        /// Bezeichnung für den Geschäftsbrief
        /// </summary>
        public string P_LetterTitle
        {
            get { return GetPropertyValue<string>("P_LetterTitle"); }
            set { SetPropertyValue(value, "P_LetterTitle"); }
        }

        /// <summary>
        /// Allg. Rabatt für Artikel (ansonsten Preis-Liste)
        /// </summary>
        public decimal? P_Discount
        {
            // Null means no general discount applies, so the price list is used. A value of 0 is
            // an explicit zero discount.
            get { return GetPropertyValue<decimal?>("P_Discount"); }
            set { SetPropertyValue(value, "P_Discount"); }
        }

        /// <summary>
        /// Bestellnummer erforderlich für diesen Partner ?
        /// </summary>
        public bool? P_OrderRequired
        {
            get { return GetPropertyValue<bool?>("P_OrderRequired"); }
            set { SetPropertyValue(value, "P_OrderRequired"); }
        }

        /// <summary>
        /// Teillieferungen möglich/gewünscht ?
        /// </summary>
        public bool? P_PartialInvoice
        {
            get { return GetPropertyValue<bool?>("P_PartialInvoice"); }
            set { SetPropertyValue(value, "P_PartialInvoice"); }
        }

        /// <summary>
        /// Ist "Vorauszahlung" erforderlich ?
        /// </summary>
        public bool? P_Prepayment
        {
            get { return GetPropertyValue<bool?>("P_Prepayment"); }
            set { SetPropertyValue(value, "P_Prepayment"); }
        }

        /// <summary>
        /// Gibt die Einstufung des Kunden in Etappe in Abhängigkeit vom Umsatz
        /// </summary>
        public int? P_CustomerLevel
        {
            get { return GetPropertyValue<int?>("P_CustomerLevel"); }
            set { SetPropertyValue(value, "P_CustomerLevel"); }
        }

        /// <summary>
        /// FK zu Standard-Zahlungsbedingung (ShelfData)
        /// </summary>
        public Guid? P_TermsOfPayment_REF
        {
            // A null value means no standard payment term is assigned.
            get { return GetPropertyValue<Guid?>("P_TermsOfPayment_REF"); }
            set { SetPropertyValue(value, "P_TermsOfPayment_REF"); }
        }

        /// <summary>
        /// Secondary foreign key REF to the contact function entry (ShelfData)
        /// </summary>
        public int? P_FunctionMask
        {
            // This is stored as an int, not a Guid, even though the description calls it a
            // reference. It cannot be joined against Guid keys such as P_TermsOfPayment_REF.
            get { return GetPropertyValue<int?>("P_FunctionMask"); }
            set { SetPropertyValue(value, "P_FunctionMask"); }
        }

        /// <summary>
        /// Geschütze Zeile/Partner ?
        /// </summary>
        public bool? P_Secured
        {
            get { return GetPropertyValue<bool?>("P_Secured"); }
            set { SetPropertyValue(value, "P_Secured"); }
        }

        /// <summary>
        /// Ist der Partner ein Kunde ?
        /// </summary>
        public bool? P_IsClient
        {
            // The role flags below are independent nullable bools. A partner may hold several
            // roles at once, and null is different from false.
            get { return GetPropertyValue<bool?>("P_IsClient"); }
            set { SetPropertyValue(value, "P_IsClient"); }
        }

        /// <summary>
        /// Ist der Partner ein Lieferant/Auftragnehmer ?
        /// </summary>
        public bool? P_IsContractor
        {
            get { return GetPropertyValue<bool?>("P_IsContractor"); }
            set { SetPropertyValue(value, "P_IsContractor"); }
        }

        /// <summary>
        /// Ist der Partner ein Central Dispatcher ?
        /// </summary>
        public bool? P_IsManager
        {
            get { return GetPropertyValue<bool?>("P_IsManager"); }
            set { SetPropertyValue(value, "P_IsManager"); }
        }

        /// <summary>
        /// Ist der Partner ein Mandator ?
        /// </summary>
        public bool? P_IsMandator
        {
            get { return GetPropertyValue<bool?>("P_IsMandator"); }
            set { SetPropertyValue(value, "P_IsMandator"); }
        }

        /// <summary>
        /// Ist dies der Datensatz des Mandanten ?
        /// </summary>
        public bool? P_IsDefault
        {
            // More than one row could carry true here, because nothing in this class enforces a
            // single default. Code that picks the client record must decide how to handle several
            // matches.
            get { return GetPropertyValue<bool?>("P_IsDefault"); }
            set { SetPropertyValue(value, "P_IsDefault"); }
        }

        /// <summary>
        /// Geschäftliche Telefonnummer
        /// <br />Ab 07.09.2016 normalisiert
        /// </summary>
        public string P_Phone
        {
            get { return GetPropertyValue<string>("P_Phone"); }
            set { SetPropertyValue(value, "P_Phone"); }
        }

        /// <summary>
        /// Geschäftliche Faxnummer
        /// <br />Ab 07.09.2016 normalisiert
        /// </summary>
        public string P_Fax
        {
            get { return GetPropertyValue<string>("P_Fax"); }
            set { SetPropertyValue(value, "P_Fax"); }
        }

        /// <summary>
        /// private Telefonnummer
        /// <br />Ab 07.09.2016 normalisiert
        /// </summary>
        public string P_Mobile
        {
            get { return GetPropertyValue<string>("P_Mobile"); }
            set { SetPropertyValue(value, "P_Mobile"); }
        }

        /// <summary>
        /// e-Mail-Adresse
        /// </summary>
        public string P_Email
        {
            get { return GetPropertyValue<string>("P_Email"); }
            set { SetPropertyValue(value, "P_Email"); }
        }

        /// <summary>
        /// Web-Adresse
        /// </summary>
        public string P_WebLink
        {
            get { return GetPropertyValue<string>("P_WebLink"); }
            set { SetPropertyValue(value, "P_WebLink"); }
        }

        /// <summary>
        /// Gruppen-Index
        /// </summary>
        public Guid? P_UserGroup
        {
            // This is a nullable Guid group index. Null means the partner belongs to no group.
            get { return GetPropertyValue<Guid?>("P_UserGroup"); }
            set { SetPropertyValue(value, "P_UserGroup"); }
        }

        /// <summary>
        /// Name des ValvaRia-Benutzers
        /// </summary>
        public string P_UserName
        {
            get { return GetPropertyValue<string>("P_UserName"); }
            set { SetPropertyValue(value, "P_UserName"); }
        }

        /// <summary>
        /// Kennwort (verschl. mit simplem XOR)
        /// </summary>
        public string P_Password
        {
            // The value is stored and returned exactly as passed to the base model. This class
            // does no encoding.
            get { return GetPropertyValue<string>("P_Password"); }
            set { SetPropertyValue(value, "P_Password"); }
        }

        /// <summary>
        /// LanID des Benutzers
        /// </summary>
        public string P_LanID
        {
            get { return GetPropertyValue<string>("P_LanID"); }
            set { SetPropertyValue(value, "P_LanID"); }
        }

        /// <summary>
        /// Fremdschlüssel für DataMonitoring
        /// <br />ab 15.04.2019: FK für Inspektionskanal
        /// <br />ab 15.04.2019: Tabellenname "FMTable" aufgenommen
        /// </summary>
        public string P_Foreign_REF
        {
            // This is a string reference, not a Guid. Its content depends on context and can
            // include a table name, so parse it before using it as a key.
            get { return GetPropertyValue<string>("P_Foreign_REF"); }
            set { SetPropertyValue(value, "P_Foreign_REF"); }
        }

        /// <summary>
        /// Am 04.09.2002 umbenannt von Sorting in SortOrder!
        /// </summary>
        public int? P_SortOrder
        {
            // Null and 0 are different values, so sorting must place unordered rows explicitly.
            get { return GetPropertyValue<int?>("P_SortOrder"); }
            set { SetPropertyValue(value, "P_SortOrder"); }
        }

        /// <summary>
        /// benutzerspezifische Daten für innerbetriebliche Zwecke
        /// </summary>
        public decimal? P_SysData
        {
            get { return GetPropertyValue<decimal?>("P_SysData"); }
            set { SetPropertyValue(value, "P_SysData"); }
        }

        /// <summary>
        /// Wenn kein NULL-Wert vorhanden, dann ist Datensatz als gelöscht markiert.
        /// </summary>
        public DateTime? P_Deleted
        {
            // A null value means the partner is live, and any date marks it as deleted. Lookups by
            // P_Key or P_UserName must skip deleted rows, because the rows stay in the table.
            get { return GetPropertyValue<DateTime?>("P_Deleted"); }
            set { SetPropertyValue(value, "P_Deleted"); }
        }

        /// <summary>
        /// Zeitstempel der letzten Änderung
        /// </summary>
        public DateTime? P_TimeStamp
        {
            // This is nullable, so rows that were never stamped must be handled in change
            // comparisons.
            get { return GetPropertyValue<DateTime?>("P_TimeStamp"); }
            set { SetPropertyValue(value, "P_TimeStamp"); }
        }
    }
}
