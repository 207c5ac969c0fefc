/*
 * Turns raw SQL result columns into display text. Most formatters here take the user's
 * ParamsValues, whose Comportement settings pick the layout, and an object[] slice of one row in
 * which columns may be DBNull. The ChampSql* and ChampModele builders emit the select-list columns
 * that a formatter expects, in the order it indexes them. The NbSqlField_* counts give the width
 * of each list, so a builder, its count and its formatter must change together. ExtractObjects
 * cuts such a slice out of an IDataReader, and PPrix and PPrixVide share one cached
 * NumberFormatInfo.
 */
using System;
using System.Text;
using System.Data;
using LoadResources;
using TemplateObjet.API;
using TemplateObjet;
using TemplateObjet.ParamsControl;

using RepCommon;
using RepCommon.Formats;


namespace RepCommon
{
    public class ProcedureFormatage
    {
		#region Pas Standard


        /// <summary>
        /// Passe une suite d'informations sous forme d'objets
        /// </summary>
        /// <param name="dr">lecteur de résultat renvoyé par un objet Command</param>
        /// <param name="index">index du premier objet</param>
        /// <param name="nb">nombre si l'ensemble des objets d'un coup</param>
        /// <returns></returns>
        public static object[] ExtractObjects(IDataReader dr, int index, int nb)
        {
            // Copies nb consecutive columns, starting at column index, into a new array: with
            // index 3 and nb 4, columns 3 to 6 land in tab[0] to tab[3]. This gives the 0-based
            // object[] that the formatters read. A range past the reader's field count makes
            // GetValue throw, and nb 0 returns an empty array.
            object[] tab = new object[nb];
            int ind = 0;
            for (int i = index; i < index + nb; i++)
            {
                tab[ind++] = dr.GetValue(i);
            }
            return tab;
        }




        #endregion

        #region Requête

        #region fonctions de transformation d'un champ SQL



        #region Tables

        #region Magasin
        /// <summary>
        /// Joins Reader[0], trimmed, and the styled Reader[1] with one space. The final Trim drops
        /// that space when the second column is DBNull, null or empty. Both columns are cast to
        /// string, so any other value type throws.
        /// </summary>
        public static string PCodePostal(ParamsValues UserParam, params object[] Reader)
        {
            string nom = "";
            if ((Reader[0] != null) && (!(Reader[0] is DBNull)))
            {
                nom = ((string)Reader[0]).Trim() + " ";
            }
            if ((Reader[1] != null) && (!(Reader[1] is DBNull)) && ((string)Reader[1] != ""))
            {
                nom += FormatString.Style((string)Reader[1]);
            }
            return nom.Trim();
        }
        /// <summary>
        /// Gère le champ Magasin
        /// </summary>
        /// <param name="Champ">Code magasin, nom, ville / Code Magasin/ATraiter, nom</param>
        /// <returns>Code magasin,nom,ville</returns>
        public static string PMagasin(ParamsValues UserParam, params object[] Reader)
        {
            // Expects the four columns of ChampSqlMagasin: code, store name, town, company name.
            // DBNull in columns 1 to 3 is replaced by an empty string directly in the caller's
            // array. The code goes through ToString, which gives an empty string for DBNull. Any
            // exception, such as a short array or a non-string column, yields an empty result.
            string txt;
            try
            {
                int i;
                for (i = 1; i < 4; i++)
                    if (Reader[i] is DBNull) Reader[i] = "";
                txt = NomMagasin(UserParam,
                    Reader[0].ToString(),
                    ((string)Reader[1]).Trim(),
                    ((string)Reader[2]).Trim(),
                    ((string)Reader[3]).Trim());
            }
            catch
            {
                txt = "";
            }
            return txt;
        }

        /// <summary>
        /// Donne les champs sql permettant de récupérer les informations a afficher d'un magasuin
        /// </summary>
        /// <param name="alias">alias a donner a la table modele</param>
        /// <returns></returns>
        public static string ChampSqlMagasin(params string[] alias)
        {
            // alias[0] names the store table and alias[1] the table whose nom becomes the fourth
            // column, which NomMagasin reads as the company name, so at least two aliases are
            // needed. With ("m", "s") the result is "m.code_magasin, m.nom,m.ville,s.nom", four
            // columns as NbSqlField_Magasin states.
            return alias[0].Trim() + ".code_magasin, " + alias[0].Trim() + ".nom," + alias[0].Trim() + ".ville," + alias[1].Trim() + ".nom" ;
        }

