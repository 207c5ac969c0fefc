/*
 * Declares the plugin and a transfer-entry header model. PluginInfos gives the plugin's name and
 * the menu entries that open its forms, each entry tied to a translated menu path, a form type and
 * a set of rights. DatasTra holds the header fields of a barcode transfer entry and the two lists
 * of selected transfer headers. It turns them into replication instructions for an add or an
 * update, with link instructions to each selected header. IsSame compares the header fields with
 * another instance and also checks this instance's own link selection for changes.
 */
using System;
using PlugIns;
using ObnoTor;
using System.Windows.Forms;
using JaldaNex;

namespace SaisieCodeBarres
{
	///------------------------------------------------------------------------------------------
	/// <summary>
	/// Informations sur le plugin. Permet de dÈfinir le nom et les fenÍtres du plugin
	/// </summary>
	///------------------------------------------------------------------------------------------
	public class PluginInfos:Plugin 
	{
		///------------------------------------------------------------------------------------------
		/// <summary>
		/// Nom du plugin
		/// </summary>
		/// <returns>le nom de l'application</returns>
		///------------------------------------------------------------------------------------------
		protected override string GetName()
		{
			return "SaisieCodeBarres";
		}

		///------------------------------------------------------------------------------------------
		/// <summary>
		/// Liste des vues disponibles dans le plugin.
		/// </summary>
		/// <returns>Le tableau de vues. Chaque vue est reprÈsentÈe par une entrÈe de type AvForm.FormPluginEntry</returns>
		///------------------------------------------------------------------------------------------
		protected override PluginEntry[] GetEntries()
		{
			// Menu paths use "|" between levels, so "&Stock|" is a prefix that the entries below
			// extend; "&" marks a menu accelerator and "&&" shows a literal ampersand.
			string strMenu = LoadResources.LoadPack.Translate("&Stock")+"|";
			string strMenu3 = strMenu+LoadResources.LoadPack.Translate("&Livraisons && Ajustements")+"|";
			string strMenu4 = strMenu+LoadResources.LoadPack.Translate("&Transferts")+"|";
			// Each entry pairs a translated menu path with the form type to open and an array of
			// rights; the first entry lists all five barcode rights, the others one each.
			return new PluginEntry[] {
                  new VFormPluginEntry("", strMenu + LoadResources.LoadPack.Translate("Saisie par codes barres"),"",typeof(ListeSaisieAll),
					new CSTRights[]{CSTRights.SaisieParCodeBarre_Reception,CSTRights.SaisieParCodeBarre_ChangementPrix,CSTRights.SaisieParCodeBarre_RetourFournisseur,CSTRights.SaisieParCodeBarre_Transfert,CSTRights.SaisieParCodeBarre_Inventaire}),
				  new VFormPluginEntry("", strMenu3 + LoadResources.LoadPack.Translate("Saisie par code barres"),"",typeof(ListeSaisieRecept),
					new CSTRights[]{CSTRights.SaisieParCodeBarre_Reception}),
			      new VFormPluginEntry("", strMenu3 + LoadResources.LoadPack.Translate("Saisie des retours par code barres"),"",typeof(ListeSaisieRetour),
					new CSTRights[]{CSTRights.SaisieParCodeBarre_RetourFournisseur}),
				  new VFormPluginEntry("", strMenu3 + LoadResources.LoadPack.Translate("Saisie des changements de prix par code barres"),"",typeof(ListeSaisieChangement),
					new CSTRights[]{CSTRights.SaisieParCodeBarre_ChangementPrix}),
				  new VFormPluginEntry("", strMenu4 + LoadResources.LoadPack.Translate("Saisie par code barres"),"",typeof(ListeSaisieTrf),
					new CSTRights[]{CSTRights.SaisieParCodeBarre_Transfert}),
				  new VFormPluginEntry(LoadResources.LoadPack.Translate("&Utilitaires")+"|"+LoadResources.LoadPack.Translate("&Pocket PC")+"|"+LoadResources.LoadPack.Translate("&Communication"),LoadResources.LoadPack.Translate("&Utilitaires")+"|"+LoadResources.LoadPack.Translate("Portable d'inventaire"),"",typeof(Communication.ReceptionDonnee),
					new CSTRights[]{CSTRights.SaisieParCodeBarre_Inventaire}),
			};
		}

	}
}

namespace SaisieCodeBarres.Transfert
{
	/// <summary>
	/// Holds the header of a barcode transfer entry and builds the replication instructions that
	/// add or update it together with its links to selected transfer headers.
	/// </summary>
	public class DatasTra
	{
		private string _Reference="";
		private RepCommon.OpTra _Type;
		/// <summary>
		/// Starts at the creation time, so IsSame compares it down to the tick and two fresh
		/// instances almost never match on it.
		/// </summary>
		private DateTime _Date=DateTime.Now;
		/// <summary>
		/// Defaults to the current user's default collection; an empty value is sent as "%nil%" by
		/// the instruction builders.
		/// </summary>
		private string _No_Collection=Parametre.CurrentUser.Params.Comportement.CollectionDefaut;
		private string _Libelle="";
		private decimal _Coeff=1;
		/// <summary>
		/// Numbers of the transfer headers to link; each entry becomes one "lientrabar" link
		/// instruction.
		/// </summary>
		public System.Collections.Generic.List<string> _NoEnteteTraSelected=new System.Collections.Generic.List<string>();
        /// <summary>
        /// Snapshot of the selection before editing, compared with _NoEnteteTraSelected to decide
        /// whether links must be rewritten.
        /// </summary>
        public System.Collections.Generic.List<string> _OldNoEnteteTraSelected = new System.Collections.Generic.List<string>();
		private ListeSaisie _ToRefresh;
		private RepCommon.OpMaj _MAJ;

