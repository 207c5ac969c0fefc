/*
 * Base for SOAP requests that act on one existing client order. Process loads the order by
 * internal or external number and rejects unknown numbers. It lends the subclass's
 * ProcessWithinCde a pooled connection that is always released, then saves the order.
 */
using System.Text;
using System.Data;

using TemplateObjet;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.TacheCron;
using RepCommon;
using InfosReaders;
using PlugIns;
using LoadResources;
using sydaZo.GestionCdes;

namespace sydaZo.Importation.Requests
{
	public abstract class SOAPRequestWithinCde : SOAPRequest
	{
		public string IdCde = "";
		public bool IsIdExternal = false;

		/// <summary>
		/// Implementations change CurrentCde in memory over the given open connection, leaving
		/// saving and releasing the connection to the caller.
		/// </summary>
		public abstract void ProcessWithinCde(CommandeClient CurrentCde, ContexteMetier Context, IDbConnection SqlConnection);

		public override void Process(ContexteMetier Context, StringBuilder ReturnMsg)
		{
			_AssureIsANo("IdCde", IdCde);
			CommandeClient MyCde = null;
			if (IsIdExternal)
			{
				MyCde = CommandeClient.CreateFromExternalNoCdeClient(Context.ProgressTraitment
					, Context.Pool, Context.UserParam, IdCde);
			}
			else
			{
				MyCde = CommandeClient.CreateFromNoCdeClient(Context.ProgressTraitment
					, Context.Pool, Context.UserParam, IdCde);
			}
			if (MyCde == null)
			{
				throw new SOAPException(LoadPack.StringFormat("La commande client {0} est introuvable dans la base !"
					, IdCde));
			}

			IDbConnection sqlcon = Context.Pool.GetConnection(Context.ProgressTraitment);
			try
			{
				ProcessWithinCde(MyCde, Context, sqlcon);
			}
			finally
			{
				Context.Pool.Delock(sqlcon);
			}
			
			MyCde.Sauvegarde(Context);
		}
	}
}
