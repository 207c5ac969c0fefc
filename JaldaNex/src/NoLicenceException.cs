/*
 * Licence failure exceptions, each wrapping the underlying exception with a message passed through
 * LoadPack.Translate.
 */
using System;
using LoadResources;

namespace JaldaNex
{
    public class ErrBadLicenceVersionException : Exception
    {
        public ErrBadLicenceVersionException(Exception ex)
            : base(LoadPack.Translate("Licence incorrecte"), ex) { }
    }

    public class CannotReadLicenceException : Exception
    {
        public CannotReadLicenceException(Exception ex)
            : base(LoadPack.Translate("Impossible de lire la licence"), ex) { }
    }
}
