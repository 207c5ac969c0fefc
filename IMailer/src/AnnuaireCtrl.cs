/*
 * Defines a directory search control over four sources (members, user profiles, suppliers and
 * supplier contacts) by giving the SqlSearcher base four SELECT queries that share one 18-column
 * layout. GetSqlSearchFields picks the columns in each query to match search words against.
 * FormatAnswer turns one result row into HTML, and GetCSS adds the style rules that HTML relies
 * on. Both methods read columns by position, so every query must keep the same meaning at each
 * index: 0-2 identity columns, 3 main email, 4-6 phone, second phone and fax, 7-8 extra emails,
 * 9-16 address block, 17 the row id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Net;
using MelnoBex;
using LienSGBDM.UIs;
using RepGestionBase;
using RepGestionSQL;
using LoadResources;

namespace IMailer
{
    public class AnnuaireCtrl : SqlSearcher
    {
        #region IDisposable Membres

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Composants générés par le Concepteur de composants

        private IContainer components;

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion Composants générés par le Concepteur de composants

        public AnnuaireCtrl()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Builds the queries in the order member, profile, supplier, supplier contact. A '' field
        /// fills any slot a source has no column for, so each query still returns 18 columns at the
        /// same positions.
        /// </summary>
        protected override SQLSelectQuery[] GetSqlQueries()
        {
            // Création de la requete pour le membre
            SQLSelectQuery Query = new SQLSelectQuery(0);
            // indexes: 0
            Query.AddSelectField("m.nom");
            // indexes: 1
            Query.AddSelectField("m.prenom");
            // indexes: 2
            Query.AddSelectField("m.ident");
            // indexes: 3
            Query.AddSelectField("m.mail");
            // indexes: 4
            Query.AddSelectField("m.tel1");
            // indexes: 5
            Query.AddSelectField("m.tel2");
            // indexes: 6
            Query.AddSelectField("''");
            // indexes: 7
            Query.AddSelectField("''");
            // indexes: 8
            Query.AddSelectField("''");
            // indexes: 9
            Query.AddSelectField("a.raisonsociale");
            // indexes: 10
            Query.AddSelectField("a.adresse1");
            // indexes: 11
            Query.AddSelectField("a.adresse2");
            // indexes: 12
            Query.AddSelectField("a.adresse3");
            // indexes: 13
            Query.AddSelectField("a.code_postal");
            // indexes: 14
            Query.AddSelectField("a.ville");
            // indexes: 15
            Query.AddSelectField("pa.province");
            // indexes: 16
            Query.AddSelectField("UPPER(pa.pays)");
            // indexes: 17
            Query.AddSelectField("m.no_membre");
            // LEFT JOINs keep members that have no family, address or country row; those columns
            // then come back NULL instead of the member being dropped.
            Query.FromClause = "membre AS m LEFT JOIN familleclient AS fc ON (fc.no_familleclient = m.no_familleclient) LEFT JOIN adresses AS a ON (a.no_adresses = fc.no_adresses) LEFT JOIN pays AS pa ON (pa.no_pays = a.no_pays)";

            // Création de la requete pour le profil
            SQLSelectQuery Query2 = new SQLSelectQuery(1);
            // indexes: 0
            Query2.AddSelectField("p.utilisateur");
            // indexes: 1
            Query2.AddSelectField("''");
            // indexes: 2
            Query2.AddSelectField("''");
            // indexes: 3
            Query2.AddSelectField("p.email");
            // indexes: 4
            Query2.AddSelectField("p.tel");
            // indexes: 5
            Query2.AddSelectField("p.poste");
            // indexes: 6
            Query2.AddSelectField("''");
            // indexes: 7
            Query2.AddSelectField("''");
            // indexes: 8
            Query2.AddSelectField("''");
            // indexes: 9
            Query2.AddSelectField("m.nom");
            // indexes: 10
            Query2.AddSelectField("m.adresse1");
            // indexes: 11
            Query2.AddSelectField("m.adresse2");
            // indexes: 12
            Query2.AddSelectField("m.adresse3");
            // indexes: 13
            Query2.AddSelectField("m.code_postal");
            // indexes: 14
            Query2.AddSelectField("m.ville");
            // indexes: 15
            Query2.AddSelectField("pa.province");
            // indexes: 16
            Query2.AddSelectField("UPPER(pa.pays)");
            // indexes: 17
            Query2.AddSelectField("no_profil");
            // A profile's address columns come from its linked magasin row, joined on no_magasin,
            // and the magasin name takes index 9.
            Query2.FromClause = "profil AS p LEFT JOIN magasin AS m ON (m.no_magasin = p.no_magasin) LEFT JOIN pays AS pa ON (pa.no_pays = m.no_pays)";

            // Création de la requete pour le fournisseur
            SQLSelectQuery Query3 = new SQLSelectQuery(2);
            // indexes: 0
            Query3.AddSelectField("f.nom");
            // indexes: 1
            Query3.AddSelectField("''");
            // indexes: 2
            Query3.AddSelectField("''");
            // indexes: 3
            Query3.AddSelectField("f.mail_sc");
            // indexes: 4
            Query3.AddSelectField("f.tel1");
            // indexes: 5
            Query3.AddSelectField("f.tel2");
            // indexes: 6
            Query3.AddSelectField("f.fax");
            // indexes: 7
            Query3.AddSelectField("f.mail_sl");
            // indexes: 8
            Query3.AddSelectField("f.mail_su");
            // indexes: 9
            Query3.AddSelectField("''");
            // indexes: 10
            Query3.AddSelectField("f.adresse1");
            // indexes: 11
            Query3.AddSelectField("f.adresse2");
            // indexes: 12
            Query3.AddSelectField("f.adresse3");
            // indexes: 13
            Query3.AddSelectField("f.code_postal");
            // indexes: 14
            Query3.AddSelectField("f.ville");
            // indexes: 15
            Query3.AddSelectField("pa.province");
            // indexes: 16
            Query3.AddSelectField("UPPER(pa.pays)");
            // indexes: 17
            Query3.AddSelectField("no_fournisseur");
            // Suppliers fill all three mail slots (3, 7 and 8) and leave index 9 empty, since the
            // supplier name already sits at index 0.
            Query3.FromClause = "fournisseur AS f LEFT JOIN pays AS pa ON (pa.no_pays = f.no_pays)";

            // Création de la requete pour le contact fournisseur
            SQLSelectQuery Query4 = new SQLSelectQuery(2);
            // indexes: 0
            Query4.AddSelectField("cf.nom");
            // indexes: 1
            Query4.AddSelectField("cf.prenom");
            // indexes: 2
            Query4.AddSelectField("''");
            // indexes: 3
            Query4.AddSelectField("cf.mail1");
            // indexes: 4
            Query4.AddSelectField("cf.tel1");
            // indexes: 5
            Query4.AddSelectField("cf.tel2");
            // indexes: 6
            Query4.AddSelectField("cf.fax");
            // indexes: 7
            Query4.AddSelectField("cf.mail2");
            // indexes: 8
            Query4.AddSelectField("''");
            // indexes: 9
            Query4.AddSelectField("''");
            // indexes: 10
            Query4.AddSelectField("cf.adresse1");
            // indexes: 11
            Query4.AddSelectField("cf.adresse2");
            // indexes: 12
            Query4.AddSelectField("cf.adresse3");
            // indexes: 13
            Query4.AddSelectField("cf.code_postal");
            // indexes: 14
            Query4.AddSelectField("cf.ville");
            // indexes: 15
            Query4.AddSelectField("pa.province");
            // indexes: 16
            Query4.AddSelectField("UPPER(pa.pays)");
            // indexes: 17
            Query4.AddSelectField("no_contactfournisseur");
            // Contacts fill the mail slots 3 and 7 and leave indexes 2, 8 and 9 empty.
            Query4.FromClause = "contactfournisseur AS cf LEFT JOIN pays AS pa ON (pa.no_pays = cf.no_pays)";

            return new SQLSelectQuery[] { Query, Query2, Query3, Query4 };
        }

        /// <summary>
        /// Only the first nine select fields (indexes 0-8) are examined, and '' placeholders and
        /// names starting with no_ are dropped. For the member query this gives m.nom, m.prenom,
        /// m.ident, m.mail, m.tel1 and m.tel2, so the address block (9-16) and the id at 17 are
        /// never searched.
        /// </summary>
        protected override string[] GetSqlSearchFields(SQLSelectQuery Query)
        {
            List<string> LesChamps = new List<string>();
            // Countdown over the fields: after the ninth field i reaches 0 and the loop breaks.
            int i = 9;
            foreach (string Champ in Query.GetSelectFieldsCopy())
            {
                // Si le champ est un ID, on le prend pas en compte (utilisé pour les liens)
                if (!Champ.StartsWith("no_") && Champ != "''")
                {
                    LesChamps.Add(Champ);
                }
                --i;
                if (i <= 0)
                    break;
            }
            return LesChamps.ToArray();
        }

        protected override void GetCSS(StringBuilder HTMLOut)
        {
            // Base rules are written first, so these later rules win over any base rule of equal
            // specificity.
            base.GetCSS(HTMLOut);
            HTMLOut.AppendLine("tr { vertical-align: top; }");
            HTMLOut.AppendLine("li { padding: 1ex 0; margin: 0; }");
            HTMLOut.AppendLine("td { padding: 0 0.5em; margin: 0 }");
            HTMLOut.AppendLine(".re { padding: 0 0.5em; margin: 0 }");
        }

        /// <summary>
        /// Writes one row as a highlighted heading followed by a two-column table, with contact
        /// details on the left and the address block on the right. Columns holding an empty string
        /// are skipped, so placeholder slots never produce a label.
        /// </summary>
        protected override void FormatAnswer(StringBuilder HTMLOut, Dictionary<string, bool> SearchedWords, IDataReader Result)
        {
            HTMLOut.AppendLine("<div class=\"ipt\">");
            HTMLOut.AppendLine("<div class=\"re\">");

            // The heading joins index 2 upper-cased, index 0 upper-cased and index 1 lower-cased.
            // For a profile whose utilisateur is abc, indexes 1 and 2 are '', so Nom becomes " ABC
            // " with padding spaces.
            string Nom = Result.GetString(2).ToUpper() + " " + Result.GetString(0).ToUpper() + " " + Result.GetString(1).ToLower();
            HTMLOut.AppendLine(HighLight(SearchedWords, Nom));

            HTMLOut.AppendLine("</div>");
            HTMLOut.AppendLine("</div>");

            HTMLOut.AppendLine("<table width=\"100%\"><tr><td width=\"50%\">");

            // Each detail line is written only for a non-empty column: the label passes through
            // LoadPack.Translate and the value through HighLight.
            string Tmp = Result.GetString(4);
            if (Tmp != "")
            {
                HTMLOut.Append(LoadPack.Translate("Téléphone :"));
                HTMLOut.Append(" ");
                HTMLOut.Append(HighLight(SearchedWords, Tmp));
                HTMLOut.Append("<br/>");
            }

            // For profiles this slot holds p.poste, which is therefore shown under the second
            // phone label.
            Tmp = Result.GetString(5);
            if (Tmp != "")
            {
                HTMLOut.Append(LoadPack.Translate("Téléphone 2 :"));
                HTMLOut.Append(" ");
                HTMLOut.Append(HighLight(SearchedWords, Tmp));
                HTMLOut.Append("<br/>");
            }

            Tmp = Result.GetString(6);
            if (Tmp != "")
            {
                HTMLOut.Append(LoadPack.Translate("Fax :"));
                HTMLOut.Append(" ");
                HTMLOut.Append(HighLight(SearchedWords, Tmp));
                HTMLOut.Append("<br/>");
            }

            Tmp = Result.GetString(3);
            if (Tmp != "")
            {
                HTMLOut.Append(LoadPack.Translate("Email :"));
                HTMLOut.Append(" ");
                // The whole mailto text (name plus the address in angle brackets) is HTML-encoded,
                // so its < > and any quotes cannot break out of the href attribute. Nom is the
                // heading built above, padding spaces included.
                HTMLOut.Append("<a href=\"" + WebUtility.HtmlEncode("mailto: " + Nom + " <" + Tmp + ">") + "\" title=\"" + WebUtility.HtmlEncode(LoadPack.Translate("Lui envoyer un mail")) + "\">");
                HTMLOut.Append(HighLight(SearchedWords, Tmp));
                HTMLOut.AppendLine("</a>");

                HTMLOut.Append("<br/>");
            }

            // Index 7 is filled only by suppliers and contacts, and index 8 only by suppliers;
            // members and profiles return '' here and get no line.
            Tmp = Result.GetString(7);
            if (Tmp != "")
            {
                HTMLOut.Append(LoadPack.Translate("Email 2 :"));
                HTMLOut.Append(" ");
                HTMLOut.Append("<a href=\"" + WebUtility.HtmlEncode("mailto: " + Nom + " <" + Tmp + ">") + "\" title=\"" + WebUtility.HtmlEncode(LoadPack.Translate("Lui envoyer un mail")) + "\">");
                HTMLOut.Append(HighLight(SearchedWords, Tmp));
                HTMLOut.AppendLine("</a>");

                HTMLOut.Append("<br/>");
            }

            Tmp = Result.GetString(8);
            if (Tmp != "")
            {
                HTMLOut.Append(LoadPack.Translate("Email 3 :"));
                HTMLOut.Append(" ");
                HTMLOut.Append("<a href=\"" + WebUtility.HtmlEncode("mailto: " + Nom + " <" + Tmp + ">") + "\" title=\"" + WebUtility.HtmlEncode(LoadPack.Translate("Lui envoyer un mail")) + "\">");
                HTMLOut.Append(HighLight(SearchedWords, Tmp));
                HTMLOut.AppendLine("</a>");

                HTMLOut.Append("<br/>");
            }
            HTMLOut.AppendLine("</td><td>");

            // Prints columns 9 through 16 (company or magasin name, three address lines, postal
            // code, city, province and upper-cased country), one per line; column 17, the row id,
            // is left out.
            for (int i = 9; i < 17; ++i)
            {
                Tmp = Result.GetString(i);
                // Both null and empty values are skipped, so a missing address line leaves no
                // blank line.
                if (Tmp != null && Tmp.Length > 0)
                {
                    // Address text is HTML-encoded rather than highlighted; these columns are not
                    // among the search fields.
                    HTMLOut.Append(WebUtility.HtmlEncode(Tmp));
                    HTMLOut.AppendLine("<br/>");
                }
            }

            HTMLOut.AppendLine("</td></tr></table>");
        }
    }
}
