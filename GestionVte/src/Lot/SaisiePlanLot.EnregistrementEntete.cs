/*
 * Disposes the form's components and, as a progress step, sends an instruction batch to the
 * replicator. A non-OK answer raises a RepException. For a plan with an empty internal number, the
 * number returned under "lotplan" is stored in the form and the plan. _EngOk then marks the save
 * as done.
 */
using System.Windows.Forms;

using TemplateObjet;
using GestionVte.Lot.ClassWrites;
using TemplateRecord;
using RepGestionBase;
using RepGestionBase.Replication;
using RepClient;
using DesignProgress;
using LienSGBDM;

namespace GestionVte.Lot
{
	internal sealed partial class SaisiePlanLot : BrowseForm
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void EnregistrementEntete_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			// The first element of the context data must be the instruction batch; an empty batch
			// leaves _EngOk unchanged.
			Instructions Ins = ((Instructions)((object[])Source.ContextDatas)[0]);
			if (Ins.Count > 0)
			{
				RepMessage Ret = SGBDM.SendToReplicateur(Source, Ins);
				if (Ret.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				{
					throw new RepException(Ret);
				}
				// On success the answer's error text holds the XML list of returned numbers.
				NoReturns NoInterne = SerializableXml<NoReturns>.LoadFromXML(Ret.StrErr);
				if (_LotPlan.No_Interne == "")
				{
					string No_Interne = NoInterne.ReturnNo_Interne("lotplan");
					if (No_Interne.Length > 0)
					{
						lock(this)
						{
							_No_Interne = No_Interne;
						}
						_LotPlan.SetNoInterne(No_Interne);
						_LotPlan.ForceNew();
					}
				}
				_EngOk = true;
			}
		}
	}
}
