using System;

namespace Listes
{
    /// <summary>
    /// Arguments des évènements de validation
    /// </summary>
    public class EventArgsEdit : EventArgs
    {
        /// <summary>
        /// Tells whether the validation comes from moving forward, moving back, or neither.
        /// </summary>
        public enum SensValidation
        {
            Aucun,
            Suivant,
            Retour
        }

        /// <summary>
        /// Colonne en cours d'édition
        /// </summary>
        public readonly int Colonne;

        /// <summary>
        /// Ligne en cours d'édition
        /// </summary>
        public readonly int Ligne;
        /// <summary>
        /// Permet de savoir dans quel cas l'évènement de validation est appelé
        /// </summary>
        public readonly SensValidation SensDeLaValidation;
        /// <summary>
        /// ControlSaisie responsable de l'édition !
        /// </summary>
        public readonly ControlSaisie  ControlSaisie;

        private int _NoError;
        /// <summary>
        /// Donne le numéro d'erreur !
        /// </summary>
        public int NoError
        {
            get { return _NoError; }
            // Setting an error number also marks the edit as not valid.
            set { _NoError = value; Valide = false; }
        }

        /// <summary>
        /// Colonne en cours d'édition
        /// </summary>
        public readonly BColumnHeader Column;

        /// <summary>
        /// Permet de savoir si exception ?
        /// </summary>
        public bool Valide = true;

        public EventArgsEdit(SensValidation SensSaisie, int Colonne, int Ligne, ControlSaisie ControlSaisie, BColumnHeader Column)
        {
            this.SensDeLaValidation = SensSaisie;
            this.Colonne = Colonne;
            this.Ligne = Ligne;  
            this.ControlSaisie = ControlSaisie;
            this.Column = Column;
        }
    }
}
