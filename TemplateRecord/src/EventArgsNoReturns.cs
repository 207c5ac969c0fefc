using System;

using RepGestionBase;
using Replication = RepGestionBase.Replication;
using DesignProgress;

namespace TemplateRecord
{

    /// <summary>
    /// Cette classe contient les données à envoyer pour l'évènement AfterEnregistrement et AfterCreation
    /// </summary>
    public class EventArgsNoReturns : EventArgs
    {
        /// <summary>
        /// Informations sur le nouvel enregistrement
        /// </summary>
        public Replication.NoReturns NoReturns;

        /// <summary>
        /// Traitement de prgression de la sauvegarde
        /// </summary>
        public Traitment WritingTraitment;

        /// <summary>
        /// Crée une nouvelle instance de la classe EventArgsNoReturns
        /// </summary>
        public EventArgsNoReturns()
        {
        }


        /// <summary>
        /// Crée une nouvelle instance de la classe EventArgsNoReturns
        /// </summary>
        /// <param name="NoReturns">information sur le nouvel enregistrement</param>
        /// <param name="WritingTraitment">Traitement de prgression de la sauvegarde</param>
        public EventArgsNoReturns(Replication.NoReturns NoReturns, Traitment WritingTraitment)
        {
            this.NoReturns = NoReturns;
            this.WritingTraitment = WritingTraitment;
        }

        /// <summary>
        /// Crée une nouvelle instance de la classe EventArgsNoReturns
        /// </summary>
        /// <param name="NoReturns">information sur le nouvel enregistrement</param>
        public EventArgsNoReturns(Replication.NoReturns NoReturns)
        {
            this.NoReturns = NoReturns;
            // This constructor is the one used by the AfterEnregistrement and AfterCreation
            // events, so handlers receive WritingTraitment as null.
            this.WritingTraitment = null;
        }
    }
}