        /// <summary>
        /// Compose le nom d'un magasin selon le format choisi
        /// </summary>
        /// <param name="Champ">code magasin, nom magasin, ville magasin, nom société</param>
        /// <returns></returns>
        public static string NomMagasin(ParamsValues UserParam, params string[] Champ)
        {
            // Champ holds code, store name, town and company name, in that order. Names go through
            // Style and the town through StylePrenom. The CodeMag_NomSoc_VilleMag and
            // NomSoc_VilleMag layouts show the company name in place of the store name. A
            // TypeMagasin value not listed leaves the empty string, and unlike NomVendeur the
            // result is not trimmed.
            string Magasin = "";
            TypeMagasin modele = (TypeMagasin)UserParam.Comportement.TypeMagasin;
            switch (modele)
            {
                case TypeMagasin.CodeMag_NomMag:
                    Magasin = Champ[0] + " " + FormatString.Style(Champ[1]);
                    break;
                case TypeMagasin.CodeMag_NomMag_VilleMag:
                    Magasin = Champ[0] + " " + FormatString.Style(Champ[1]) + " " + FormatString.StylePrenom(Champ[2]);
                    break;
                case TypeMagasin.CodeMag_NomSoc_VilleMag:
                    Magasin = Champ[0] + " " + FormatString.Style(Champ[3]) + " " + FormatString.StylePrenom(Champ[2]);
                    break;
                case TypeMagasin.NomSoc_VilleMag:
                    Magasin = FormatString.Style(Champ[3]) + " " + FormatString.StylePrenom(Champ[2]);
                    break;
                case TypeMagasin.NomMag_VilleMag:
                    Magasin = FormatString.Style(Champ[1]) + " " + FormatString.StylePrenom(Champ[2]);
                    break;
                case TypeMagasin.CodeMag:
                    Magasin = Champ[0];
                    break;
                case TypeMagasin.CodeMagVille:
                    Magasin = Champ[0] + " " + FormatString.StylePrenom(Champ[2]);
                    break;
            }
            return Magasin;
        }
        /// <summary>
        /// le nombre de champ sql envoyé par ChampSqlMagasin
        /// </summary>
        public static int NbSqlField_Magasin = 4;

        #endregion

        #region modele
        /// <summary>
        /// Uses the TypeModele chosen in the user's settings, whereas PModeleOnly below always asks
        /// for ModeleLibModele whatever the settings say.
        /// </summary>
        public static string PModele(ParamsValues UserParam, params object[] Reader)
        {
            return FormatModele(UserParam, Reader);
        }
        public static string PModeleOnly(ParamsValues UserParam, params object[] Reader)
        {
            return FormatModele(TypeModele.ModeleLibModele, Reader);
        }