		public string Reference
		{
			get{return _Reference;}
			set{_Reference = value;}
		}

		public string No_Collection
		{
			get{return _No_Collection;}
			set{_No_Collection = value;}
		}

		public string Libelle
		{
			get{return _Libelle;}
			set{_Libelle = value;}
		}

		public decimal Coeff
		{
			get{return _Coeff;}
			set{_Coeff = value;}
		}
		public RepCommon.OpTra Type
		{
			get{return _Type;}
			set{_Type = value;}
		}

		public DateTime Date
		{
			get{return _Date;}
			set{_Date = value;}
		}

		public ListeSaisie ToRefresh
		{
			get{return _ToRefresh;}
			set{_ToRefresh = value;}
		}

		public RepCommon.OpMaj MAJ
		{
			get{return _MAJ;}
			set{_MAJ = value;}
		}

		/// <summary>
		/// Builds the add instruction for a new header with one scanned code and quantity, then
		/// nests one link insert per selected header; the link fields carry only no_enttra.
		/// </summary>
		public RepGestionBase.Replication.Instruction GetInstructionAdd(string Code, int Qty, string MagEmet, string MagRecept)
		{
			string strNoCollection="%nil%";
			if(_No_Collection!="")
			{
				strNoCollection=_No_Collection;
			}
			RepGestionBase.Replication.Instruction tmpInst;
            tmpInst = GestionBase.Add.EntTraBar(_Libelle, strNoCollection, _Date, _Coeff,_Type,Code,Qty,MagEmet,MagRecept);
            foreach (string s in _NoEnteteTraSelected)
            {
                RepGestionBase.Replication.InstInsLien InstLien;
                InstLien = new RepGestionBase.Replication.InstInsLien("lientrabar",new RepGestionBase.Replication.Field[] {
                           new RepGestionBase.Replication.Field("no_enttra", s)});
                tmpInst.Instructions.Add(InstLien);
            }
			return tmpInst;
		}
		
		/// <summary>
		/// Builds the update instruction for the header named by _Reference; with GestionListe it
		/// also rewrites the links when the selection changed.
		/// </summary>
		public RepGestionBase.Replication.Instruction GetInstructionUpdate(bool GestionListe)
		{
			string strNoCollection="%nil%";
			if(_No_Collection!="")
			{
				strNoCollection=_No_Collection;
			}
			RepGestionBase.Replication.Instruction tmpInst;
			tmpInst=GestionBase.Update.EntTraBar(_Libelle,strNoCollection,_Type,_Date,_Coeff,_Reference);
            if (GestionListe)
            {
                // The lists differ if their counts differ or an old number is missing from the new
                // list. Old [A,B] against new [B,A] counts as equal, and because only containment
                // is checked, old [A,A] against new [A,B] also counts as equal.
                bool blnDiff = false;
                if (_OldNoEnteteTraSelected.Count != _NoEnteteTraSelected.Count)
                {
                    blnDiff = true;
                }
                else
                {
                    foreach (string s in _OldNoEnteteTraSelected)
                    {
                        if (!(_NoEnteteTraSelected.Contains(s)))
                        {
                            blnDiff = true;
                            break;
                        }
                    }
                }
                if (blnDiff)
                {
                    // Deletes every existing link of this reference before re-inserting the
                    // current selection, so a removed header does not keep its link; an empty
                    // selection leaves no links.
                    tmpInst.Instructions.Add(new RepGestionBase.Replication.InstDeleteLien("lientrabar", _Reference, "no_enttrabar"));
                    foreach (string s in _NoEnteteTraSelected)
                    {
                        RepGestionBase.Replication.InstInsLien InstLien;
                        InstLien = new RepGestionBase.Replication.InstInsLien("lientrabar", new RepGestionBase.Replication.Field[] {
                              new RepGestionBase.Replication.Field("no_enttra", s),
                              new RepGestionBase.Replication.Field("no_enttrabar", _Reference)});
                        tmpInst.Instructions.Add(InstLien);
                    }
                }
            }
			return tmpInst;
		}

		/// <summary>
		/// Returns false on the first differing field; the label comparison ignores case, the other
		/// fields must match exactly.
		/// </summary>
		public bool IsSame(DatasTra Other)
		{
			if(_Reference!=Other.Reference)
			{
				return false;
			}
			// test no coll
			if(_No_Collection!=Other.No_Collection)
			{
				return false;
			}
			// test libelle
			if(_Libelle.ToLower()!=Other.Libelle.ToLower())
			{
				return false;
			}
			// test coeff
			if(_Coeff!=Other.Coeff)
			{
				return false;
			}
			// test date
			if(_Date!=Other.Date)
			{
				return false;
			}
			// test type
			if(_Type!=Other.Type)
			{
				return false;
			}
            // test Tableau NoEnteteTraSelected
            bool blnDiff = false;
            // Uses this instance's old and current selection lists, not Other's, so a changed
            // selection makes the result false even when all compared fields match.
            if(_OldNoEnteteTraSelected.Count!=_NoEnteteTraSelected.Count)
            {
                blnDiff=true;
            }
            else
            {
                foreach(string s in _OldNoEnteteTraSelected)
                {
                    if(!(_NoEnteteTraSelected.Contains(s)))
                    {
                        blnDiff=true;
                        break;
                    }
                }
            }
            if (blnDiff)
            {
                return false;
            }
			return true;
		}
	
	}
}
