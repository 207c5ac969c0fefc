using System;
using System.ComponentModel;

using System.Windows.Forms;

using logger;

using RepGestionBase;
using GestionBase.ClassWrite;
using PlugIns.Addons;
using DesignProgress;
using TemplateObjet;

namespace TemplateRecord
{
    /// <summary>
    /// Cette classe permet de créer un template d'objet enregistré dans des classtables
    /// </summary>
    public class RecordMemTClassWrite : RecordObjectControl
    {
        /// <summary>
        /// Evènement généré lorsque une nouvelle donnée enregistré correctement en création ou modification
        /// </summary>
        [Category("Comportement")]
        [Description("Evènement généré lorsque une nouvelle donnée enregistré correctement en création ou modification")]
        [Browsable(true)]
        public event EventHandler AfterEnregistrement;

        /// <summary>
        /// Evènement généré lorsque une nouvelle donnée a été créée correctement sur le réplicateur
        /// </summary>
        [Category("Comportement")]
        [Description("Evènement généré lorsque une nouvelle donnée a été créée correctement sur le réplicateur")]
        [Browsable(true)]
        public event EventHandler AfterCreation;

        /// <summary>
        /// Classe de chargement de classe
        /// </summary>
        protected TClassWrite _ClassWrite;

        /// <summary>
        /// Gestionnaire de classe
        /// </summary>
        protected TClassWrites _ClassWrites;

        /// <summary>
        /// Permet de savoir si la derniere modification de l'utilisateur a été enregistrée
        /// </summary>
        protected bool _EnregistrementFait;

        /// <summary>
        /// Crée une nouvelle instance de la classe RecordMemTClassWrite
        /// </summary>
        public RecordMemTClassWrite()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RecordTModules
            // 
            this.ClientSize = new System.Drawing.Size(301, 149);
            this.Name = "RecordTModules";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Permet de faire les modifications sur le nouveau objet metier
        /// </summary>
        /// <param name="TModule"></param>
        protected virtual void Implementation(TClassWrite TModule)
        {
            throw new UEG_Exception(ErreursServices.ERREUR_REDEFINITION_OBLIGATOIRE, "Implementation");
        }


        /// <summary>
        /// Permet de préparer l'envoi des données
        /// </summary>
        /// <param name="Cancel">Mettre la prop Cancel à true pour empêcher le traitement</param>
        /// <returns>La TClassWrite à enregistrer</returns>
        protected override object PrepareSaving(ref bool Cancel)
        {
            try
            {
                if (_ClassWrite == null)
                    throw new UEG_Exception(ErreursServices.ERREUR_TCLASSWRITE_NON_CHARGE);

                //On vérifie que le nouveau n'est pas vide
                TClassWrite TClassTmp = (TClassWrite)_ClassWrite.Clone();
                Implementation(TClassTmp);

                // When the clone produces no create instruction, the save is cancelled, but the
                // window still closes if requested.
                if (!TClassTmp.IsCreateInstruction())
                {
                    Cancel = true;
                    if (CloseWindowAfterSave)
                        GetWindow().Close();
                }

                return TClassTmp;
            }
            catch (Exception ex) { Cancel = true; GetWindow().Kill(); throw new UEG_Exception(ex, ErreursServices.ERREUR_WINDOWS_FORM_LANCEMENT_IMPOSSIBLE); }
        }


        /// <summary>
        /// Se déclenche lorsque l'on est rentré en mode création.
        /// </summary>
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            _ClassWrite = CreationTClassWrite();
        }

        /// <summary>
        /// Retourne la TClassWrite à utiliser pour la création nouvelle entitée
        /// </summary>
        /// <returns>TClassWrite à revoyer dans modification</returns>
        protected virtual TClassWrite CreationTClassWrite()
        {
            throw new UEG_Exception(ErreursServices.ERREUR_REDEFINITION_OBLIGATOIRE, "CreationTClassWrite");
        }

        /// <summary>
        /// Permet de charger les données de l'objet metier
        /// </summary>
        /// <param name="ReadingTraitment">Traitement de chargement</param>
        /// <returns>Objet metier à envoyer au PrepareData</returns>
        protected override object LoadingData(Traitment ReadingTraitment)
        {
            _ClassWrite = ModificationTClassWrite(ReadingTraitment);
            return _ClassWrite;
        }

