/*
 * Holds label formats by key, a store number, a message and a brand-label flag.
 */
using System.Collections.Generic;
using EditionsSpec.Etiquettes;

namespace CronDesigner.PreparationImpression
{
    public class PrepaOptions
    {
        public Dictionary<string, FormatPlanche> dicFormats;
        public string NoMag = "";
        public string Message ="" ;
        public bool EtiMarque = false;
    }
}
