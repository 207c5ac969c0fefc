/*
 * Wraps one payment request. It holds the amount, cashier, currency code, port, parent form and
 * the caller's handler. Each Run creates a fresh CommunicationTpe and subscribes a filter to it.
 * Results that are neither accepted nor authorised, and Indefinie, are shown through BoxErreur
 * with a continuation that still forwards them. Accepted and authorised results go straight to the
 * caller's handler.
 */
using System;
using ObnoTor;
using Port;
using RepGestionBase.Utilitaire.MessageLog;
using LoadResources;

namespace ProtConcert
{
    /// <summary>
    /// Class utilitaire destinée à l'interrogation d'un TPE
    /// </summary>
    public class Tpe
    {
        private VForm _Parent;
        private decimal _Montant;
        private int _Caisse;
        private IPort _Port;
        private CommunicationTpe.PEventTpe _EventHandler;
        private MsgLogin _MsgLogin;
        private int _CodeMonnaies = 978;

        public Tpe(decimal Montant, int Caisse,int CodeMonnaies, IPort IPort, VForm Parent, CommunicationTpe.PEventTpe EventHandler, MsgLogin MsgLogin)
        {
            _Montant = Montant;
            _Caisse = Caisse;
            _Parent = Parent;
            _Port = IPort;
            _EventHandler = EventHandler;
            _CodeMonnaies = CodeMonnaies;
			_MsgLogin = MsgLogin;
        }

        /// <summary>
        /// Any code other than the two success codes is shown with its own message, and Indefinie
        /// with a generic one. CTpe_EvReponceTPE_Force is passed along with the event so that it
        /// can still be forwarded.
        /// </summary>
        private void CTpe_EvReponceTPE(object sender, EventArgsTPE e)
        {
			if (e.CodeTpe != StatTpe.Transaction_acceptee && e.CodeTpe != StatTpe.Transaction_autorisee && e.CodeTpe!=StatTpe.Indefinie)
			{
				BoxErreur.Message(e.MessageTpe, _Parent, _MsgLogin, CTpe_EvReponceTPE_Force, e, sender);
				return;
			}
			if (e.CodeTpe == StatTpe.Indefinie)
			{
				BoxErreur.Message(LoadPack.Translate("Erreur inconnue"), _Parent, _MsgLogin, CTpe_EvReponceTPE_Force, e, sender);
				return;
			}
            if (_EventHandler != null)
                _EventHandler(sender, e);
        }

        /// <summary>
        /// Forwards the event and sender unchanged to the caller's handler, if there is one.
        /// </summary>
        void CTpe_EvReponceTPE_Force(object sender, EventArgsTPE e)
        {
			if (_EventHandler != null)
				_EventHandler(sender, e);
        }



        /// <summary>
        ///  Demande au TPE de payer le montant définit à la création
        /// </summary>
        public void Run()
        {
            // A new CommunicationTpe per call gives each payment its own subscription and state;
            // _Parent is the owner form used for marshalling results.
            CommunicationTpe _CTpe = new CommunicationTpe(_Port, _Parent);
            _CTpe.EvReponceTPE += new CommunicationTpe.PEventTpe(CTpe_EvReponceTPE);

            _CTpe.Run(_Montant, _Caisse,_CodeMonnaies);
        }
    }
}
