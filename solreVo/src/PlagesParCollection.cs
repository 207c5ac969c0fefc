/*
 * Writes accumulated code ranges to the journal one collection at a time, each entry being the
 * header formatted with the collection number followed by that collection's ranges. A collection's
 * entry is written when a code for a different collection arrives, so Finish must be called after
 * the last code to write the final collection.
 */
using RepCommon.Utilitaires;

namespace solreVo
{
    public class PlagesParCollection:PlagesText
    {
        RepGestionBase.Utilitaire.LogWriter _Journal;
        string lastCollection = "";
        string headerTxt = "";

        public PlagesParCollection(RepGestionBase.Utilitaire.LogWriter Journal, string HeaderTxt)
            : base()
        {
            _Journal = Journal;
            headerTxt = HeaderTxt;
        }

        /// <summary>
        /// Codes should arrive grouped by collection. If a collection number reappears after
        /// another one, it gets a second, separate journal entry.
        /// </summary>
        public void AddCode(string NoCollection, long Code)
        {
            if (NoCollection != lastCollection)
            {
                // Flush the previous collection's ranges before switching, and start the next
                // collection with none; an empty Plage means nothing pending.
                if (Plage != "")
                {
                    _Journal.Add(LoadResources.LoadPack.StringFormat(headerTxt, lastCollection) + Plage);
                    Clear();
                }
                lastCollection = NoCollection;
            }
            base.AddCode(Code);
        }

        public void Finish()
        {
            if (Plage != "")
            {
                _Journal.Add(LoadResources.LoadPack.StringFormat(headerTxt, lastCollection) + Plage);
            }
        }
    }
}
