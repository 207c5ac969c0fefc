/*
 * Deletes filter rows from the BFiltres list passed to SetBrowseContext, which must be called
 * first. References not found in the list are skipped, an emptied list gets one blank InfoFiltre,
 * and the callback receives the BFiltres as sender.
 */
using System;
using System.Windows.Forms;

using ObnoTor;
using RenraLix;
using MelnoBex;
using Browse;

using mellaNia.Common;
using Listes;
using TemplateObjet;
using TemplateObjet.ParamsControl;

namespace Referencier.Objects
{
	public class SuppBFiltres : BrowseDeleteFormTemplate
	{
		//Attention, pour l'analyseur EDI, il y a une initiliasation volontaire a vide de Liste (Missing Segment)
		BFiltres _BFiltres;
		public override void SetBrowseContext(object Data)
		{
			_BFiltres = (BFiltres)Data;
		}
		
		public override void DeleteRecord(object[] reference, object[] Quarantaine, EventHandler WhenFinishCall)
		{
			foreach(object o in reference)
			{
				if (_BFiltres.Liste.IndexOf((InfoFiltre)o) >= 0)
				{
					_BFiltres.Liste.Remove((InfoFiltre)o);
				}
			}
			if (_BFiltres.Liste.Count == 0)
			{
				_BFiltres.Liste.Add(new InfoFiltre());
			}
			if (WhenFinishCall != null)
				WhenFinishCall(_BFiltres, new EventArgs());
		}
	}
}
