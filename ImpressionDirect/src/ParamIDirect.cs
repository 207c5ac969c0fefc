/*
 * Holds the direct-printing settings: ports per device, printed-field switches, cheque and journal
 * field positions, Eltron label offsets, and Epson printer characteristics. All of these are
 * reached through the static OptionIDirect instance, which is created with the defaults declared
 * here. ReturnLibelleArticle reads the ImpressionArticle mode from that instance to build the
 * article text of a sale line. The printers above read their widths, positions and switches from
 * the same instance.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using ImpressionDirect.Ticket;
using Port;
using TemplateObjet.API;

namespace ImpressionDirect
{
    public class ParamIDirect
    {
        /// <summary>
        /// Each printed device has its own port option, so each can be on a different port.
        /// </summary>
        public TOptionPort PortTicket;
        public TOptionPort PortBand;
        public TOptionPort PortTiroir;
        public TOptionPort PortCheque;
        public TOptionPort PortFacturette;
        public TOptionPort PortAfficheur;
        public TOptionPort PortEltron;
        public TOptionPort PortEltronCli;
        public TOptionPort PortEltronCarte;

        public ImpressionDirect.Ticket.TypeRegroupementTicket TypeRegroupement; //a definir dans le gestionnaire d'impression

        public int NbLigneDebut;
        //Impression Facturette
        public bool EditeFPaysMag;
        public bool EditeFCaissier;

        public int ChRetourLigne;
        /// <summary>
        /// This mode selects the wording used by ReturnLibelleArticle. CodeModele is the default.
        /// </summary>
        public ImpressionArticle ImpressionArticle = ImpressionArticle.CodeModele;
        public bool Economique = true;
        #region Eltron
            
            public bool EltronBon;
            public bool EltronCli;
            public bool EltronCarte;
            public bool EltronAutoCli;

            /// <summary>
            /// These are label offset pairs and delays for the Eltron outputs. Each suffix groups
            /// one X, one Y and one delay.
            /// </summary>
            public int EltronX;
            public int EltronY;
            public int EltronX5;
            public int EltronY5;
            public int EltronX1;
            public int EltronY1;
            public int EltronX7;
            public int EltronY7;
            public int EltronDelay;
            public int EltronDelay5;
            public int EltronDelay1;
            public int EltronDelay7;
            public int EltronXCli;
            public int EltronYCli;
            public int EltronDelayCli;
            public int EltronXCarte;
            public int EltronYCarte;
            public int EltronDelayCarte;
            public bool EltronBonActif=false;
        #endregion
        //Champ impression ticket
        public bool EditeLogo = true;//pour Logo
        public bool EditeTNomMag = true;//pour Nom du magasin
        public bool EditeTAdresseMag = true;//pour Adresse,Code postal,Ville du magasin
        public bool EditeTTelFaxMag = true;//pour Numéro de téléphone et FAX du magasin
        public bool EditeTMailMag = true;//pour Mail du magasin
        public bool EditeTWebMag = true;//pour Web du magasin
        public bool EditeTPaysMag;
        public bool EditeTCaissier;
        public bool EditeTVA;
        //Client
        public bool EditeClient = true;
        //Message Fin de Ticket
        public string MessageDeFinDeTicket="";
        /// <summary>
        /// These are the text, switch and title for a separate section of the ticket.
        /// </summary>
        public string MessageDeFinDeTicketCP_Carte="";
        public bool EditeTicketCP_Carte = true;
        public string TitreCP_Carte="";


        public bool EditeFNomMag = true;//pour Nom du magasin
        public bool EditeFAdresseMag = true;//pour Adresse,Code postal,Ville du magasin
        public bool EditeFTelFaxMag = true;//pour Numéro de téléphone et FAX du magasin
        public bool EditeFMailMag = true;//pour Mail du magasin
        public bool EditeFWebMag = true;//pour Web du magasin

        //Champ impression cheque
        public bool ChVertical = true;
        /// <summary>
        /// These are slip positions used only by the vertical cheque layout. They default to the
        /// origin until configured.
        /// </summary>
        public System.Drawing.Point ChOrdre = new System.Drawing.Point(0, 0);
        public System.Drawing.Point ChVille = new System.Drawing.Point(0, 0);
        public System.Drawing.Point ChMontant1 = new System.Drawing.Point(0, 0);
        public System.Drawing.Point ChMontant2 = new System.Drawing.Point(0, 0);
        public System.Drawing.Point ChDate = new System.Drawing.Point(0, 0);
        public bool AvecPRN = true;

        //Champ impression Bande de caisse
        public System.Drawing.Point BCMontantA = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCMontantB = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCVille1 = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCVille2 = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCClient = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCCodeClient = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCCodeBarreClient = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCCodeCheque = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCCodeBarreCheque = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCDateValidite = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCDateCreation = new System.Drawing.Point(0, 0);
        public System.Drawing.Point BCMagasin = new System.Drawing.Point(0, 0);

        //Champ impression Afficheur
        public Parametrage.Controls.Afficheur.Commandes Commandes = Parametrage.Controls.Afficheur.Commandes.Default();
        public Parametrage.Controls.Afficheur.Commandes MessageFin = Parametrage.Controls.Afficheur.Commandes.DefaultFin();

        public int EltronTypeCli=1;
        public string EltronBonGencod="";

        /// <summary>
        /// This is a single shared, mutable instance. Changing a field here affects every later
        /// print in the process.
        /// </summary>
        public static ParamIDirect OptionIDirect = new ParamIDirect();
        /// <summary>
        /// Builds the article text in two passes. The first switch chooses a label according to
        /// ImpressionArticle. The second switch appends the size label for the *Taille modes.
        /// </summary>
        public static string ReturnLibelleArticle(TDetVte DetVte)
        {
            // `|` evaluates both comparisons. A blank or "%nil%" code returns the subfamily label,
            // whatever the mode is.
            if (DetVte.Code.Trim() == "" | DetVte.Code == "%nil%")
                return FormatString.Style(((ASous_Familles)DetVte.Sous_Famille).Libelle);
            string Article = "";
            switch (ParamIDirect.OptionIDirect.ImpressionArticle)
            {
                case ImpressionDirect.ImpressionArticle.CodeModele:
                case ImpressionDirect.ImpressionArticle.CodeModeleTaille:
                    // A line with no criterion returns the trimmed code alone. This return also
                    // skips the size suffix of the *Taille variant.
                    if (DetVte.No_Critmod == "" | DetVte.No_Critmod=="%nil%")
                        return DetVte.Code.Trim();
                    else
                        Article = DetVte.Code.Trim() + " " + ((AModele)DetVte.Critmod.Modele).Code_Modele.ToUpper();
                    break;

                case ImpressionDirect.ImpressionArticle.LibelleCritmod:
                case ImpressionDirect.ImpressionArticle.LibelleCritmodTaille:
                    if (DetVte.No_Critmod == "" | DetVte.No_Critmod == "%nil%")
                        return DetVte.Code.Trim();
                    else
                        Article = DetVte.Code.Trim() + " " + FormatString.Style(((ACritmod)DetVte.Critmod).Libelle);
                    break;

                case ImpressionDirect.ImpressionArticle.LibelleModele:
                case ImpressionDirect.ImpressionArticle.LibelleModeleTaille:
                    if (DetVte.No_Critmod == "" | DetVte.No_Critmod == "%nil%")
                        return DetVte.Code.Trim();
                    else
                        Article = DetVte.Code.Trim() + " " + FormatString.Style(((AModele)DetVte.Critmod.Modele).Libelle);
                    break;


                case ImpressionDirect.ImpressionArticle.RFS:
                case ImpressionDirect.ImpressionArticle.RFSTaille:
                    if (DetVte.No_Critmod == "" | DetVte.No_Critmod == "%nil%")
                        return DetVte.Code.Trim();
                    else
                        Article = DetVte.Code.Trim() + " " + FormatString.Style(((ASous_Familles)DetVte.Critmod.Modele.Sous_Famille).Libelle);
                    break;

                // The Ean modes have no early return, so EanTaille always gets the size suffix.
                case ImpressionDirect.ImpressionArticle.Ean:
                case ImpressionDirect.ImpressionArticle.EanTaille:
                    Article = DetVte.Code.Trim();
                    break;
                
                case ImpressionDirect.ImpressionArticle.CodeModeleCrit:
                case ImpressionDirect.ImpressionArticle.CodeModeleCritTaille:
                    // For example, code "12", model "ab" and criterion levels "Rouge" and "" give
                    // "12 AB" followed by the levels as combined by SansChaineVide.
                    if (DetVte.No_Critmod == "" | DetVte.No_Critmod == "%nil%")
                        return DetVte.Code.Trim();
                    else
                        Article = DetVte.Code.Trim() + " " + ((AModele)DetVte.Critmod.Modele).Code_Modele.ToUpper().Trim()
                            + " " + FormatString.SansChaineVide(
                            FormatString.Style(DetVte.Critmod.Niveau1.Libelle),
                            FormatString.Style(DetVte.Critmod.Niveau2.Libelle),
                            FormatString.Style(DetVte.Critmod.Niveau3.Libelle),
                            FormatString.Style(DetVte.Critmod.Niveau4.Libelle));
                    break;
            }

            // Only modes that reach here without an early return get the size. For example,
            // CodeModeleTaille with code "12", model "ab" and size "m" gives "12 AB M".
            switch (ParamIDirect.OptionIDirect.ImpressionArticle)
            {
                case ImpressionDirect.ImpressionArticle.LibelleModeleTaille:
                case ImpressionDirect.ImpressionArticle.LibelleCritmodTaille:
                case ImpressionDirect.ImpressionArticle.EanTaille:
                case ImpressionDirect.ImpressionArticle.CodeModeleTaille:
                case ImpressionDirect.ImpressionArticle.RFSTaille:
                case ImpressionDirect.ImpressionArticle.CodeModeleCritTaille:
                        Article = Article.Trim() + " " + DetVte.Article.LibTaille.Libelle.ToUpper().Trim();
                        break;
            }
            return Article;
        }


        /// <summary>
        /// Describes the physical characteristics of the Epson printer: code page, accent, euro and
        /// barcode support, column widths per station, and line heights.
        /// </summary>
        public class TInformationEpson
        {

            /// <summary>
            /// définit une information de la facturette ou du ticket
            /// </summary>
            public class TColonne
            {
                /// <summary>
                /// These are the column counts in font A and font B. The cheque layout compares the
                /// font-B value against 40.
                /// </summary>
                public int PoliceA = 30;
                public int PoliceB = 40;
            }

            public int CodePage = 0;
            public bool SupportAccent = false;
            public bool SupportEuro = false;
            public bool NewCut = false;
            public bool SupportCodeBarre = false;
            public TColonne LargeurTicket = new TColonne();
            public TColonne LargeurBande = new TColonne();
            public TColonne LargeurFacturette= new TColonne();
            /// <summary>
            /// SautFin, the pixel width, the line heights and RapportImpression default to the
            /// values shown until configuration replaces them.
            /// </summary>
            public int SautFin = 9;
            public int LargeurPixel = 180;
            public int HauteurLigneLogo = 16;
            public int HauteurLigneNormal = 24;
            public decimal RapportImpression = 1;
        }

        public ParamIDirect.TInformationEpson InformationEpson = new ParamIDirect.TInformationEpson();
    }
}
