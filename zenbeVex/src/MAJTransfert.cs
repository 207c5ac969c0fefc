/*
 * Runs the update of one transfer as a logged job. SetParams reads the XML arguments, which must
 * carry a transfer number, and OnLoadBeforeLogCreate then loads that transfer. RunInsideLog asks
 * the transfer for its update instructions and posts them in batches of 50. From each batch it
 * collects the code of any new transfer request and of any purchase orders. Once every batch is
 * done, UpdateLogwriter adds one warning that says where the quantities that could not be moved
 * went.
 */
using System;
using System.Collections.Generic;
using TemplateObjet;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using IOs=System.IO;
using static LoadResources.LoadPack;
using static TemplateObjet.API.FormatString;

namespace zenbeVex
{
	public class MAJTransfert: MAJGenericWithLogs
	{
		private MiseAJourArgs _args = null;
		private ManageTransfert _workingTransfert = null;
		
		/// <summary>
		/// Before the transfer is loaded, only a generic label is returned. After that, the label
		/// names the transfer and its collection and is cut to 50 characters.
		/// </summary>
		public override string GetTraitmentName()
		{
			if (_workingTransfert == null)
				return (Translate("Mise à jour d'un transfert"));
			else
				return TruncateWithGlyph(StringFormat(
					"MAJ du transfert {0} de la collection {1}", _workingTransfert.LibelleCodeTransfert, StylePrenom(_workingTransfert.CollectionTransfert.Libelle)), 50);
		}

		protected override TypeLogApplicatif GetTypeLog()
		{
			return TypeLogApplicatif.MajTransfert;
		}

		protected override void SetParams(string Args)
		{
			this._args = MiseAJourArgs.LoadFromXML(Args);
			// A missing transfer number makes the job fail here, before anything is loaded.
			if (this._args == null || this._args.NoEntTra == "" || this._args.NoEntTra == null)
				throw new ArgumentException();
		}
		
		protected override void OnLoadBeforeLogCreate()
		{
			base.OnLoadBeforeLogCreate();
			// Needs _args, so SetParams must run before this.
			this._workingTransfert = ManageTransfert.CreateFromNoEntTra(this._Environment.UserParams, this._MAJTraitment, new SqlDirectConnection(
							this._Environment.Daemon.SqlPool, this._SqlConnection), this._args.NoEntTra);
		}
		
		public void UpdateLogwriter(LogWriter logWriter, string codeEntDT, string[] codeEntCde)
		{
			// No warning is written when no quantity failed to update.
			if (this._workingTransfert.GetTotalQuantiteEnErreurMiseAJour() == 0)
				return;
			// An empty array is treated like null, so only the branches with no purchase orders
			// can match.
			if (codeEntCde.Length == 0)
				codeEntCde = null;
			//il n'y a pas de demande de transfert, ni de bons de commandes
			if (codeEntCde == null && codeEntDT == null)
				logWriter.Add(Translate("Toutes les quantités n'ont pas pu être transférées, le transfert de ces dernières a été annulé." +
				                        " Consultez le bon de transfert pour obtenir le détail."), Typeligne.Warning);
			//il y a une demande de transfert, mais pas de bons de commandes
			else if (codeEntCde == null && codeEntDT != null)
				logWriter.Add(StringFormat("Toutes les quantités n'ont pas pu être transférées, leur demande de transfert a été reportée" +
				                                     " dans la demande numéro «{0}». Consultez le bon de transfert pour obtenir le détail.", codeEntDT), Typeligne.Warning);
			//il y a à la fois une demande de transfert et des bons de commandes
			else if (codeEntCde != null && codeEntDT != null)
				logWriter.Add(StringFormat(
					"Toutes les quantités n'ont pas pu être transférées, leur demande de transfert a été reportée dans la demande" +
					          " numéro «{0}» et les bons de commande «{1}» ont été générés. Consultez les bons pour obtenir le détail.", codeEntDT, StringSQL.GenerationIN(codeEntCde)), Typeligne.Warning);
			//il y a des bons de commandes, mais pas de demande de transfert
			else if (codeEntCde != null && codeEntDT == null)
				logWriter.Add(StringFormat(
					"Toutes les quantités n'ont pas pu être transférées, les bons de commande «{0}» ont été générés. Consultez les" +
					          " bons pour obtenir le détail.", StringSQL.GenerationIN(codeEntCde)), Typeligne.Warning);
		}
		
