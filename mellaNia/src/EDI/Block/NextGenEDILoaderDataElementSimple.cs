/*
 * Builds the text of composite EDI data elements. Each class holds its components as public string
 * fields that start empty. Its WriteEDI(UNA) writes them in a fixed order: first the UNA's element
 * separator, then each component passed through UNA.FiltreService with a per-component number,
 * with the UNA's internal separator between components. Trailing separators of both kinds are
 * trimmed at the end. The UNA instance is the only shared input. Segment writers such as UNB
 * append the returned strings one after another, so the leading separator each method writes is
 * what divides one element from the next in the segment.
 */
using System;
using System.Text;

namespace mellaNia.EDI.Block
{
    /// <summary>
    /// S002 : Emetteur
    /// </summary>
    internal class S002 : ISegment
    {
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationDeLEmetteur, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDuCodeIdentificationEmetteur, 4));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.AdresseDAcheminementEnRetour, 14));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationDeLEmetteur = "";

        public String QualifiantDuCodeIdentificationEmetteur = "";

        public String AdresseDAcheminementEnRetour = "";
    }

    /// <summary>
    /// S003 : Destinataire
    /// </summary>
    internal class S003 : ISegment
    {
        /// <summary>
        /// Same three-component layout as S002, for the recipient. It writes identification,
        /// qualifier and routing address with the numbers 35, 4 and 14, and trims trailing
        /// separators the same way. With only the routing address set, both internal separators
        /// stay in front of it: "EIIR".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationDuDestinataire, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDuCodeIdentificationDestinataire, 4));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.AdresseDeRoutage, 14));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationDuDestinataire = "";

        public String QualifiantDuCodeIdentificationDestinataire = "";

        public String AdresseDeRoutage = "";
    }

    /// <summary>
    /// S004 : Date/heure de préparation
    /// </summary>
    internal class S004 : ISegment
    {
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.DateDePreparation, 6));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.HeureDePreparation, 4));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String DateDePreparation = "";

        public String HeureDePreparation = "";
    }

    /// <summary>
    /// S005 : Référence / mot de passe du destinataire
    /// </summary>
    internal class S005 : ISegment
    {
        /// <summary>
        /// Unlike C506, the value comes first and its qualifier second. A reference "R" with no
        /// qualifier gives "ER". A qualifier alone gives "EIQ", since an empty first component
        /// still leaves its separator.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.MotDePasseOuReferenceDuDestinataire, 14));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDuMotDePasseOuReferenceDuDestinataire, 2));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String MotDePasseOuReferenceDuDestinataire = "";

        public String QualifiantDuMotDePasseOuReferenceDuDestinataire = "";
    }

    /// <summary>
    /// S006 : Identification de l'émetteur de l'application
    /// </summary>
    internal class S006 : ISegment
    {
        /// <summary>
        /// Two components only: the sender identification and its qualifier, with no routing
        /// address as in S002. If both are empty the result is "", so the enclosing segment gets no
        /// separator for this element.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationDeLEmetteur, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDuCodeDIdentificationEmetteur, 4));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationDeLEmetteur = "";

        public String QualifiantDuCodeDIdentificationEmetteur = "";
    }

    /// <summary>
    /// S007 : Identification du destinataire de l'application
    /// </summary>
    internal class S007 : ISegment
    {
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationDuDestinataireDeLApplication, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDuCodeDIdentificationApplication, 4));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationDuDestinataireDeLApplication = "";

        public String QualifiantDuCodeDIdentificationApplication = "";
    }

    /// <summary>
    /// S008 : Version du message
    /// </summary>
    internal class S008 : ISegment
    {
        /// <summary>
        /// Writes version, release and association code. All three default to empty, so an
        /// untouched instance returns "" rather than "EII".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.NumeroDeLaVersionDuMessage, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NumeroDEdition, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.CodeAttribueParLAssociation, 6));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String NumeroDeLaVersionDuMessage = "";

        public String NumeroDEdition = "";

        public String CodeAttribueParLAssociation = "";
    }

    /// <summary>
    /// S009 : Identificateur du message
    /// </summary>
    internal class S009 : ISegment
    {
        /// <summary>
        /// Unlike the other elements here, three of the five components have non-empty defaults.
        /// With only the message type set to "T", the output is "ETIDI96AIUN": the empty
        /// association code's separator is trimmed, and the defaults are written as they stand. If
        /// the type is left empty, the leading gap remains as "EIDI96AIUN".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationTypeDeMessage, 6));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NumeroDeLaVersionDuMessage, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NumeroDEdition, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.AgenceDeControle, 24));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.CodeAttribueParLAssociation, 6));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationTypeDeMessage = "";

        /// <summary>
        /// These default values are written on every call unless a caller overwrites them. Setting
        /// one to "" removes it from the output only if every component after it is also empty.
        /// </summary>
        public String NumeroDeLaVersionDuMessage = "D";

        public String NumeroDEdition = "96A";

        public String AgenceDeControle = "UN";

        public String CodeAttribueParLAssociation = "";
    }

    /// <summary>
    /// S010 : Statut du transfert
    /// </summary>
    internal class S010 : ISegment
    {
        /// <summary>
        /// Writes the sequence number, then the first/last indicator, with the numbers 2 and 1.
        /// Setting only the indicator gives "EIF", keeping the empty sequence number's place.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.NumerodeSequenceDeTransfertDeMessage, 2));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.PremierOuDernierTransfert, 1));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String NumerodeSequenceDeTransfertDeMessage = "";

        public String PremierOuDernierTransfert = "";
    }

    /// <summary>
    /// C002 : Identificateur du document ou message
    /// </summary>
    internal class C002 : ISegment
    {
        /// <summary>
        /// Writes four components: coded name, list qualifier, agency, then free-text name. Because
        /// the free-text name comes last, setting only that field still writes three internal
        /// separators before it: "EIIIN".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.NomDuDocumentOuMessageEnCode, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.OrganismeResponsableDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NomDuDocumentOuMessage, 35));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String NomDuDocumentOuMessageEnCode = "";

        public String QualifiantDeLaListeDeCodes = "";

        public String OrganismeResponsableDeLaListeDeCodes = "";

        public String NomDuDocumentOuMessage = "";
    }

    /// <summary>
    /// C058 : 
    /// </summary>
    internal class C058 : ISegment
    {
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.LigneDuNomEtDeLAdresse0, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.LigneDuNomEtDeLAdresse1, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.LigneDuNomEtDeLAdresse2, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.LigneDuNomEtDeLAdresse3, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.LigneDuNomEtDeLAdresse4, 35));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String LigneDuNomEtDeLAdresse0 = "";

        public String LigneDuNomEtDeLAdresse1 = "";

        public String LigneDuNomEtDeLAdresse2 = "";

        public String LigneDuNomEtDeLAdresse3 = "";

        public String LigneDuNomEtDeLAdresse4 = "";
    }

    /// <summary>
    /// C059 : 
    /// </summary>
    internal class C059 : ISegment
    {
        /// <summary>
        /// Writes four street lines with the same per-line handling as C058. The fields are read
        /// without the this prefix, which makes no difference to the result.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(RueEtNumeroOuBoitePostale0, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(RueEtNumeroOuBoitePostale1, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(RueEtNumeroOuBoitePostale2, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(RueEtNumeroOuBoitePostale3, 35));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String RueEtNumeroOuBoitePostale0 = "";

        public String RueEtNumeroOuBoitePostale1 = "";

        public String RueEtNumeroOuBoitePostale2 = "";

        public String RueEtNumeroOuBoitePostale3 = "";
    }

    /// <summary>
    /// C080 : Nom de l'intervenant
    /// </summary>
    internal class C080 : ISegment
    {
        /// <summary>
        /// Writes five name lines followed by a format code. The format code comes last, so setting
        /// it alone yields "EIIIIIF", with five internal separators holding the empty name
        /// positions.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.NomDeLIntervenant0, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NomDeLIntervenant1, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NomDeLIntervenant2, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NomDeLIntervenant3, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NomDeLIntervenant4, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.FormatDuNomDeLIntervenant, 3));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String NomDeLIntervenant0 = "";

        public String NomDeLIntervenant1 = "";

        public String NomDeLIntervenant2 = "";

        public String NomDeLIntervenant3 = "";

        public String NomDeLIntervenant4 = "";

        public String FormatDuNomDeLIntervenant = "";
    }

    /// <summary>
    /// C082 : Identification de l'intervenant
    /// </summary>
    internal class C082 : ISegment
    {
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationDeLintervenant, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.OrganismeResponsableDeLaListeDeCodes, 3));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationDeLintervenant = "";

        public String QualifiantDeLaListeDeCodes = "";

        public String OrganismeResponsableDeLaListeDeCodes = "";
    }

    /// <summary>
    /// C186 : Quantité
    /// </summary>
    internal class C186 : ISegment
    {
        /// <summary>
        /// Writes qualifier, quantity and unit. The quantity is a string and is written as given
        /// apart from FiltreService, so the caller must put any number in its final text form
        /// before assigning it.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.QualifiantDeQuantite, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.Quantite, 15));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLUniteDeMesure, 3));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String QualifiantDeQuantite = "";

        public String Quantite = "";

        public String QualifiantDeLUniteDeMesure = "";
    }

    /// <summary>
    /// C212 : Code de l'objet
    /// </summary>
    internal class C212 : ISegment
    {
        /// <summary>
        /// Writes the object code with 35, followed by three code components with 3 each. A code
        /// "C" with type "T" and nothing else gives "ECIT".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.CodeDeLObjet, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.TypeDeCodeDeLObjet, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLaListDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.OrganismeResponsableDeLaListeDeCodes, 3));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String CodeDeLObjet = "";

        public String TypeDeCodeDeLObjet = "";

        public String QualifiantDeLaListDeCodes = "";

        public String OrganismeResponsableDeLaListeDeCodes = "";
    }

    /// <summary>
    /// C504 : Monnaie
    /// </summary>
    internal class C504 : ISegment
    {
        /// <summary>
        /// Writes four components: usage qualifier, currency, currency qualifier, and exchange-rate
        /// base with 4. Only trailing empties are dropped, so a missing currency between set values
        /// leaves "EUIIQ".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.QualifiantDeLUtilisationDeLaMonnaie, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.Monnaie, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLaMonnaie, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.BaseDuTauxDeChange, 4));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String QualifiantDeLUtilisationDeLaMonnaie = "";

        public String Monnaie = "";

        public String QualifiantDeLaMonnaie = "";

        public String BaseDuTauxDeChange = "";
    }

    /// <summary>
    /// C506 : Référence
    /// </summary>
    internal class C506 : ISegment
    {
        /// <summary>
        /// Writes the qualifier before the reference number, unlike S005 where the value comes
        /// first. A qualifier "Q" with number "N" and nothing else gives "EQIN".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            // Two statements share this line. The internal separator is appended right after the
            // qualifier, exactly as on the separate lines used elsewhere.
            Res.Append(UNA.FiltreService(this.QualifiantDeLaReference, 3)); Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NumeroDeLaReference, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NumeroDeLaLigne, 6));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NumeroDeVersionDeLaReference, 35));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String QualifiantDeLaReference = "";

        public String NumeroDeLaReference = "";

        public String NumeroDeLaLigne = "";

        public String NumeroDeVersionDeLaReference = "";
    }

    /// <summary>
    /// C507 : Date/Heure/Période
    /// </summary>
    internal class C507 : ISegment
    {
        /// <summary>
        /// Writes qualifier, value and format qualifier. The value is a plain string passed with
        /// 35, so any date or time formatting must already be applied. A missing format qualifier
        /// is trimmed away: "EQIV".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.QualifiantDeLaDateOuHeureOuPeriode, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.DateOuHeureOuPeriode, 35));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDuFormatDeLaDateOuHeureOuPeriode, 3));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String QualifiantDeLaDateOuHeureOuPeriode = "";

        public String DateOuHeureOuPeriode = "";

        public String QualifiantDuFormatDeLaDateOuHeureOuPeriode = "";
    }

    /// <summary>
    /// C509 : Information sur le prix
    /// </summary>
    internal class C509 : ISegment
    {
        /// <summary>
        /// The longest element here, with six components. Setting only the price qualifier "Q" and
        /// price "P" gives "EQIP", because the four trailing empty components and their separators
        /// are all trimmed.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.QualifiantDuPrix, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.Prix, 15));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.TypeDePrix, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDuTypeDePrix, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.BaseDuPrixUnitaire, 9));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLUniteDeMesure, 3));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String QualifiantDuPrix = "";

        public String Prix = "";

        public String TypeDePrix = "";

        public String QualifiantDuTypeDePrix = "";

        public String BaseDuPrixUnitaire = "";

        public String QualifiantDeLUniteDeMesure = "";
    }

    /// <summary>
    /// C517 : Lieu / plus emplacement
    /// </summary>
    internal class C517 : ISegment
    {
        /// <summary>
        /// Writes identification with 25, qualifier and agency with 3 each, and name with 70. When
        /// only the name is set, the three preceding positions remain as "EIIIN".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationDuLieuOuEmplacement, 25));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.OrganismeResponsableDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NomDuLieuOuEmplacement, 70));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationDuLieuOuEmplacement = "";

        public String QualifiantDeLaListeDeCodes = "";

        public String OrganismeResponsableDeLaListeDeCodes = "";

        public String NomDuLieuOuEmplacement = "";
    }

    /// <summary>
    /// C519 : Premier lieu / emplacement rattaché
    /// </summary>
    internal class C519 : ISegment
    {
        /// <summary>
        /// Same four-component shape and numbers as C517, applied to the first related location.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationDuPremierLieuOuEmplacementRattache, 25));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.OrganismeResponsableDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.PremierLieuOuEmplacementRattache, 70));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationDuPremierLieuOuEmplacementRattache = "";

        public String QualifiantDeLaListeDeCodes = "";

        public String OrganismeResponsableDeLaListeDeCodes = "";

        public String PremierLieuOuEmplacementRattache = "";
    }

    /// <summary>
    /// C553 : Second lieu / emplacement rattaché
    /// </summary>
    internal class C553 : ISegment
    {
        /// <summary>
        /// Same four-component shape and numbers as C517 and C519, applied to the second related
        /// location.
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IdentificationDuSecondLieuOuEmplacementRattache, 25));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.QualifiantDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.OrganismeResponsableDeLaListeDeCodes, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.SecondLieuOuEmplacementRattache, 70));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IdentificationDuSecondLieuOuEmplacementRattache = "";

        public String QualifiantDeLaListeDeCodes = "";

        public String OrganismeResponsableDeLaListeDeCodes = "";

        public String SecondLieuOuEmplacementRattache = "";
    }

    /// <summary>
    /// C829 : Détail de l'ordonnancement des transactions liées
    /// </summary>
    internal class C829 : ISegment
    {
        /// <summary>
        /// Writes the sub-line indicator, then the line number with 6. Setting only the line number
        /// gives "EIL".
        /// </summary>
        public string WriteEDI(UNA UNA)
        {
            StringBuilder Res = new StringBuilder();
            Res.Append(UNA.Separateur);
            Res.Append(UNA.FiltreService(this.IndicateurDeSous_Ligne, 3));
            Res.Append(UNA.SerparateurInterne);
            Res.Append(UNA.FiltreService(this.NumeroDeLigneC829, 6));
            return Res.ToString().TrimEnd(UNA.Separateur, UNA.SerparateurInterne);
        }

        public String IndicateurDeSous_Ligne = "";

        public String NumeroDeLigneC829 = "";
    }
}
