using System;

using System.Windows.Forms;

using LienSGBDM;
using RepMetier;
using RepGestionBase;
using Replication = RepGestionBase.Replication;
using RepCommon;
using TemplateObjet;
using logger;
using DesignProgress;
using RepClient;

using System.Diagnostics.CodeAnalysis;

namespace TemplateRecord
{
    /// <summary>
    /// Modèle d'objet record pour les classes efficient
    /// </summary>
    /// <typeparam name="TClass">Classe metier à utiliser</typeparam>
    public class RecordMetierObject<TClass> : RecordObjectControl where TClass : IMetier, new()
    {
        /// <summary>
        /// Objet metier
        /// </summary>
        protected TClass _Metier;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="RecordMetierObject&lt;TClass&gt;"/>.
        /// </summary>
        public RecordMetierObject()
            : base()
        {
            InitializeComponent();

            // The business object is not created in design mode, so _Metier is null inside the
            // designer.
            if (!Parametre.Params.DesignMode)
            {
                _Metier = new TClass();
            }
        }

        #region Gestion des données dans la base

        /// <summary>
        /// Permet de savoir si le formulaire contient des données modifiées et non en cours de sauvegarde ou enregistrées
        /// </summary>
        /// <returns>true si les données ont changées, sinon false si les données sont restées identiques ou ont été enregistrées</returns>
        public override bool ContainHasBeenModified()
        {
            // There is no snapshot here; PrepareData is only run to surface its exceptions, and
            // the form is never reported as modified.
            try
            {
                PrepareData();
                return false;
            }
            catch (Exception ex) { GetWindow().Kill(); throw new UEG_Exception(ex, ErreursServices.ERREUR_WINDOWS_FORM_LANCEMENT_IMPOSSIBLE); }
        }


        /// <summary>
        /// Retourne l'instruction concernant la suppression
        /// </summary>
        /// <returns>L'instruction</returns>
        protected virtual Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            throw new UEG_Exception(ErreursServices.ERREUR_REDEFINITION_OBLIGATOIRE, "InstructionDelete");
        }

        /// <summary>
        /// Retourne les instructions concernant la suppression
        /// </summary>
        /// <returns>Intructions</returns>
        protected virtual Replication.Instructions InstructionsDelete(string reference, string Quarantaine)
        {
            Replication.Instructions ins = new RepGestionBase.Replication.Instructions();
            ins.Add(InstructionDelete(reference, Quarantaine));
            return ins;
        }


        /// <summary>
        /// Permet d'envoyer au replicateur les références à supprimer
        /// </summary>
        /// <param name="DeleteTraitment">Traitement à tenir</param>
        /// <param name="reference">Références à supprimer de la base</param>
        /// <param name="Quarantaine">Quarantaines des références</param>
        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            Replication.Instructions ins = new Replication.Instructions();

            // Quarantaine is indexed in parallel with reference and must be at least as long as
            // it.
            for (int i = 0; i < reference.Length; i++)
            {
                ins.Add(InstructionsDelete(Convert.ToString(reference[i]), Convert.ToString(Quarantaine[i])));
            }

            foreach (object addon in GetWindow().LoadedAddons)
            {
                IRecordInstructionsPlugin rip = addon as IRecordInstructionsPlugin;
                if (rip != null)
                {
                    rip.OnInstructionsDelete(this, DeleteTraitment, reference, ins);
                }
            }

            RepClient.RepMessage rm = SGBDM.SendToReplicateur(DeleteTraitment, GetOpPriority(), ins, No_Magasins);

            // Nothing after this is run on failure; the exception carries the replication server's
            // message.
            if (rm.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)//Une erreur s'est produite, on envoie un exception qui sera catché proporement en fin de traitment en cour
            {
                throw new RepException(rm);
            }
        }

        #endregion

        /// <summary>
        /// Permet de libéré les ressources utilisées par le formulaire
        /// </summary>
        /// <param name="disposing">true : Permet de spécifier que les resources doivent être libérés; false sinon</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RecordSQLObject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RecordSQLObject";
            this.Size = new System.Drawing.Size(157, 56);
            this.ResumeLayout(false);

        }
    }
}
