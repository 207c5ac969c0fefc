using System.Collections.Generic;
using System.Windows.Forms;


using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Classe qui permet de créer ou de mettre à jour un control de paramétrage affichant un tarif utilisateur.
    /// Ce type de parametre spécifique affiche automatiquement l'ensemble des tarif utilisateur pour ce paramètre.
    /// Ce lien doit se faire dans la procedure d'appel des parametres sinon l'affiche ne sera pas 
    /// identique pour tous les utilisateurs.
    /// </summary>
    internal class CParamTarif : CParamRenraLix
    {
        /// <summary>
        /// Constructeur à utiliser pour initialiser un nouveau objet, lorsque l'on a
        /// ni panel, ni toltip, ni indexTab
        /// </summary>
        /// <param name="definition">Parametre</param>
        /// <param name="valeurs">Valeur du parametre</param>
        /// <param name="ListDesControlParametre">Liste des controls de parametrage (doit etre remplie apres coup)</param>
        public CParamTarif(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }


        /// <summary>
        /// Méthode qui se charge d'affecter les attributs d'AvRechFile
        /// </summary>
        /// <param name="AvRechFile">Controle de saisie</param>
        protected override void UpdateControl(RenraLix.AvRechFile AvRechFile)
        {
            // Nothing is set when there is no input control.
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = RenraLix.AvRechFile.table.Tarification;
                // "as string" gives null for null or non-string values, so only an exact empty
                // string receives the default Choix. Any other value shows its label.
                if (ParamValue as string == "")
                    AvRechFile.Choix = 16384.ToString();
                else
                    AffichageLibelle();
            }
        }
    }
}
