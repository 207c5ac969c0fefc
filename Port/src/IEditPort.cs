using TemplateObjet;

namespace Port
{
    /// <summary>
    /// Traitement d'impression d'un travail (ticket, tiroir, Z...) sur un port : ParamPort en
    /// donne le type pour chaque travail, TOptionPort le crée, lui donne son port et l'appelle.
    /// </summary>
    public interface IEditPort
    {
        IPort Port { get; set; }

        ProgressTraitment Source { get; set; }

        /// <summary>
        /// Imprime le travail sur Port avec les données propres à ce travail.
        /// </summary>
        void Print(ProgressTraitment Traitment, params object[] donnees);
    }
}
