/*
 * Base for counters read over a live port. The port is built from the serializer options in the
 * constructor; each fetch then opens it, reads through Lecture, sets the device clock through
 * MiseAlHeure and always closes it.
 */
using System.Data;
using RepGestionBase;
using TemplateObjet;
using melnoZo.GestionCompter;
using Port;
using RepGestionBase.Utilitaire;

namespace melnoZo
{
    public abstract class ACompterDirect : ACompter
    {
        protected readonly IPort _Port;

        protected abstract DonneeCompter DecoderDonnee(int IdCapteur, string DonneeReception, ref int Cpt);
        protected abstract void MiseAlHeure();

        public ACompterDirect(OptionCompter OptionCompter, ProgressTraitment ProgressTraitment, RepEnvironment RepEnvironment, IDbConnection SqlConnection)
            : base(OptionCompter, ProgressTraitment, RepEnvironment, SqlConnection)
        {
            _Port = OptionCompter.SerialiseurOption.OptionPort.CreatePort(); ;
        }

        /// <summary>
        /// MiseAlHeure runs only when Lecture returned without throwing.
        /// </summary>
        protected override void VaChercher()
        {
            _Port.Open();
            try
            {
                Lecture();
                MiseAlHeure();
            }
            finally
            {
                _Port.Close();
            }
        }
    }        
}
