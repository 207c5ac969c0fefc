using TemplateObjet;
using System.Windows.Forms;

namespace BaseSetup.Etiquettes.TestSelectors
{
    /// <summary>
    /// The handler receives the selector that raised the event, so one handler can serve several
    /// selectors and read No_Test from the sender.
    /// </summary>
    public delegate void ExampleChangedEventHandler(ITestSelector TestSelector);

    /// <summary>
    /// Interface d'un gestionnaire de sélection des articles 'test'
    /// Mise en place pour :
    ///     - Poker, qui instancie un objet PokerIGGenerator
    ///     - Gamme pointure
    /// </summary>
    public interface ITestSelector
    {
        /// <summary>
        /// Initialise la barre de progression
        /// </summary>
        void InitExample(ProgressTraitment Source);

        /// <summary>
        /// Lance la sélection des articles test
        /// </summary>
        void GoExample();

        /// <summary>
        /// No_Test : 
        ///     - Soit pour chaque article de la gamme pointure, soit
        ///     - le numéro du plus petit Article de chaque liste d'articles.
        /// 
        /// Le no_niveau 'test' sera placé devant le numéro de cet article.
        /// </summary>
        string No_Test { get; }

        /// <summary>
        /// Evènement changedexample
        /// </summary>
        event ExampleChangedEventHandler ExampleChanged;
    }
}
