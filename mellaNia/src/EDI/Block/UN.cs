
namespace mellaNia.EDI.Block
{
    /// <summary>
    /// UN definition
    /// </summary>
    abstract class UN : IWriteEDI
    {
        /// <summary>
        /// UNA de l'UN
        /// </summary>
        public UNA UNA
        {
            get { return _UNA; }
        }
        protected UNA _UNA = new UNA();

        #region Constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public UN(UNA UNA)
        {
            _UNA = UNA;
        }
        #endregion


        #region Set
        /// <summary>
        /// Change la valeur du UNA
        /// </summary>
        /// <param name="UNA"></param>
        public void SetUNA(UNA UNA)
        {
            _UNA = UNA;
        }
        #endregion


        /// <summary>
        /// obtien la chaine de l'objet
        /// </summary>
        /// <returns></returns>
        public abstract string WriteEDI();

        /// <summary>
        /// obtien la chaine de fin d'UN
        /// </summary>
        /// <returns></returns>
        public abstract string FinUN();
    }
}
