using JaldaNex;
using TemplateObjet.ParamsControl;

namespace Port.Params
{
    /// <summary>
    /// Paramètres de l'édition d'une saisie par codes à barres, transmis par
    /// TOptionPort.PrintSaisieBarre au traitement d'impression ; leurs membres viennent avec les
    /// parties qui les lisent et les remplissent (056, 066).
    /// </summary>
    public class OptionSaisieBarre
    {
        /// <summary>
        /// Numéro de l'entête de la saisie à éditer, dans la table d'entête de TypeSaisie.
        /// </summary>
        public string No_Entete;
        public TypeSaisie TypeSaisie;
        public ParamsValues UserParam;
        public Rights UserRights;
        public ParametrageEditionSaisieBarre OptionsEdition = new ParametrageEditionSaisieBarre();

        public OptionSaisieBarre(string No_Entete, TypeSaisie TypeSaisie, ParamsValues UserParam, Rights UserRights)
        {
            this.No_Entete = No_Entete;
            this.TypeSaisie = TypeSaisie;
            this.UserParam = UserParam;
            this.UserRights = UserRights;
        }
    }
}
