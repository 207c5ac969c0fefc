using System;

namespace Port
{
    /// <summary>
    ///  Arguments de l'événement de réception de données du port
    /// </summary>
    public class DataReceivedPortEventArgs : EventArgs
    { 
        /// <summary>
        /// Left null by the parameterless constructor.
        /// </summary>
        public Object Type;
        public DataReceivedPortEventArgs()
            : base()
        {
        }
        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="Type">Type de l'objet qui envoyé lévénement</param>
        public DataReceivedPortEventArgs(Object Type)
            : this()
        {
            this.Type = Type;
        }

    }
}
