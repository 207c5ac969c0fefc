using System;
using System.Windows.Forms;
using LoadResources;
using LienSGBDM;
using ObnoTor;
using RepGestionBase.Replication;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Resynchronisation totale et générale (menu Utilitaires|Base de données) : après
	/// confirmation, envoie au service l'instruction InstGeneralResync, qui remplace les demandes
	/// de synchronisation en attente par une demande pour chaque service de réplication.
	/// </summary>
	public class Resync : PlugIns.IPluggable
	{
		public event EventHandler EvPlugIn;

		public void RunPlug(PlugIns.PluginEntry Options, object Param)
		{
			Form Parent = (Form)WindowsManager.Manager.MainWindow;
			if (MessageBox.Show(Parent, LoadPack.Translate("Tous les services de réplication vont être resynchronisés, ce qui peut être long. Voulez-vous continuer ?"),
				LoadPack.Translate("Resynchronisation totale et générale"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				SGBDM.SendToReplicateur(Parent, LoadPack.Translate("Resynchronisation totale et générale"), new SGBDM.SendToReplicateurEndOperationHandler(Demandee), new InstGeneralResync(true));
			}
			if (EvPlugIn != null)
				EvPlugIn(this, EventArgs.Empty);
		}

		void Demandee(RepClient.RepMessage Message)
		{
			if (Message != null && Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				logger.RensarenLogs.logs.AddError(new RepGestionBase.RepException(Message));
		}
	}
}
