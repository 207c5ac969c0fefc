using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using RepCommon;
using RepGestionSQL;
using PlugIns;
using Port;
using PlugIns.Addons;
using static PlugIns.Addons.PluginComportement;
using LectureCodeBarres;
using TemplateObjet;
using DesignProgress;
using RepGestionBase;
using Parametre;
using LienSGBDM;

namespace GestionVteBis.Cartepaiement
{
    /// <summary>
    /// Classe PluginCodeCarteInterne
    /// </summary>
    /// <remarks>
    /// Repérer et retourner les infos suite à l'utilisation d'une carte interne (réduction, ...)
    /// </remarks>
    public class PluginCodeCarteInterne : IPluggable
    {
        #region Variables privées
        private QueVeuxTu _QueVeuxTu = null;
        #endregion

        #region IPluggable Members
        /// <summary>
        /// Run criteria plug in
        /// </summary>
        /// <param name="Options"></param>
        /// <param name="Param"></param>
        public void RunPlug(PluginEntry Options, object Param)
        {
            // Param must be a PluginComportementEnvironment whose Context is an object array
            // holding the QueVeuxTu at index 0; anything else makes a cast throw.
            PluginComportementEnvironment Environnement = (PluginComportementEnvironment)Param;

            // Structure d'appel
            this._QueVeuxTu = (QueVeuxTu)((object[])Environnement.Context)[0];

            // Test permettant de vérifier si des infos sont attentues
            if (this._QueVeuxTu.ParamsPlug.Count == 0)
            {
                // With no plug-in parameters there is nothing to match.
                return;
            }

            // On a ddonc le code dans "this._QueVeuxTu.ChampRecherche"
            string Code = this._QueVeuxTu.ChampRecherche.TrimStart('0');

            // Action à typer aussi
            QueVeuxTu.TAction Action = this._QueVeuxTu.Action;

            // On fait des actions plus fines pour savoir si le code a déjà été traité
            if (Code.Length != 12 || TemplateObjet.API.FormatString.IsNumeric(Code) == false || TemplateObjet.API.Ean13.VerificationKey(Code) == false || (Action != QueVeuxTu.TAction.Modification && Action != QueVeuxTu.TAction.Indeterminer))
            {
                // After leading zeros are stripped, the code must be exactly 12 digits with a
                // valid EAN-13 key. A 13-character scan with one leading zero passes; one with two
                // leading zeros drops to 11 characters and is ignored. Actions other than
                // FenetreModification and AucuneAction also end here.
                return;
            }

            // Parcours de chaque paramètres
            foreach (QueVeuxTu.ParamPlugRecherche PPR in this._QueVeuxTu.ParamsPlug)
            {
                RechercheCode rc;

                // On teste si le nom est validé
                if (PPR.TypeName == this.GetType().Name)
                {
                    // Params must be a RechercheCode whose RCode is the card prefix, at most 10
                    // characters so the two digits after it exist. With RCode "21" and Code
                    // "210312345678", "03" gives Ordre "4", which is matched against
                    // libtaille.ordre. No_CritMod goes into the query with quotes doubled, and a
                    // null is sent as empty.
                    rc = (RechercheCode)PPR.Params;
                }
                else
                {
                    continue;
                }

                // On evalue si le code correspond
                if (Code.Substring(0, rc.RCode.Length) == rc.RCode)
                {
                    // Retourne ici car il faut obligatoitement traiter l'action avant
                    string Ordre = Convert.ToInt32(Code.Substring(rc.RCode.Length, 2)) + 1 + "";

                    // Structure de traitement
                    Traitment Pro = new Traitment();
                    
                    // Retour
                    QueVeuxTu.RetourArticle RArticle = null;
                    
                    // Simple du signe progress
                    Pro.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
                    {
                        // Data
                        SQLDirectReader SqlReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions
                            , string.Format(@"SELECT '{0}','{3}', cc.no_critmod, cc.no_libtaille, c.code, m.code_modele, m.libelle,n1.libelle, n2.libelle, n3.libelle, n4.libelle,m.libelle , cm.libelle, lt.libelle, m.no_modele, c.type
                                        , (SELECT MIN(c1.code) FROM code As c1 LEFT JOIN critcode AS cc1 ON (c1.no_code = cc1.no_code)
                                        WHERE c1.type = 0 AND cc1.no_critmod = cc.no_critmod AND cc1.no_libtaille = cc.no_libtaille)
                                        FROM critcode AS cc
                                        LEFT JOIN code AS c ON (cc.no_code = c.no_code)
                                        LEFT JOIN critmod AS cm ON (cm.no_critmod = cc.no_critmod)
                                        LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = cm.no_niveau1)
                                        LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = cm.no_niveau2)
                                        LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = cm.no_niveau3)
                                        LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = cm.no_niveau4)
                                        LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele)
                                        LEFT JOIN libtaille AS lt ON (lt.no_libtaille = cc.no_libtaille)
                                        WHERE cc.no_critmod = '{1}' AND ({2})
                                        AND lt.ordre = '{4}'", 0, (rc.No_CritMod ?? "").Replace("'", "''"), ConditionCode.RetourWhereArticle("c"), 16, Ordre));