        /// <summary>
        /// Donne les champs sql permettant de récupérer les informations a afficher d'un modele
        /// </summary>
        /// <param name="alias_modele">alias a donner a la table modele</param>
        /// <param name="alias_critmod">alias à donner à la table critmod</param>
        /// <param name="alias_crit1">alias a donner a la table crit1</param>
        /// <param name="alias_crit2">alias a donner a la table crit2</param>
        /// <param name="alias_crit3">alias a donner a la table crit3</param>
        /// <param name="alias_crit4">alias a donner a la table crit4</param>
        /// <returns></returns>
        public static string ChampModele(string alias_modele, string alias_critmod, string alias_crit1, string alias_crit2, string alias_crit3, string alias_crit4)
        {
            //modele
            string res = alias_modele.Trim() + ".code_modele";
            // Always emits seven columns, matching NbSqlField_Modele and the Champ order
            // FormatModele reads: code, label, criteria-model label, then four criterion labels. A
            // null criterion alias becomes a literal null column, and with no criteria-model alias
            // all five criteria columns are null, so the count never changes. For ("m", null, ...)
            // the result is "m.code_modele, m.libelle,null, null, null, null, null".
            res += ", " + alias_modele.Trim() + ".libelle";
            //critere modele
            if (alias_critmod != null)
            {
                res += ", " + alias_critmod.Trim() + ".libelle";
                if (alias_crit1!=null)
                    res += ", " + alias_crit1.Trim() + ".libelle";
                else
                    res += ", null";
                if (alias_crit2 != null)
                    res += ", " + alias_crit2.Trim() + ".libelle";
                else
                    res += ", null";
                if (alias_crit3 != null)
                    res += ", " + alias_crit3.Trim() + ".libelle";
                else
                    res += ", null";
                if (alias_crit4 != null)
                    res += ", " + alias_crit4.Trim() + ".libelle";
                else
                    res += ", null";
            }
            else
                res += ",null, null, null, null, null";

            return res;
        }
        /// <summary>
        /// Formate les informations concernant un modele
        /// </summary>
        /// <param name="Champ">code modele, libelle modele,libelle critere modele, libelle crit1, libelle crit2, libelle crit3, libelle crit4</param>
        /// <returns>code modele, libelle modele, libelle crit1, libelle crit2, libelle crit3, libelle crit4</returns>
        public static string FormatModele(ParamsValues UserParam, params object[] Champ)
        {
            // Reads the layout from the user's TypeModele setting and never adds a line break.
            return FormatModele((TypeModele)UserParam.Comportement.TypeModele, false, Champ);
        }
        /// <summary>
        /// Formate les informations concernant un modele
        /// </summary>
        /// <param name="Champ">code modele, libelle modele,libelle critere modele, libelle crit1, libelle crit2, libelle crit3, libelle crit4</param>
        /// <returns>code modele, libelle modele, libelle crit1, libelle crit2, libelle crit3, libelle crit4</returns>
        public static string FormatModele(TypeModele type, params object[] Champ)
        {
            return FormatModele(type, false, Champ);
        }
        public static string FormatModele(TypeModele type, bool SupportNewLine, params object[] Champ)
        {
            // type is tested bit by bit, so one value can ask for several parts. Parts are added
            // through FormatString.SansChaineVide in a fixed order: upper-cased code, label,
            // criteria from columns 3 to 6, and last the criteria-model label from column 2,
            // although it comes earlier in the row. A column is skipped when it is null or DBNull.
            StringBuilder sb = null;
            if ((Champ[0] != null) && (!(Champ[0] is DBNull)) && ((type & TypeModele.Modele) != 0))
                sb = FormatString.SansChaineVide(sb, ((string)Champ[0]).ToUpper());

            if ((Champ[1] != null) && (!(Champ[1] is DBNull)) && ((type & TypeModele.LibModele) != 0))
                sb = FormatString.SansChaineVide(sb, (string)Champ[1]);

            if ((type & TypeModele.Critere) != 0)
            {
                if ((sb != null) && (sb.Length > 0))
                {
                    // With SupportNewLine the criteria start on a new line, but only when
                    // something was already written before them.
                    if (SupportNewLine) sb.AppendLine();
                }
                if ((Champ[3] != null) && (!(Champ[3] is DBNull)))
                    sb = FormatString.SansChaineVide(sb, (string)Champ[3]);
                if ((Champ[4] != null) && (!(Champ[4] is DBNull)))
                    sb = FormatString.SansChaineVide(sb, (string)Champ[4]);
                if ((Champ[5] != null) && (!(Champ[5] is DBNull)))
                    sb = FormatString.SansChaineVide(sb, (string)Champ[5]);
                if ((Champ[6] != null) && (!(Champ[6] is DBNull)))
                    sb = FormatString.SansChaineVide(sb, (string)Champ[6]);
            }

            if(((type & TypeModele.LibCritere) != 0) && (Champ[2] != null) && (!(Champ[2] is DBNull)))
                sb = FormatString.SansChaineVide(sb, (string)Champ[2]);

            // When sb is still null after every step, the result is "-" instead of an empty
            // string.
            if (sb == null)
                return "-";
            return sb.ToString();
        }
        /// <summary>
        /// Le nombre de champ sql envoyé par chaînage sql modele
        /// </summary>
        public static int NbSqlField_Modele = 7;

        #endregion

        #region Marque
        /// <summary>
        /// Gère le champ marque
        /// </summary>
        /// <returns></returns>
        public static string PMarque(ParamsValues UserParam, params object[] Reader)
        {
            // A null array, or a null or DBNull first column, gives an empty string. When
            // CodeFournisseur is set, only the text before the first space is kept, so "ABC DEF"
            // is styled as "ABC"; otherwise the whole value is styled.
            if ((Reader == null) || (Reader[0] == DBNull.Value) || (Reader[0] == null))
                return "";
            if (UserParam.Comportement.CodeFournisseur)
                return FormatString.StylePrenom(((string)Reader[0]).Split(' ')[0]);
            return FormatString.StylePrenom((string)Reader[0]);
        }
        #endregion

