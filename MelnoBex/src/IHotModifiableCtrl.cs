using System;

namespace MelnoBex
{
    /// <summary>
    /// Edit controls that report value changes as they happen, through DataChanged.
    /// </summary>
    public interface IHotModifiableCtrl
    {
        event EventHandler DataChanged;

        //A appeler en cas de changement de sélection.
        void SelectToCorrect();

        //A appeler pour déclancher l'event. Dans le cas des templates, si le changement
        //de valeur a été réalisé en interne, permet de sauver ces valeurs
        void OnDataChanged();

    }

}
