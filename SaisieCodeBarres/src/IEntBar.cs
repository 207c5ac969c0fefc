namespace SaisieCodeBarres
{
    /// <summary>
    /// Implemented by a barcode header screen that may reopen entry once the current one is closed.
    /// </summary>
    interface IEntBar
    {
        //----------------------------------------------------------
        //Propriété indiquant à l'application d'ouvrir la saisie
        //après avoir cloturer le suivant actuel
        //----------------------------------------------------------
        bool OpenSaisie
        {
            get;
            set;
        }
    }
}
