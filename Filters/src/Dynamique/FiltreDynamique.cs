/*
 * Reads ParamDynamique entries through the LecteurXML base and records which group ids have
 * appeared, so callers can ask whether a group exists; duplicates reported by the base are logged
 * as errors.
 */
using System;
using System.Collections.Generic;

using RepGestionSQL;
using TemplateObjet.SerializableRessouces;

using logger;

namespace Filters.Dynamique {

	/// <summary>
	/// Description résumée de FiltreDynamique.
	/// </summary>
	public class FiltreDynamique : LecteurXML<ParamDynamique>
    {
        private Dictionary<string, bool> _DicGroupe = new Dictionary<string, bool>();

		public FiltreDynamique() {
            EvDoublon += new EventHandler(FiltreDynamique_EvDoublon);
        }

        void FiltreDynamique_EvDoublon(object sender, EventArgs e)
        {
            RensarenLogs.logs.AddError(new UEG_Exception(16777350, ((LecteurXML<ParamDynamique>)sender).MessageErr));
        }



        /// <summary>
        /// Override invoked by the base class; the ContainsKey check keeps a second entry with the
        /// same group id from throwing on Add.
        /// </summary>
        protected override void AddOK(ParamDynamique Donnee)
        {
            if (!_DicGroupe.ContainsKey(Donnee.GroupeId))
            {
                _DicGroupe.Add(Donnee.GroupeId, true);
            }
        }

        public bool GetGroupeExiste(string GroupeName)
        {
            return _DicGroupe.ContainsKey(GroupeName);
        }
    }
}
