/*
 * Event data carrying one command string, which stays empty unless given to the constructor or set
 * through Commande.
 */
using System;

namespace Ventes.Statistiques
{
    public class CommandeEventArgs : EventArgs
    {
        string _Commande = "";

        public string Commande
        {
            get { return _Commande; }
            set { _Commande = value; }
        }
        public CommandeEventArgs()
        {
        }
        public CommandeEventArgs(string Commande)
        {
            _Commande = Commande;
        }
    }

}