        /// <summary>
        /// Retourne la TClassWrite à modifier
        /// </summary>
        /// <param name="LoadingTraitment">Traitement de chargement</param>
        /// <returns>TClassWrite à modifier</returns>
        protected virtual TClassWrite ModificationTClassWrite(Traitment LoadingTraitment)
        {
            throw new UEG_Exception(ErreursServices.ERREUR_REDEFINITION_OBLIGATOIRE, "ModificationTClassWrite");
        }

        /// <summary>
        /// Permet d'envoyer au replicateur les données à modifier/ajouter
        /// </summary>
        /// <param name="WritingTraitment">Traitement à tenir</param>
        /// <param name="Data">Données provenants de PrepareSaving.</param>
        protected override void WritingData(Traitment WritingTraitment, object Data)
        {
            if (!Parametre.Params.DesignMode)
            {
                // _ClassWrites must be assigned before any save or delete; lock throws on null.
                lock (_ClassWrites)
                {
                    if (IsInCreation)
                    {
                        //Ajout au TClassWrites
                        _ClassWrites.AddClassWrite((TClassWrite)Data);

                        // In creation, the reference is the TClassWrite object itself, not a key
                        // string.
                        _Reference = ((TClassWrite)Data);//Lui indiquer la référence
                    }
                    else
                    {
                        //Modification
                        try
                        {
                            // For an update, the edits are applied to the loaded object itself,
                            // not to the clone that PrepareSaving returned.
                            Implementation(_ClassWrite);
                        }
                        catch (Exception ex) { throw new UEG_Exception(ex, ErreursServices.ERREUR_WINDOWS_FORM_LANCEMENT_IMPOSSIBLE); }
                    }
                }
                //Intéragit avec les plugins
                foreach (object addon in GetWindow().LoadedAddons)
                {
                    if (addon is IPluginSupportMessage)
                        (addon as IPluginSupportMessage).GetPluginParentMessage(WritingTraitment, this, PluginMessage.DataSaved, _Reference);
                }

                // Once set, this flag is never cleared here, so the form is never reported as
                // modified again after its first save.
                _EnregistrementFait = true;
                if (AfterEnregistrement != null)
                {
                    AfterEnregistrement(this, EventArgs.Empty);
                }

                // Unlike RecordSQLObject, this class never leaves creation mode here, and the
                // events run synchronously on the saving thread.
                if (IsInCreation)
                {
                    if (AfterCreation != null)
                    {
                        AfterCreation(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Permet d'envoyer au replicateur les références à supprimer
        /// </summary>
        /// <param name="DeleteTraitment">Traitement à tenir</param>
        /// <param name="reference">Références à supprimer de la base</param>
        /// <param name="Quarantaine">Quarantaines des références</param>
        protected override void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
            //Supression
            lock (_ClassWrites)
            {
                for (int i = 0; i < reference.Length; i++)
                {
                    // Each reference must be a TClassWrite, the same object stored as _Reference
                    // at creation; otherwise the cast throws.
                    _ClassWrites.RemoveClassWrite((TClassWrite)reference[i]);
                }
            }
        }

        #region Gestion des données dans la base

        /// <summary>
        /// Permet de savoir si le formulaire contient des données modifiées et non en cours de sauvegarde ou enregistrées
        /// </summary>
        /// <returns>true si les données ont changées, sinon false si les données sont restées identiques ou ont été enregistrées</returns>
        public override bool ContainHasBeenModified()
        {
            try
            {
                if (_EnregistrementFait)//Toutes juste enregistré
                    return false;

                if (_ClassWrite == null)//Rien de chargé
                    return false;

                TClassWrite TClassTmp = (TClassWrite)_ClassWrite.Clone();
                Implementation(TClassTmp);

                // An object, new or loaded, counts as modified only if the edits changed it.
                if (!TClassTmp.IsGetModif())
                    return false;

                return true;
            }
            catch (Exception ex) { GetWindow().Kill(); throw new UEG_Exception(ex, ErreursServices.ERREUR_WINDOWS_FORM_LANCEMENT_IMPOSSIBLE); }
        }

        /// <summary>
        /// Déclenche l'enregistrement fait
        /// </summary>
        protected void OnAfterEnregistrement()
        {
            if (AfterEnregistrement != null)
            {
                AfterEnregistrement(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Déclenche l'enregistrement fait
        /// </summary>
        protected void OnAfterCreation()
        {
            // This only raises AfterCreation while still in creation mode; outside it, the call
            // does nothing.
            if (IsInCreation)
            {
                if (AfterCreation != null)
                {
                    AfterCreation(this, EventArgs.Empty);
                }
            }
        }

        #endregion
    }
}
