/*
 * Runs a live query on a background job, turns the result rows into items and hands them to the
 * base list for display. Reload cancels any load still tracked, then starts a Traitment whose work
 * step calls _ChargeListe and whose completion step puts the new list in place. _ChargeListe holds
 * a mutex for the whole query, so two loads of the same control never query at once. Subclasses
 * supply FormatQuery to set up the query and FillData to turn result rows into items; null items
 * are dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RepCommon;
using RepGestionBase.Utilitaires;
using LoadResources;
using LienSGBDM;
using TemplateObjet;
using DesignProgress;

namespace LanveTo
{
    public abstract class BrowseMemLiveQuery<T, ConfType> : Listes.BrowseMem<T> where T: new()
    {
        /// <summary>
        /// The load now in flight, or null once it has finished or been cancelled; Reload replaces
        /// it and CancelReload cancels it.
        /// </summary>
        private ProgressTraitment _LoadTraitment = null;
        /// <summary>
        /// Shared by every load of this control, so a new _ChargeListe waits until the previous one
        /// releases it.
        /// </summary>
        private System.Threading.Mutex _LoadMutex = new System.Threading.Mutex();

        public BrowseMemLiveQuery() : base()
        {
            UneLigneSur_2 = true;
        }

        public void Reload(ConfType Args)
        {
            Form owner = FindForm();
            Traitment tempTraitment;
            List<T> liste = null;

            // With no live owning form there is nothing to run the background job against, so the
            // request is dropped without notice.
            if (owner == null
            || owner.IsDisposed)
            {
                return;
            }//if (owner == null

            tempTraitment = new Traitment();
            tempTraitment.QuietTime = -1;
            tempTraitment.DeactiveLesSaisie = false;

            tempTraitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // The result is kept in the local liste so the completion handler, which runs
                // afterwards, can read it.
                liste = _ChargeListe(Source, Args);
            };
            tempTraitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error != null)
                {
                    // Cancellation is marked handled so it is not reported; any other error leaves
                    // ExceptionHandled false.
                    if (Error is CancelException)
                    {
                        ExceptionHandled = true;
                    }
                }
                else
                {
                    // Only a load with no error replaces Liste and regenerates the display.
                    Liste = liste;
                    GeneListeNonThread();
                }
                // Cleared after both success and failure when this load is still the tracked one,
                // so CancelReload does not cancel a load that has already finished.
                if (_LoadTraitment == Source)
                {
                    _LoadTraitment = null;
                }
            };

            // The old job is cancelled before the new one is tracked, and the Source check in the
            // completion handler stops a late-finishing old job from clearing the new reference.
            CancelReload();

            _LoadTraitment = tempTraitment;

            tempTraitment.BeginExecute(FindForm());
        }

        public void CancelReload()
        {
            if (_LoadTraitment != null)
            {
                _LoadTraitment.SystemCancel();
                _LoadTraitment = null;
            }
        }

        protected abstract void FormatQuery(LiveQuery Query, ConfType Args);

        protected abstract void FillData(List<string[]> Results, ref T[] DataRow);

        private List<T> _ChargeListe(ProgressTraitment LoadTraitment, ConfType Args)
        {
            bool ErrorOccurs = false;
            List<T> Liste = new List<T>();

            try
            {
                // Waits for the mutex, and can be cancelled while waiting; a CancelException here
                // skips the finally that releases it, so a load never releases a mutex it did not
                // obtain.
                LoadTraitment.CancelableWaitOne(_LoadMutex);

                try
                {
                    UIInformLoading(LoadPack.Translate("Chargement des informations depuis le central..."));

                    try
                    {
                        LiveQuery liveQuery = new LiveQuery();

                        FormatQuery(liveQuery, Args);

                        LiveQuery.LiveResults Results = liveQuery.Query(LoadTraitment,
                            LienSGBDM.SGBDM.Replicateur);

                        // A null result counts as failure: an empty list is returned and the
                        // finally shows the error message instead of the loaded notice.
                        if (Results == null)
                        {
                            ErrorOccurs = true;
                            return new List<T>();
                        }//if (Results == null

                        // One slot per result row, passed by ref so FillData may fill it or
                        // replace the array; slots left null are skipped below.
                        T[] Data = new T[Results.lignes.Count];

                        FillData(Results.lignes, ref Data);

                        foreach(T data in Data)
                        {
                            if (data != null)
                            {
                                Liste.Add(data);
                            }
                        }//foreach

                    }
                    finally
                    {
                        // ErrorOccurs is set only for a null result, so an exception thrown by the
                        // query still reaches UIInformLoaded here.
                        if (ErrorOccurs)
                        {
                            DisplayError("Impossible de récupérer les informations à partir du central !");
                        }
                        else
                        {
                            UIInformLoaded();
                        }
                    }//finally   UIInform...
                }
                finally
                {
                    // Released in a finally so a failing or cancelled query does not leave the
                    // next load blocked.
                    _LoadMutex.ReleaseMutex();
                }//finally ReleaseMutex            
            }
            catch(CancelException)
            {
                //Ne pas s'embêter avec ce genre d'exceptions
            }//catch(CancelException

            // After a cancellation caught above, this returns whatever items were added before it,
            // an empty list if none were.
            return Liste;
        }//private Liste<T> _ChargeListe(ProgressTraitment ...
    }
}