                        // Traitment sur les data
                        SqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            // Test de l'annulation demandée
                            while (SqlDataResult.DataReader.Read())
                            {           
                                Reader.CancelCheck();

                                // Structure de retour
                                RArticle = new QueVeuxTu.RetourArticle();
                                // Ordinals follow the SELECT list. Columns 0 and 1 are the
                                // literals 0 and 16 set by string.Format. Column 11 is the
                                // repeated m.libelle and is not read. Column 16 is the lowest
                                // type-0 code sharing this no_critmod and no_libtaille. Only the
                                // first row is used.
                                RArticle.TypeInformation = (QueVeuxTu.TypeInformation)SqlDataResult.DataReader.GetInt32(0);
                                RArticle.Action = (QueVeuxTu.TAction)SqlDataResult.DataReader.GetInt32(1);
                                RArticle.No_CritMod = SqlDataResult.DataReader.GetString(2);
                                RArticle.No_LibTaille = SqlDataResult.DataReader.GetString(3);
                                RArticle.Code = SqlDataResult.DataReader.GetString(4);
                                RArticle.Code_Modele = SqlDataResult.DataReader.GetString(5);
                                RArticle.LibelleModele = SqlDataResult.DataReader.GetString(6);
                                RArticle.Niveau1 = SqlDataResult.DataReader.GetString(7);
                                RArticle.Niveau2 = SqlDataResult.DataReader.GetString(8);
                                RArticle.Niveau3 = SqlDataResult.DataReader.GetString(9);
                                RArticle.Niveau4 = SqlDataResult.DataReader.GetString(10);
                                RArticle.LibelleCrit = SqlDataResult.DataReader.GetString(12);
                                RArticle.LibelleTaille = SqlDataResult.DataReader.GetString(13);
                                RArticle.No_Modele = SqlDataResult.DataReader.GetString(14);
                                RArticle.TypeCode = (TTypeDeCode)SqlDataResult.DataReader.GetInt32(15);
                                RArticle.CodeEan = SqlDataResult.DataReader.GetString(16);

                                // Retro compatibilite --> On a toujours renseigne RArticle.Code
                                if (RArticle.TypeCode == TTypeDeCode.Ean13Court || RArticle.TypeCode == TTypeDeCode.Ean13)
                                {
                                    // For Ean13Court and Ean13, Code takes the type-0 code from
                                    // column 16, so it can differ from the code stored on this
                                    // row.
                                    RArticle.Code = RArticle.CodeEan;
                                }

                                // recuperer le no_critmod
                                RechercheCode r = new RechercheCode();
                                r.No_CritMod = RArticle.No_CritMod;
                                // The tag keeps the whole scanned code, not just the prefix, along
                                // with the No_CP_Param of the matched parameter.
                                r.RCode = Code;
                                r.No_CP_Param = rc.No_CP_Param;

                                // Tag
                                RArticle.Tag = r;
                                
                                // Important sinon la suite ne s'affiche pas
                                break;
                            }
                        });

                        // Execution
                        SqlReader.Execute(Source);
                    });

                    // When the query fails or returns no row, RArticle stays null: nothing is
                    // added, but the caller's completion handler is still called.
                    Pro.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                    {
                        // Ajout au sources
                        if (Error == null && RArticle != null)
                        {
                            this._QueVeuxTu.Informations.Add(RArticle);
                        }

                        // Fin du traitement
                        if (this._QueVeuxTu.TraitmentCompleteEventHandler != null)
                        {
                            bool dummy = false;
                            // The caller's handler gets its own Traitment and the error, if any;
                            // any ExceptionHandled value it sets is discarded.
                            this._QueVeuxTu.TraitmentCompleteEventHandler(this._QueVeuxTu.Traitment, Error, ref dummy);
                        }
                    });

                    // Ici on a alors on a trouvé le bon code et donc la bonne ref
                    Pro.BeginExecute(this._QueVeuxTu.Form, new object[] 
                        {
                            rc.No_CritMod
                            , Code
                            , Ordre
                        });
    
                    // Dire que l'on attend impérativement une suite
                    Environnement.NoReturns = "Attendre";
                    // Stops at the first matching prefix, so when several configured prefixes
                    // match, their order in ParamsPlug decides which one applies.
                    break;
                }
            }

            // Evenement envoyée pour les traitments longs
            if (EvPlugIn != null)
            {
                // Raised whether or not a prefix matched, but not when the code was rejected
                // earlier.
                EvPlugIn(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event plug in
        /// </summary>
        public event System.EventHandler EvPlugIn;
        #endregion
    }
}