        #region RFS
        public static string PSousFamille(ParamsValues UserParam, params object[] Reader)
        {

            // Starts from the translated default label and replaces it with the styled Reader[1]
            // when that is present and not empty. The upper-cased code in Reader[0] is put in
            // front whenever it is present, even before the default label. So ("a1", DBNull) gives
            // "A1 " followed by the default label.
            string Sousfamille = (string)LoadResources.LoadPack.Translate("Sous-famille par défaut");
            if ((Reader[1] != null) && (!(Reader[1] is DBNull)) && ((string)Reader[1] != ""))
            {
                Sousfamille = FormatString.Style((string)Reader[1]);
            }
            if ((Reader[0] != null) && (!(Reader[0] is DBNull)))
            {
                Sousfamille = ((string)Reader[0]).ToUpper().Trim() + " " + Sousfamille.Trim();
            }
            return Sousfamille.Trim();
        }
        public static string PRayon(ParamsValues UserParam, params object[] Reader)
        {
            // Unlike PSousFamille, the code is added only together with a present, non-empty
            // label. Without a label the translated default stands alone and Reader[0] is not
            // read.
            string Rayon = (string)LoadResources.LoadPack.Translate("Rayon par défaut");
            if ((Reader[1] != null) && (!(Reader[1] is DBNull)) && ((string)Reader[1] != ""))
            {
                Rayon = ((string)Reader[0]).ToUpper() + " " + FormatString.Style((string)Reader[1]);
            }
            return Rayon.Trim();
        }
        public static string PFamille(ParamsValues UserParam, params object[] Reader)
        {
            // Same rule as PRayon, with the family default label.
            string Famille = (string)LoadResources.LoadPack.Translate("Famille par défaut");
            if ((Reader[1] != null) && (!(Reader[1] is DBNull)) && ((string)Reader[1] != ""))
            {
                Famille = ((string)Reader[0]).ToUpper() + " " + FormatString.Style((string)Reader[1]);
            }

            return Famille.Trim();
        }
        public static string ChampSqlSousFamille(string alias_rfs)
        {
            // Two columns, code then label, matching NbSqlField_RFS and the Reader order used by
            // PSousFamille, PRayon and PFamille.
            return alias_rfs.Trim() + ".code_rfs, " + alias_rfs.Trim() + ".libelle";
        }

        public static int NbSqlField_RFS = 2;

        #endregion



        #endregion

        #region Code articles
        /// <summary>
        /// Passe les Code articles de la forme
        /// 7EANT + 7EAN = article_code+ean_code en chiffres (Stock en direction des Enseignes)
        /// Forme
        /// XXXXXXX-000000
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        public static string PCode(ParamsValues UserParam, params object[] Reader)
        {
            // Empty text, including DBNull whose ToString is empty, or a zero value gives an empty
            // string. The number holds two parts: the low 14 bits (mask 0x3FFF) print first, then
            // the value shifted right by 14 prints after a dash with six digits. For 5 * 16384 +
            // 123 = 82043 the result is "123-000005". Convert.ToInt64 sits outside the try, so an
            // unreadable value throws.
            string code = "";
            if (Reader[0].ToString() == "")
                return "";
            long numero = Convert.ToInt64(Reader[0]);
            if (numero == 0)
                return "";
            try
            {
                code = string.Format("{0}-{1:000000}", numero & 0x3FFF, numero >> 0xe);
            }
            catch
            {
            }
            return code;
        }

        /// <summary>
        /// transforme un code à plus de deux chiffres en 3 digits symbole + #chaque chiffre lui associe un autre
        /// </summary>
        /// <param name="Prix"></param>
        /// <returns></returns>
        public static string PrixAchatCode(ParamsValues UserParam, string Prix)
        {
            // Each character 0 to 9 is replaced by the entry at that index of
            // Comportement.MotAchatCode, and any other character is copied unchanged. So "12.50"
            // becomes entries 1 and 2, then '.', then entries 5 and 0. MotAchatCode therefore
            // needs entries at indexes 0 to 9.
            string res = "";
            foreach (char c in Prix)
            {
                int chiffre=-1;
                switch (c)
                {
                    case '0': chiffre = 0; break;
                    case '1': chiffre = 1; break;
                    case '2': chiffre = 2; break;
                    case '3': chiffre = 3; break;
                    case '4': chiffre = 4; break;
                    case '5': chiffre = 5; break;
                    case '6': chiffre = 6; break;
                    case '7': chiffre = 7; break;
                    case '8': chiffre = 8; break;
                    case '9': chiffre = 9; break;
                }
                if (chiffre >= 0)
                    res += UserParam.Comportement.MotAchatCode[chiffre];
                else
                    res += c;
            }
            return res;
        }

