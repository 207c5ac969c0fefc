using System;
using System.Windows.Forms;
using DesignProgress;
using LoadResources;
using LienSGBDM;
using NetworkLayer.Comm;
using ObnoTor;
using RepClient;
using RepGestionBase.Replication;
using TemplateObjet;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Resynchronisation du service local (menu Utilitaires|Base de données) : comme upgrade_db
	/// (091), demande la resynchronisation (UPGRADEDB à 1 dans internaldatas) puis la fait
	/// confirmer au service par "localresync check" ; le service s'arrête alors pour se
	/// resynchroniser, ce qui déconnecte le poste.
	/// </summary>
	public class LocalResync : PlugIns.IPluggable
	{
		public event EventHandler EvPlugIn;

		public void RunPlug(PlugIns.PluginEntry Options, object Param)
		{
			Form Parent = (Form)WindowsManager.Manager.MainWindow;
			if (MessageBox.Show(Parent, LoadPack.Translate("Le service de réplication local va s'arrêter pour se resynchroniser, les utilisateurs seront déconnectés. Voulez-vous continuer ?"),
				LoadPack.Translate("Resynchronisation du service local"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				Traitment Demande = new Traitment();
				Demande.Title = LoadPack.Translate("Resynchronisation du service local");
				Demande.TraitmentProc += new Traitment.TraitmentEventHandler(Demande_TraitmentProc);
				Demande.BeginExecute(Parent);
			}
			if (EvPlugIn != null)
				EvPlugIn(this, EventArgs.Empty);
		}

		void Demande_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			RepStream Replicateur = SGBDM.Replicateur;
			RepMessage Answer = SGBDM.SendToReplicateur(Source, new Instruction[] {
				new InstructionDeleteWithCondition("internaldatas", "data_name = 'UPGRADEDB'", false),
				new InstructionInsert("internaldatas", new Field("data_name", "UPGRADEDB"), new Field("data_value", "1")) });
			if (Answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				throw new RepGestionBase.RepException(Answer);
			Answer = Replicateur.Send(Source, VNWPacket.BuildQuery("localresync check"));
			if (Answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				throw new RepGestionBase.RepException(Answer);
		}
	}
}
