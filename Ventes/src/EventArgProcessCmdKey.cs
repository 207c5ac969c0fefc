using System;
using System.Windows.Forms;

namespace Ventes
{
    /// <summary>
    /// Carries a key press to handlers; a handler sets Traiter to true to mark the key as handled.
    /// </summary>
    [Serializable]
    public class EventArgProcessCmdKey : EventArgs
    {
        Keys _Keys;
        bool _Traiter;
        /// <summary>
        /// Touche appuyée.
        /// </summary>
        public Keys Keys { get { return _Keys; } }
        /// <summary>
        /// Si passer à vrai, indique que la touche a été traité
        /// </summary>
        public bool Traiter { get { return _Traiter; } set { _Traiter = value; } }
        public EventArgProcessCmdKey(Keys Keys) { _Keys = Keys; }
    }
}
