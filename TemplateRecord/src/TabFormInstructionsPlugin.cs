using ObnoTor.FormFlottante;

using RepGestionBase;
using Replication = RepGestionBase.Replication;
using DesignProgress;
using TemplateObjet;

namespace TemplateRecord
{
    /// <summary>
    /// Cette classe est un TabForm qui implémente IRecordInstructionsPlugin
    /// </summary>
    public class TabFormInstructionsPlugin : TabForm, IRecordInstructionsPlugin
    {

        #region IRecordInstructionsPlugin Membres

        /// <summary>
        /// Se déclenche lorsque le plugin vient d'être inséré ou que le plugin est un plugin de type VForm inséré en tant qu'onglet dans un RecordObject
        /// </summary>
        /// <param name="Source">le contenu de l'onglet</param>
        public virtual void OnPluginInserted(object Source)
        {

        }


        /// <summary>
        /// Se déclenche lorsque la création du nouvel objet enregistré est terminée
        /// </summary>
        /// <param name="Source">le contenu de l'onglet</param>
        /// <param name="DataCreated">Informations sur les nouvelles données inseré</param>
        public virtual void OnNewInitialized(object Source, object[] DataCreated)
        {

        }

        /// <summary>
        /// Se déclenche lorsque les données de l'élement sont finies de charger
        /// </summary>
        /// <param name="Source">le contenu de l'onglet</param>
        /// <param name="LoadingTraitment">Traitement de chargement de l'élement</param>
        /// <param name="Reference">Réference de l'élement (Key)</param>
        /// <param name="DataLoaded">Informations chargés</param>
        public virtual void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
        {

        }

        /// <summary>
        /// Se déclenche lors de la création d'un nouveau élement. Permet de donner les instructions
        /// </summary>
        /// <param name="Source">le contenu de l'onglet</param>
        /// <param name="Instrs">Instructions crées jusqu'ici</param>
        public virtual void OnInstructionsCreate(object Source, Replication.Instructions Instrs)
        {

        }

        /// <summary>
        /// Se déclenche lors de la modification d'un élement. Permet de donner les instructions
        /// </summary>
        /// <param name="Source">le contenu de l'onglet</param>
        /// <param name="Reference">Réference de l'élement modifié (Key)</param>
        /// <param name="Instrs">Instructions créée jusqu'ici</param>
        public virtual void OnInstructionsUpdate(object Source, object Reference, Replication.Instructions Instrs)
        {

        }

        /// <summary>
        /// Se déclenche lors de la suppression d'un élement. Permet de donner les instructions.
        /// </summary>
        /// <param name="Source">le contenu de l'onglet</param>
        /// <param name="DeletingTraitment">Traitement de suppression</param>
        /// <param name="Reference">Réference de l'élement à supprimer (Key)</param>
        /// <param name="Instrs">Instructions créées jusqu'ici</param>
        public virtual void OnInstructionsDelete(object Source, ProgressTraitment DeletingTraitment, object Reference, Replication.Instructions Instrs)
        {

        }

        /// <summary>
        /// Se déclenche lorsque l'envoi de la demande est fini. Les donnéees sont bien enregistrées dans la base de données
        /// </summary>
        /// <param name="Source">le contenu de l'onglet</param>
        /// <param name="PostingTraitment">Traitement de l'enregistrement</param>
        /// <param name="Reference">Réference de l'élement qui vient d'etre sauvegardé (Key)</param>
        /// <param name="No">Informations retournés par le réplicateur</param>
        public virtual void OnInstructionsPosted(object Source, ProgressTraitment PostingTraitment, object Reference, Replication.NoReturns No)
        {

        }

        #endregion
    }
}
