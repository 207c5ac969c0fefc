using System.Collections.Generic;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;



namespace iCatalog.ExtensionInternet
{
	//-------------------------------------------------------------------------
	public class ExtensionInternet<T> where T : ExtensionInternetGeneral, new()
	{
		private Dictionary<string, ExtensionInternetSlot> _DicInformations = new Dictionary<string, ExtensionInternetSlot>();
		private T _CurrentInfo = null;
		public string RefExtended = "";
		//-------------------------------------------------------------------------
		/// <summary>
		/// returns the current object
		/// </summary>
		//-------------------------------------------------------------------------
		public T Current 
		{
			get { return _CurrentInfo; }
		}
		//-------------------------------------------------------------------------
		/// <summary>
		/// changes the site and selects its informations, creating them if needed
		/// </summary>
		/// <param name="NoSite"> site number</param>
		//-------------------------------------------------------------------------
		public void ChangeSite(string NoSite)
		{
			// An empty site number means no site is selected; Current becomes null and the panel
			// is disabled.
			if (NoSite!="")
			{
				// Load fills the dictionary on the loading thread while ChangeSite and the
				// instruction builders run on the UI thread, so every access is locked.
				lock(_DicInformations)
				{
					if (_DicInformations.ContainsKey(NoSite))
					{
						_CurrentInfo = _DicInformations[NoSite].Working;
					}
					else
					{
						// A site with no stored row gets only a new working object and an empty
						// original; the difference between the two is what later marks it for
						// saving.
						ExtensionInternetSlot slotam = new ExtensionInternetSlot();
						_CurrentInfo = slotam.Working;
						_CurrentInfo.NoSISite = NoSite;
						_DicInformations.Add(NoSite, slotam);
					}
				}
			}
			else _CurrentInfo = null;
		}
		//-------------------------------------------------------------------------
		///<summary>
		///loads the informations of every site for the reference
		///</summary>		
		//--------------------------------------------------------------------------
		public void Load(ProgressTraitment LoadingTraitment, string Reference)
		{
			T loading = new T();
			RefExtended = Reference;
			//on charge les informations du catalogue
			SQLDirectReader reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, loading.GetSqlQuery(Reference));
			reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(Reader_DatasTraitment);
			reader.ContextData = loading;
			reader.Execute(LoadingTraitment);
		}
		//-------------------------------------------------------------------------
		///<summary>
		///load operation
		///</summary>		
		//-------------------------------------------------------------------------
		private void Reader_DatasTraitment(SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			T loading = (T)Reader.ContextData;
			lock (_DicInformations)
			{
				// Clearing drops working objects made before the load, and with them any edit not
				// yet saved. Current can still point to an old object until ChangeSite runs again.
				_DicInformations.Clear();
				while (SqlDataResult.DataReader.Read())
				{
					// no specific handler for the cancel request, because loading is launched by the plugin
					Reader.CancelCheck();
					ExtensionInternetSlot slotam = new ExtensionInternetSlot();
					slotam.Original.LoadFrom(SqlDataResult.DataReader);
					// Both copies load from the same row, so a row whose working object is never
					// edited equals its original.
					slotam.Working.LoadFrom(SqlDataResult.DataReader);
					// A duplicate site number in the result makes Add throw and stop the load.
					_DicInformations.Add(slotam.Original.NoSISite, slotam);
				}
			}
		}
		//-------------------------------------------------------------------------
		/// <summary>
		/// gets the set of operations to be done before the deletion of the article
		/// </summary>
		/// <returns>the required instructions</returns>
		//-------------------------------------------------------------------------
		public Instructions GetInstructionsDelete()
		{
			// Contains one delete per site whose working object returns a non-null instruction; an
			// empty dictionary returns an empty set.
			Instructions instrs = new Instructions();
			lock (_DicInformations)
			{
				foreach (KeyValuePair<string,ExtensionInternetSlot> item in _DicInformations)
				{
					Instruction instr = item.Value.Working.GetInstructionDelete();
					if (instr != null) instrs.Add(instr);
				}
			}
			return instrs;
		}
		//-------------------------------------------------------------------------
		/// <summary>
		/// gets the operations saving the informations of every site: an update of the changed
		/// fields of the stored ones, a creation for the new ones that differ from their empty
		/// original (RefExtended empty on a new article: the key of the article created with them)
		/// </summary>
		/// <returns>the required instructions</returns>
		//-------------------------------------------------------------------------
		public Instructions GetInstructionsSave()
		{
			Instructions instrs = new Instructions();
			lock (_DicInformations)
			{
				foreach (KeyValuePair<string,ExtensionInternetSlot> item in _DicInformations)
				{
					T w = item.Value.Working, o = item.Value.Original;
					if (w.NoSIReference == "" && w.Libelle == o.Libelle && w.Description == o.Description && w.NoSequencePhoto == o.NoSequencePhoto)
						continue;
					Instruction instr = w.GetInstructionUpdate(RefExtended, o);
					if (instr != null) instrs.Add(instr);
				}
			}
			return instrs;
		}
		//-------------------------------------------------------------------------
		///<summary>
		///embedded class containing the original and the working objects
		///used in order to be able to detect modified ones without reloading from the server
		///</summary>		
		//-------------------------------------------------------------------------
		private class ExtensionInternetSlot
		{
			public T Original = new T();
			public T Working = new T();
		}
	}
}
