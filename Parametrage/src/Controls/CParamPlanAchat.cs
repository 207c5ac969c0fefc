#pragma warning disable 1591

namespace Parametrage.Controls
{
    using RenraLix;
    using System.Windows.Forms;
    using TemplateObjet;
    using ParamsControl = TemplateObjet.ParamsControl;
    using ObnoTor;
    using MelnoBex;

	/// <summary>
    /// Paramètre de Type Plan d'achat (RenraLix.AvRechFile)
	/// </summary>
	internal class CParamPlanAchat : CParamRenraLix
	{
        /// <summary>
        /// Le Param de base du paramètre nécéssite-il une connexion à la base de donnée ?
        /// On en a besoin ici pour initialiser la AvRechFile de ce paramètre
        /// </summary>
        public override bool NeedSQLConnection { get { return true; } }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="definition"> Param de base du paramètre </param>
        /// <param name="valeurs"> DataTable contenant les valeurs actuelles des paramètres </param>
        /// <param name="ListDesControlParametre"> Dictionnaire des CParam de la page de paramètres </param>
        public CParamPlanAchat(ParamsControl.Param definition, ParamsControl.ParamsValues valeurs,System.Collections.Generic.Dictionary<string,CParam> ListDesControlParametre)
            :base(definition,valeurs,ListDesControlParametre)
		{

		}

        /// <summary>
        /// Force la table qui sera utilisée à la table des Recherche ANFC
        /// Puis affiche le libellé s'il ne s'agit pas d'un paramètre vide
        /// </summary>
        /// <param name="AvRechFile"></param>
        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            // Does nothing when no search field is supplied.
            if (AvRechFile != null)
            {
                // Cast from a raw enum value. The table is chosen by number, not by a named
                // member.
                AvRechFile.TableToUse = (AvRechFile.table)42; // Table ANFC

                // Paramètre non défini
                if (ParamValue as string == "")
                    AvRechFile.Choix = "";
                else
                    AffichageLibelle();
            }
        }
	}
}

#pragma warning restore 1591