        #endregion

        #region Code Membre
        /// <summary>
        /// Signature shared by the formatters in this class, so a column's formatter can be held
        /// and called as a value.
        /// </summary>
        public delegate string PTransform(ParamsValues UserParams, object[] Reader);

        public static string PMembre(ParamsValues UserParam, params object[] Reader)
        {
            // Reader[0] is the nom column and Reader[1] the prenom column, as ChampSqlMembre
            // selects them. NomPrenom gives the upper-cased nom then the styled prenom. PrenomNom
            // and any other TypeMembre value give the reverse order.
            string Membre = "";
            TypeMembre modele = (TypeMembre)UserParam.Comportement.TypeMembre;
            switch (modele)
            {
                case TypeMembre.NomPrenom:
                    Membre = (FormatString.StylePrenom((string)Reader[1]));
                    Membre = ((string)Reader[0]).Trim().ToUpper() + " " + Membre.Trim();
                    break;
                case TypeMembre.PrenomNom:
                default:
                    Membre = (FormatString.StylePrenom((string)Reader[1]));
                    Membre = Membre.Trim() + " " + ((string)Reader[0]).Trim().ToUpper();
                    break;
            }
            return Membre;
        }

        public static string ChampSqlMembre(params string[] alias)
        {
            // Two columns, nom then prenom, each wrapped in COALESCE with an empty string so the
            // string casts in PMembre never meet DBNull.
            return "COALESCE(" + alias[0].Trim() + ".nom,''), COALESCE(" + alias[0].Trim() + ".prenom, '')";
        }
        #endregion

        #region Code Prix
        /// <summary>
        /// Passe Prix + monnaie en double suivi du caractère de monnaie
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        public static string PPrix(ParamsValues UserParam, params object[] Reader)
        {
            // The culture's NumberFormatInfo is cloned once, on first use, because the clone is
            // writable and the culture's own copy stays unchanged. Every call then overwrites the
            // currency symbol with the styled Reader[1] and the decimal count with TailleDecimal
            // before formatting, so neither setting carries over from an earlier row. Reader[1] is
            // read with as, so a DBNull currency passes null to Style.
            if (_Num == null)
                _Num = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
            _Num.CurrencySymbol = FormatString.Style(Reader[1] as string);
            _Num.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;
            // A zero amount, or none (NULL: a day without objective, a store without currency),
            // displays as empty text.
            if (!(Reader[0] is DBNull) && Convert.ToDecimal(Reader[0]) != 0)
                return String.Format(_Num, "{0:c}", Reader[0]);
            return "";

        }
        public static string PPrixVide(ParamsValues UserParam, params object[] Reader)
        {
            // Gives the same output as PPrix, but the amount is converted first and the shared
            // format is set up only for a non-zero amount. Reader[0] must therefore convert to
            // decimal, and Reader[1] is cast directly, so it has to be a string or null.
            if (Convert.ToDecimal(Reader[0]) != 0)
            {
                if (_Num == null)
                    _Num = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                _Num.CurrencySymbol = FormatString.Style((string)Reader[1]);
                _Num.CurrencyDecimalDigits = UserParam.Comportement.TailleDecimal;
                return String.Format(_Num, "{0:c}", Reader[0]);
            }
            return "";
        }
        /// <summary>
        /// Shared by PPrix and PPrixVide and created lazily; it keeps the symbol and decimal count
        /// of the last formatted amount until the next call overwrites them.
        /// </summary>
        private static System.Globalization.NumberFormatInfo _Num = null;
        #endregion

        #region Caisse

        /// <summary>
        /// Passe l'opération de caisse d'après le numéro
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        public static string POpTra(ParamsValues UserParam, params object[] Reader)
        {
            string opTra;
            try
            {
                // Only the low byte of the number selects the OpTra value, while PTypeTra reads
                // the second byte: 0x0203 gives OpTra 3 here and TypeTra 2 there. The description
                // is cut at its first '=' and trimmed. Any failure, including a DBNull value that
                // Convert.ToInt32 rejects, gives an empty string.
                opTra = EnumDescription.ReturnDescription((OpTra)(Convert.ToInt32(Reader[0]) & 0xFF)).Split('=')[0].Trim();
            }
            catch
            {
                opTra = "";
            }
            return opTra;

        }
        #endregion

