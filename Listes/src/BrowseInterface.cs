using System;
using System.Windows.Forms;
namespace Listes
{
    /// <summary>
    /// Type d'alignement des colonnes
    /// </summary>
    public enum ColumnCasing
    {
        /// <summary>
        /// Aligné ŕ gauche - minuscule
        /// </summary>
        Lower,
        /// <summary>
        /// Aligné ŕ gauche - style phrase
        /// </summary>
        Normal,
        /// <summary>
        /// Aligné ŕ gauche - majuscule
        /// </summary>
        Upper,
        /// <summary>
        /// Aligné ŕ gauche - style titre
        /// </summary>
        Style,
        /// <summary>
        /// Aligné ŕ gauche - style titre avec le prénom
        /// </summary>
        StylePrenom,
        /// <summary>
        /// Aligné ŕ droite - format date
        /// </summary>
        Date,
        /// <summary>
        /// Aligné ŕ droite - format date et heure
        /// </summary>
        DateTime,
        /// <summary>
        /// Aligné ŕ droite - format date et heure en fonction des pramétrages de l'ordinateur
        /// </summary>
        LocalizedDateTime,
        /// <summary>
        /// Aligné ŕ droite - format heure
        /// </summary>
        Heure,
        /// <summary>
        /// Aligné ŕ droite - format numérique
        /// </summary>
        Numeric,
        /// <summary>
        /// Aligné ŕ droite - format entier
        /// </summary>
        Entier,
        /// <summary>
        /// Aligné ŕ droite - format monétaire
        /// </summary>
        Monetaire,
        /// <summary>
        /// Aligné ŕ droite - format pourcentage
        /// </summary>
        Pourcentage,
        /// <summary>
        /// Colonne gérée par procédure - format chaine de caractčres
        /// </summary>
        ProcString,
        /// <summary>
        /// Colonne gérée par procédure - format numérique
        /// </summary>
        ProcNumeric,
        /// <summary>
        /// Colonne gérée par procédure - format grand total pour chaine de caractčres
        /// </summary>
        ProcGT,
        /// <summary>
        /// Format booléen
        /// </summary>
        Boolean,
        /// <summary>
        /// Selon le type du champ de la table ŕ l'origine de la colonne
        /// </summary>
        SelonType,
        /// <summary>
        /// Aligné ŕ droite - format numérique 0
        /// </summary>
        Numeric0,
        /// <summary>
        /// Aligné ŕ droite - format entier 0
        /// </summary>
        Entier0,
        /// <summary>
        /// Aligné ŕ droite - format durée
        /// </summary>
        Duree,
        /// <summary>
        /// Aligné ŕ gauche - format chaine originale
        /// </summary>
        StringOrdre,
        /// <summary>
        /// Aligné ŕ droite - format monétaire + d'une ou deux euros
        /// </summary>
        ProcMonnaies,
        /// <summary>
        /// Pour les dates, si la date est postérieure ŕ aujourd'hui, la date est affichée avec sa mise en forme, et en dessous  de celle ci la date réelle est affichée en rouge ŕ côté d'une icone information.
        /// </summary>
        DateSiFuture,
        // Formats des colonnes de 005 Browse (Browse, AutoFormat, BrowseClassWrites), ajoutés après
        // les valeurs existantes pour garder les numéros enregistrés par les designers.
        Calcule, Code, Casse, Taille, Nom, Norme, Prix, PrixSymbole,
        Decimal, Decimal3, Decimal5, Integer10, Integer19,
        AlphaNumeric, AlphaNumericUpper, String, StringMulti, PlainText,
        DateOnly, TimeOnly, Timestamp, TimestampISO, TimestampUS,
        Monnaie, MonnaieConverti, MonnaieConvertieString, Unknown, UnknowNull,
        NOT_UPDATE_DATETIME, NOT_UPDATE_TRUEDATETIME, DOUBLE, INT64, INTEGER, MONNAIE, MONTEUR, REEL,
        // Pourcentage à décimales et barre de pourcentage (030 AvRControlNumerique.SelectEdit).
        DOUBLEPERCENT, PERCENTBAR,
        // Colonne d'icône (065 MsgReceiptBox : la priorité) : ses champs sont gardés ensemble et
        // aucun texte n'est écrit, l'icône vient du style de la case.
        Icone
    }

    /// <summary>
    /// Déclaration des évenements de consultation envoyé par un controle de recherche / consultation
    /// </summary>
    public delegate void EventBrowse(object sender, EventBrowseArgs e);
    /// <summary>
    /// Déclaration des demandes d'informations d'un controle de recherche / consultation
    /// </summary>
    public delegate void EventData(object sender, BrowseEventDataArgs e);

    /// <summary>
    /// Returns the formatted fields and outputs, through Reftree and Quarantaine, the values later
    /// handed to DeleteRecord.
    /// </summary>
    public delegate object[] TTreeFormat(object sender, object[] Champ, out object[] Reftree, out object[] Quarantaine);

    /// <summary>
    /// The reader is passed by ref; the returned int is used as an icon index for the current row.
    /// </summary>
    public delegate int PIcone(ref System.Data.IDataReader Reader);

    /// <summary>
    /// Contract between the browse view and a record window or delete handler.
    /// </summary>
    public interface IBrowseRecordFormTemplate
    {
        ObnoTor.VForm CreateRecordWindow(System.Windows.Forms.Form Parent);
        ObnoTor.VForm GetWindow();
        void LoadData(object Reference);
        bool GetIfRecordValidated();
        bool GetIfWantToBeRecalled();
        object GetActiveReference();
        void SetAgainFlag(bool Value);
        /// <summary>
        /// Modifie l'information de sélection des données dans la base de données
        /// </summary>
        /// <param name="Data">Les nouvelles informations</param>
        void SetBrowseContext(object Data);
        /// <summary>
        /// Supprime un enregistrement de la base de données
        /// </summary>
        /// <param name="reference">la référence de l'élément ŕ supprimer dans la base</param>
        /// <param name="Quarantaine">Les autres tables nécéssaires pour faire ce rangement</param>
        void DeleteRecord(object[] reference, object[] Quarantaine, System.EventHandler WhenFinishCall);
        /// <summary>
        /// Liste des No_magasins sélrctionnés dans la mise ŕ jour sur magasin - vaut null si pas renseigné
        /// </summary>
        string[] No_Magasins{ get;}
    }

    /// <summary>
    /// Host for a template; the GetBack members let the host report and reset whether the user can
    /// navigate back.
    /// </summary>
    public interface IBrowseRecordFormTemplateContainer
    {
        IBrowseRecordFormTemplate GetContain();
        void SetTitle(string Title);
        void SetCanGetBack(bool Value);
        bool GetCanGetBack();
        void InitGetBack();
    }
}
