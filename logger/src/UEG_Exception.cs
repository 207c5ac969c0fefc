using System;
using System.Data.Common;

namespace logger
{
    /// <summary>
    /// A numbered error. The table of texts behind the numbers is not part of this assembly: an
    /// error carries its number and the arguments given when it was raised.
    /// </summary>
    public class UEG_Error
    {
        public readonly int IdErr;
        public readonly object[] Args;

        public UEG_Error(int IdErr, params object[] Args)
        {
            this.IdErr = IdErr;
            this.Args = Args ?? new object[0];
        }

        public string Titre
        {
            get { return string.Format("Erreur 0x{0:X8}", IdErr); }
        }

        public string Cause
        {
            get
            {
                string[] Parts = new string[Args.Length];
                for (int i = 0; i < Args.Length; i++)
                    Parts[i] = Convert.ToString(Args[i]);
                return string.Join(" ", Parts);
            }
        }

        public string Solution
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// Exception raised with an error number (UEG_Error), optionally wrapping the exception that
    /// caused it.
    /// </summary>
    public class UEG_Exception : Exception
    {
        public readonly UEG_Error UError;

        public UEG_Exception(int IdErr, params object[] Args)
            : this(null, IdErr, Args)
        {
        }

        public UEG_Exception(uint IdErr, params object[] Args)
            : this(null, unchecked((int)IdErr), Args)
        {
        }

        public UEG_Exception(Exception InnerException, int IdErr, params object[] Args)
            : this(InnerException, new UEG_Error(IdErr, Args))
        {
        }

        public UEG_Exception(Exception InnerException, uint IdErr, params object[] Args)
            : this(InnerException, unchecked((int)IdErr), Args)
        {
        }

        private UEG_Exception(Exception InnerException, UEG_Error Error)
            : base(Error.Cause.Length > 0 ? Error.Titre + " : " + Error.Cause : Error.Titre, InnerException)
        {
            UError = Error;
        }

        /// <summary>
        /// First exception of the chain (ex, then its inner exceptions) that is of type T or derives from it.
        /// </summary>
        public static Exception ContainsExceptionType(Exception ex, Type T)
        {
            for (Exception e = ex; e != null; e = e.InnerException)
                if (T.IsInstanceOfType(e))
                    return e;
            return null;
        }

        /// <summary>
        /// First database error of the chain, or null.
        /// </summary>
        public static DbException ContainsDbError(Exception ex)
        {
            return (DbException)ContainsExceptionType(ex, typeof(DbException));
        }

        /// <summary>
        /// First UEG_Exception of the chain that carries the error number IdErr, or null.
        /// </summary>
        public static UEG_Exception SearchFirstMatchingException(Exception ex, int IdErr)
        {
            for (Exception e = ex; e != null; e = e.InnerException)
                if (e is UEG_Exception && ((UEG_Exception)e).UError.IdErr == IdErr)
                    return (UEG_Exception)e;
            return null;
        }

        /// <summary>
        /// Numbers of a plain error and a plain warning, named by 068 LienSGBDM's schema controls
        /// (FileSchema, SchemaTextBox); the table of numbers is not in the tree.
        /// </summary>
        public static class Erreurs
        {
            public const int erreur = 0x01000000;
            public const int avertissement = 0x01000001;
        }
    }
}