		protected override void RunInsideLog(LogWriter logWriter)
		{
			string codeEntDT = null;
			List<string> codesEntCde = new List<string>();
			//L'instruction n'a pas encore de commit, donc on ne l'execute pas
			Instructions instrMAJ = this._workingTransfert.MiseAJour(this._MAJTraitment, new SqlDirectConnection(
						this._Environment.Daemon.SqlPool, this._SqlConnection), logWriter, this._args);
			Instructions instrToProcess = new Instructions();
			// Instructions are posted in groups of 50, each through its own Operation.
			foreach (Instruction instr in instrMAJ)
			{
				instrToProcess.Add(instr);
				if (instrToProcess.Count >= 50)
				{
					this._Enregistrement(instrToProcess, ref codeEntDT, codesEntCde);
					instrToProcess.Clear();
				}
			}

			// Posts the remaining instructions after the loop.
			if (instrToProcess.Count >= 0)
			{
				this._Enregistrement(instrToProcess, ref codeEntDT, codesEntCde);
				instrToProcess.Clear();
			}
			// Cleared only after every batch has been posted and the warning is built from its lines.
			this.UpdateLogwriter(logWriter, codeEntDT, codesEntCde.ToArray());
			this._workingTransfert.Clear();
		}
		
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		
		private void _Enregistrement(Instructions instr, ref string codeEntDT, List<string> codesEntCde)
		{
			NoReturns no = null;
			// The batch runs through TraitementOperation, and the returned numbers tell which
			// headers were created.
			Operation op = new Operation() { Instructions = { instr } };
			no = op.TraitementOperation(this._MAJTraitment, this._Environment, this._SqlConnection);
			// A transfer-request header was created, so its code_ent is read back. Each batch with
			// one replaces codeEntDT, so the last batch's code is the one reported.
			if (no.ReturnNo_Interne("enttra") != "")
			{
				SQLDirectReader sqlTraitementCodePath = new SQLDirectReader(new SqlDirectConnection(
							this._Environment.Daemon.SqlPool, this._SqlConnection), "SELECT code_ent FROM enttra WHERE no_enttra = '" + EscapeSql(no.ReturnNo_Interne("enttra")) + "'");
				sqlTraitementCodePath.DatasTraitment += SQLDirectReader.ReadScalarDataTraitment;
				sqlTraitementCodePath.ContextReturnData = null;
				sqlTraitementCodePath.Execute(this._MAJTraitment);
				codeEntDT = System.Convert.ToString(sqlTraitementCodePath.ContextReturnData);
				if (codeEntDT != null)
					codeEntDT = RepCommon.ProcedureFormatage.PCode(this._Environment.UserParams, codeEntDT);
			}
			// Each batch that created an order header adds its formatted code. Together these form
			// the list shown in the warning.
			if (no.ReturnNo_Interne("entcde") != "")
			{
				SQLDirectReader sqlTraitementCodePath = new SQLDirectReader(new SqlDirectConnection(
							this._Environment.Daemon.SqlPool, this._SqlConnection), "SELECT code_ent FROM entcde WHERE no_entcde = '" + EscapeSql(no.ReturnNo_Interne("entcde")) + "'");
				sqlTraitementCodePath.DatasTraitment += SQLDirectReader.ReadScalarDataTraitment;
				sqlTraitementCodePath.ContextReturnData = null;
				sqlTraitementCodePath.Execute(this._MAJTraitment);
				string tmpcodeCde = System.Convert.ToString(sqlTraitementCodePath.ContextReturnData);
				if (tmpcodeCde != null)
					codesEntCde.Add(RepCommon.ProcedureFormatage.PCode(this._Environment.UserParams, tmpcodeCde));
			}
		}
	}
}
