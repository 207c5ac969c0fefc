using System.ComponentModel;
using melnoZo.GestionCompter;

namespace CompteurPassage
{
    /// <summary>
    /// Liste déroulante des modèles de compteurs de passages (TypeCompters) : ArgsCompter lui donne
    /// TypeCompters.Compters et lit le modèle choisi (SelectedXML).
    /// </summary>
    public class AvCompter : RenraLix.AvComboXML<TypeCompters, InfoCompter>
    {
        public AvCompter()
        {
        }

        public AvCompter(IContainer container)
        {
            container.Add(this);
        }
    }
}