        /// <summary>
        /// passe le sexe d'après le numéro
        /// </summary>
        /// <returns></returns>
        public static string PSexe(ParamsValues UserParam, params object[] Reader)
        {
            string sexe;
            try
            {
                // Accepts either a Sexe value or anything Convert.ToInt32 can read. Only the
                // trimmed text before the first '=' of the description is returned, and a failed
                // conversion or lookup gives an empty string.
                Sexe val;
                if (Reader[0] is Sexe)
                    val = (Sexe)Reader[0];
                else
                    val = (Sexe)Convert.ToInt32(Reader[0]);
                sexe = EnumDescription.ReturnDescription(val).Split('=')[0].Trim();
            }
            catch
            {
                sexe = "";
            }
            return sexe;
        }

        #region Pays

        /// <summary>
        /// correspond au champ pays et pays2
        /// </summary>
        public static string PPays(ParamsValues UserParam, params object[] Reader)
        {
            // DBNull in either column is replaced by an empty string in the caller's array. Both
            // values are lower-cased and trimmed before Style, and the second is added after ", "
            // only when it is not empty.
            for (int i = 0; i < 2; i++)
                if (Reader[i] is System.DBNull)
                    Reader[i] = "";

            string pays = ((string)Reader[0]).ToLower();
            pays = pays.Trim();

            string pays2 = ((string)Reader[1]).ToLower();
            pays2 = pays2.Trim();

            if (pays2.Length > 0)
                return FormatString.Style(pays) + ", " + FormatString.Style(pays2);
            return FormatString.Style(pays);
        }
        #endregion

        #region Règlements
        /// <summary>
        /// correspond à Le champ reglement et reglement2
        /// </summary>
        public static string PReglement(ParamsValues UserParam, params object[] Reader)
        {
            // Same scheme as PPays, except that a "{0}" placeholder in the second label is
            // replaced by the literal text "monnaie secondaire" before styling.
            for (int i = 0; i < 2; i++)
                if (Reader[i] is System.DBNull)
                    Reader[i] = "";

            string reglement = ((string)Reader[0]).ToLower();
            reglement = reglement.Trim();

            string reglement2 = ((string)Reader[1]).ToLower();
            reglement2 = reglement2.Trim();

            if (reglement2.Length > 0)
                return FormatString.Style(reglement) + ", " + FormatString.Style(reglement2.Replace("{0}", "monnaie secondaire"));
            return FormatString.Style(reglement);
        }
        #endregion

        #region Libellé de monnaie
        /// <summary>
        /// correspond au libellé de monnaie
        /// </summary>
        public static string PLibReglement(ParamsValues UserParam, params object[] Reader)
        {
            // Single-column form of the PReglement rule: DBNull becomes empty, and the text is
            // lower-cased and trimmed, with "{0}" replaced by "monnaie secondaire" before styling.
            if (Reader[0] is System.DBNull)
                Reader[0] = "";

            string libelle = ((string)Reader[0]).ToLower();
            libelle = libelle.Trim();

            return FormatString.Style(libelle.Replace("{0}","monnaie secondaire"));
        }
        #endregion

        #region Taille
        /// <summary>
        /// correspond au champ taille uniquement les libelle en fait
        /// </summary>
        public static string PTaille(ParamsValues UserParam, params object[] Reader)
        {
            // Only the label in Reader[1] is shown, upper-cased. Reader[0] is ignored, and
            // Reader[1] must be a string.
            return ((string)Reader[1]).ToUpper();
        }
        #endregion

        #region Envois

