/*
 * Keeps one shared instance per number for companies, countries, currencies, banks and bank
 * accounts, so objects read repeatedly during one load can be replaced by a single object.
 */
using System.Collections.Generic;

namespace InfosReaders
{
    public class InfosReaderAntiDoubleInstance
    {
        /// <summary>
        /// Each dictionary is created lazily on the first MakeUnique call for its type and maps a
        /// number to the first instance registered under it.
        /// </summary>
        private Dictionary<string, InfosSociete> _societes;
        private Dictionary<string, InfosPays> _pays;
        private Dictionary<string, InfosMonnaie> _monnaies;
        private Dictionary<string, InfosBanque> _banques;
        private Dictionary<string, InfosCompteBancaire> _comptes_bancaires;

        /// <summary>
        /// Returns the already registered instance when the number is known, otherwise registers
        /// and returns the argument; e.g. two companies read with the same NoSociete both come back
        /// as the first object. A null number makes the dictionary throw.
        /// </summary>
        public InfosSociete MakeUnique(InfosSociete societe)
        {
            if (_societes == null)
                _societes = new Dictionary<string, InfosSociete>();
            if (_societes.ContainsKey(societe.NoSociete))
                return _societes[societe.NoSociete];
            _societes.Add(societe.NoSociete, societe);
            return societe;
        }

        public InfosPays MakeUnique(InfosPays pays)
        {
            if (_pays == null)
                _pays = new Dictionary<string, InfosPays>();
            if (_pays.ContainsKey(pays.NoPays))
                return _pays[pays.NoPays];
            _pays.Add(pays.NoPays, pays);
            return pays;
        }

        public InfosMonnaie MakeUnique(InfosMonnaie monnaie)
        {
            if (_monnaies == null)
                _monnaies = new Dictionary<string, InfosMonnaie>();
            if (_monnaies.ContainsKey(monnaie.NoMonnaie))
                return _monnaies[monnaie.NoMonnaie];
            _monnaies.Add(monnaie.NoMonnaie, monnaie);
            return monnaie;
        }

        public InfosBanque MakeUnique(InfosBanque banque)
        {
            if (_banques == null)
                _banques = new Dictionary<string, InfosBanque>();
            if (_banques.ContainsKey(banque.NoBanque))
                return _banques[banque.NoBanque];
            _banques.Add(banque.NoBanque, banque);
            return banque;
        }

        /// <summary>
        /// Same rule, keyed by NoCompteBancaire.
        /// </summary>
        public InfosCompteBancaire MakeUnique(InfosCompteBancaire compte)
        {
            if (_comptes_bancaires == null)
                _comptes_bancaires = new Dictionary<string, InfosCompteBancaire>();
            if (_comptes_bancaires.ContainsKey(compte.NoCompteBancaire))
                return _comptes_bancaires[compte.NoCompteBancaire];
            _comptes_bancaires.Add(compte.NoCompteBancaire, compte);
            return compte;
        }
    }
}
