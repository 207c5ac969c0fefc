/*
 * Defines one ready-made subclass of ListeSaisie per entry kind. Each constructor only calls
 * InitSpecific with its own ListeSaisieType, so a specialised list can be created through a
 * parameterless constructor while sharing all other behaviour with the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepClient;
using NetworkLayer.Comm;

using GestionBase;
using TemplateObjet;

using LectureCodeBarres;
using MelnoBex;
using ObnoTor;
using RenraLix;
using Listes;
using LoadResources;
using LienSGBDM;
using LogApplicatif;
using DesignProgress;
using SaisieCodeBarres.MajBar;

namespace SaisieCodeBarres
{
	/// <summary>
	/// Description résumée de Liste avec options.
	/// </summary>
	public class ListeSaisieAll : SaisieCodeBarres.ListeSaisie
	{
		public ListeSaisieAll()
		{
			// Unlike its siblings, this variant passes a raw numeric value cast to ListeSaisieType
			// rather than a named member.
			InitSpecific((ListeSaisieType)0xFFFF);
		}
	}

	public class ListeSaisieInv : SaisieCodeBarres.ListeSaisie
	{
		public ListeSaisieInv() 
		{
			InitSpecific(ListeSaisieType.Inventaire);
		}
	}

	public class ListeSaisieRecept : SaisieCodeBarres.ListeSaisie
	{
		public ListeSaisieRecept()
		{
			InitSpecific(ListeSaisieType.Reception);
		}
	}

	public class ListeSaisieTrf : SaisieCodeBarres.ListeSaisie
	{
		public ListeSaisieTrf()
		{
			InitSpecific(ListeSaisieType.Transfert);
		}
	}

    public class ListeSaisieRetour : SaisieCodeBarres.ListeSaisie
    {
        public ListeSaisieRetour()
        {
            InitSpecific(ListeSaisieType.RetourFournisseur);
        }
    }

    public class ListeSaisieChangement : SaisieCodeBarres.ListeSaisie
    {
        public ListeSaisieChangement()
        {
            InitSpecific(ListeSaisieType.ChangementDePrix);
        }
    }
}