        #region Vendeur
        /// <summary>
        /// Gère le champ vendeur
        /// </summary>
        /// <param name="Champ">Code vendeur, nom, prenom</param>
        /// <returns>nom,prenom (code)</returns>
        public static string PVendeur(ParamsValues UserParam, params object[] Reader)
        {
            // Expects the three columns of ChampSqlVendeur: code, nom, prenom. DBNull in nom and
            // prenom is replaced by an empty string in the caller's array, and the code goes
            // through ToString.
            for (int i = 1; i < 3; i++)
                if (Reader[i] is DBNull) Reader[i] = "";
            return NomVendeur(UserParam, Reader[0].ToString(), ((string)Reader[1]).Trim(), ((string)Reader[2]).Trim());
        }
        /// <summary>
        /// Donne les champs sql permettant de récupérer les informations a afficher d'un vendeur
        /// </summary>
        /// <param name="alias">alias a donner a la table vendeur</param>
        /// <returns></returns>
        public static string ChampSqlVendeur(string alias)
        {
            // Three columns in the order PVendeur and NomVendeur read them; with alias "v" the
            // result is "v.code_vendeur,v.nom,v.prenom".
            return alias.Trim() + ".code_vendeur," + alias.Trim() + ".nom," + alias.Trim() + ".prenom";
        }
        public static string NomVendeur(ParamsValues UserParam, params string[] Champ)
        {
            // Champ[1] is the nom, styled with Style, and Champ[2] the prenom, styled with
            // StylePrenom. A TypeVendeur value not listed leaves the empty string. The final Trim
            // only removes spaces at the ends, so a middle part that styles to an empty string
            // still leaves two spaces.
            string Vendeur = "";
            TypeVendeur modele = (TypeVendeur)UserParam.Comportement.TypeVendeur;
            switch (modele)
            {
                case TypeVendeur.Code:
                    Vendeur = Champ[0];
                    break;
                case TypeVendeur.Code_Nom:
                    Vendeur = Champ[0] + " " + FormatString.Style(Champ[1]);
                    break;
                case TypeVendeur.Code_Nom_Prenom:
                    Vendeur = Champ[0] + " " + FormatString.Style(Champ[1]) + " " + FormatString.StylePrenom(Champ[2]);
                    break;
                case TypeVendeur.Code_Prenom:
                    Vendeur = Champ[0] + " " + FormatString.StylePrenom(Champ[2]);
                    break;
                case TypeVendeur.Code_Prenom_Nom:
                    Vendeur = Champ[0] + " " + FormatString.StylePrenom(Champ[2]) + " " + FormatString.Style(Champ[1]);
                    break;
                case TypeVendeur.Nom:
                    Vendeur = FormatString.Style(Champ[1]);
                    break;
                case TypeVendeur.Nom_Prenom:
                    Vendeur = FormatString.Style(Champ[1]) + " " + FormatString.StylePrenom(Champ[2]);
                    break;
                case TypeVendeur.Prenom:
                    Vendeur = FormatString.StylePrenom(Champ[2]);
                    break;
                case TypeVendeur.Prenom_Nom:
                    Vendeur = FormatString.StylePrenom(Champ[2]) + " " + FormatString.Style(Champ[1]);
                    break;
            }
            return Vendeur.Trim();
        }

        #endregion

        #endregion

        #region Enveloppe
        /// <summary>
        /// Informations à propos d'un jy a partire du jour de la semaine
        /// </summary>
        /// <returns></returns>
        public static string PJourSemaine(ParamsValues UserParam, params object[] Reader)
        {
            // Reader[0] must be a DateTime. UltraCourt keeps only the upper-cased first letter of
            // the abbreviated day name, Court the styled abbreviation and Long the styled full
            // name, all in LoadPack.CurrentCulture. Any other setting gives "?".
            switch ((TypeJourSemaine)UserParam.Comportement.AffJourSemaine)
            {
                case TypeJourSemaine.UltraCourt:
                    return ((DateTime)Reader[0]).ToString("ddd", LoadPack.CurrentCulture).Substring(0, 1).ToUpper();

                case TypeJourSemaine.Court:
                     return FormatString.Style(((DateTime)Reader[0]).ToString("ddd", LoadPack.CurrentCulture));
                    
                case TypeJourSemaine.Long:
                    return FormatString.Style(((DateTime)Reader[0]).ToString("dddd", LoadPack.CurrentCulture));
            }
            return "?";
        }

        #endregion

