/*
 * Holds the live tokens of one licence, keyed by the Uid of each token's OriginalToken, and
 * refuses tokens issued for another licence. Tokens are added one by one or rebuilt from the
 * licence's OriginalTokens. Expired tokens can be purged and returned, and NbTokens counts tokens
 * per kind whose state matches given flags. Clear, Add, CreateFromOriginals, PurgeExpiredTokens
 * and NbTokens lock on the instance itself.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace JaldaNex
{
    // Collection de jeton
    public sealed class TokensCollection : IEnumerable
    {
        Dictionary<string, Token> _Tokens = new Dictionary<string, Token>();
        JaldaNex _licence;
        
        public TokensCollection(JaldaNex myLicence)
        {
            this._licence = myLicence;
        }

        #region Accesseurs
        public int Count { get { return _Tokens.Count; } }
        /// <summary>
        /// Returns null instead of throwing when the Uid is absent; the Token overload does the
        /// same lookup through the token's original Uid.
        /// </summary>
        public Token this[string Index]
        {
            get
            {
                if (_Tokens.ContainsKey(Index)) return _Tokens[Index];
                else return null;
            }
        }
        public Token this[Token Token]
        {
            get
            {
                if (_Tokens.ContainsKey(Token.OriginalToken.Uid)) return _Tokens[Token.OriginalToken.Uid];
                else return null;
            }
        }
        #endregion

        #region Gestion
        public void Clear() 
        {
            lock (this)
            {
                _Tokens.Clear();
            }
        }

        public void Add(Token newToken)
        {
            lock (this)
            {
                // A token for another licence throws; a second token with an existing Uid makes
                // Dictionary.Add throw ArgumentException.
                if (newToken.OriginalToken.LicenceID != this._licence.LicenceID) 
                    throw new Exception(string.Format("Le jeton {0} n'est pas utilisable avec cette licence !", newToken.OriginalToken.Uid));
                _Tokens.Add(newToken.OriginalToken.Uid, newToken);
            }
        }
        // Création de jeton à partir des OriginalToken de la licence liée à cette collection
        public void CreateFromOriginals()
        {
            // The lock is reentrant, so the nested Add calls on the same thread do not deadlock; a
            // failing Add leaves the collection partly rebuilt.
            lock (this)
            {
                _Tokens.Clear();
                foreach (OriginalToken O in _licence.OriginalTokens) Add(new Token(O));
            }
        }

        // Prends en + de supprimer les jetons expiré, retourne les jetons purgés
        public Token[] PurgeExpiredTokens() 
        {
            List<Token> Outdated = new List<Token>();
            lock (this)
            {
                lock (this)
                {
                    // Expired tokens are collected first and removed afterwards, because removing
                    // while enumerating the dictionary throws. Expiry is compared with local
                    // DateTime.Now.
                    foreach (Token tok in _Tokens.Values)
                    {
                        if (tok.OriginalToken.DateExpire < DateTime.Now) Outdated.Add(tok);
                    }
                    foreach (Token tok in Outdated)
                    {
                        _Tokens.Remove(tok.OriginalToken.Uid);
                    }
                }
            }
            return Outdated.ToArray();
        }
        public void Remove(Token Token)
        {
            if (_Tokens.ContainsKey(Token.OriginalToken.Uid))
                _Tokens.Remove(Token.OriginalToken.Uid);
        }
        #endregion

        #region Recherches dans la liste
        // Un jeton peut se trouver dans cette liste de différentes manières, soit par son Uid, soit par un objet Token, soit par un objet OriginalToken
        public bool Contains(string Uid)
        {
            return _Tokens.ContainsKey(Uid);
        }
        public bool Contains(Token Token)
        {
            return _Tokens.ContainsKey(Token.OriginalToken.Uid);
        }
        public bool Contains(OriginalToken Token)
        {
            return _Tokens.ContainsKey(Token.Uid);
        }
        #endregion

        #region Affichage
        // Affiche le nombre de jetons par type effectivement utilisable
        public Dictionary<TokenKind, int> NbTokens(TokenState StateWanted)
        {
            Dictionary<TokenKind, int> result = new Dictionary<TokenKind, int>();
            lock (this)
            {
                // Every kind starts at zero, so the result has an entry even for kinds with no
                // tokens.
                foreach (TokenKind kind in Enum.GetValues(typeof(TokenKind)))
                    result.Add(kind, 0);
                foreach (Token tok in _Tokens.Values) {
                    // State is tested as bit flags. A token counts if it shares any bit with
                    // StateWanted, so combining several states counts tokens in any of them.
                    if ((tok.State & StateWanted) > 0) {
                        int i = result[tok.OriginalToken.Kind];
                        result[tok.OriginalToken.Kind] = ++i;
                    }
                }
            }
            return result;
        }
        #endregion


        public IEnumerator GetEnumerator()
        {
            // Enumerates the dictionary's values directly, so changing the collection during a
            // foreach makes the enumeration throw.
            return _Tokens.Values.GetEnumerator();
        }
        // Méthode temporaire
        public static string ShowTokens(Dictionary<TokenKind, int> TokensList)
        {
            string result = "";
            foreach (KeyValuePair<TokenKind, int> Items in TokensList)
            {
                // Example: {Caisse: 2, Central: 0} gives "Caisse=2; Central=0; ", ending with a
                // trailing separator.
                result += Items.Key.ToString() + "=" + Items.Value.ToString() + "; ";
            }
            return result;
        }
    }
}