        #region type
        /// <summary>
        /// Passe le type de la commande en Lettres
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        public static string PTypeCde(ParamsValues UserParam, params object[] Reader)
        {
            // Same pattern as PSexe, applied to TypeCde: either an enum value or an integer, the
            // description text before the first '=', and an empty string on failure.
            string Cde;
            try
            {
                TypeCde val;
                if (Reader[0] is TypeCde)
                    val = (TypeCde)Reader[0];
                else
                    val = (TypeCde)Convert.ToInt32(Reader[0]);
                Cde = EnumDescription.ReturnDescription(val).Split('=')[0].Trim();
            }
            catch
            {
                Cde = "";
            }
            return Cde;
        }
        /// <summary>
        /// Passe le type de mouvement en littéral
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        public static string PTypeRec(ParamsValues UserParam, params object[] Reader)
        {
            // Same pattern as PTypeCde, applied to TypeMvt.
            string rec;
            try
            {
                TypeMvt val;
                if (Reader[0] is TypeMvt)
                    val = (TypeMvt)Reader[0];
                else
                    val = (TypeMvt)Convert.ToInt32(Reader[0]);
                rec = EnumDescription.ReturnDescription(val).Split('=')[0].Trim();
            }
            catch
            {
                rec = "";
            }
            return rec;
        }
        /// <summary>
        /// Passe le type en lettres
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        public static string PTypeTra(ParamsValues UserParam, params object[] Reader)
        {
            string Op;
            try
            {
                // The second byte of the number, (value >> 8) & 0xFF, selects the TypeTra value,
                // so 0x0203 gives 2; the low byte is the one POpTra reads.
                Op = EnumDescription.ReturnDescription((TypeTra)((Convert.ToInt32(Reader[0]) >> 8) & 0xFF)).Split('=')[0].Trim();
            }
            catch
            {
                Op = "";
            }
            return Op;
        }
        #endregion

        #region téléphone et fax
        /// <summary>
        /// correspond au champ téléphone uniquement
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        public static string PTelephone(ParamsValues UserParam, params object[] Reader)
        {
            // Reader[0] must be a string; all the layout work is done by DisplayNumber.
            string number = "";
            number = DisplayNumber(UserParam, (string)Reader[0]);
            return number;
        }
        
        public static string DisplayNumber(ParamsValues UserParam,string number)
        {
            // Builds a leading part first, then groups the remaining characters according to the
            // TypePhone setting; any other setting returns the leading part alone. With a leading
            // "+", the leading part is number[1], "(+", number[2], number[3], number[4] and ") ",
            // and grouping starts at index 5 once the index++ below runs. Without it, the first
            // character is kept and grouping starts at index 1. The Length checks guard short
            // numbers.
            string phone = "";
            int index = 0;
            if (number.StartsWith("+"))
            {
                index++;
                if (number.Length > index)
                    phone += number[index];
                index++;
                phone += "(+";
                if (number.Length > index)
                    phone += number[index];
                index++;
                if (number.Length > index)
                    phone += number[index];
                index++;
                if (number.Length > index)
                    phone += number[index];
                phone += ") ";
            }
            else if (number.Length > index)
                phone += number[index];
            index++;
            switch ((TypePhone)UserParam.Comportement.TypePhone)
            {
                case TypePhone.International:
                    // A space follows every third grouped character, including a trailing one:
                    // "0123456789" gives "0123 456 789 ".
                    for (int i = index; i < number.Length; i++)
                    {
                        phone += number[i];
                        if ((i - index) % 3 == 2)
                            phone += ' ';
                    }
                    break;
                case TypePhone.Francais:
                    // A space follows the first grouped character and then every second one,
                    // including a trailing one: "0123456789" gives "01 23 45 67 89 ".
                    for (int i = index; i < number.Length; i++)
                    {
                        phone += number[i];
                        if ((i - index + 1 ) % 2 == 1)
                            phone += ' ';
                    }
                    break;
            }
            return phone;
        }

        #endregion

        /// <summary>
        /// Transforme le code en valeur d'enum
        /// </summary>
        /// <typeparam name="T">type de l'enum</typeparam>
        public class CEnum<T>
        {
            /// <summary>
            /// Reader[0] is cast straight to T, so it must already hold a T. Unlike PSexe there is
            /// no integer conversion, and the full description is returned without cutting at '='.
            /// </summary>
            public static string PEnum(ParamsValues UserParam, params object[] Reader)
            {
                T code = (T)Reader[0];
                return EnumDescription.ReturnDescription(code);
            }
        }

        /// <summary>
        /// Non-generic form: the boxed value is passed to ReturnDescription as it is, and the whole
        /// description is returned.
        /// </summary>
        public static string PEnum(ParamsValues UserParam, params object[] Reader)
        {
                return EnumDescription.ReturnDescription(Reader[0]);
        }

        #region Index tables
        public enum CptCode
        {
            MaxCpt = 999999
        }
		#endregion
		
		#endregion

        #endregion


    }
}
