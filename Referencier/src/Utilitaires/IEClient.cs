/*
 * Client-side extractor that sends replication instructions to the replicator service and turns
 * its reply into a NoReturns object. Overloads without a priority forward with Urgent. Single
 * instructions, instruction sets and a raw command with an XML-serializable payload all follow one
 * pattern: send, throw a UEG_Exception carrying the reply's error text when the answer code is not
 * OK, and otherwise parse that same text field as NoReturns XML. The properties report graphical
 * mode and read the schema, service number and profile from the current SGBDM connection.
 */
using DesignProgress;
using LienSGBDM;
using mellaNia.Utilitaire;
using TemplateObjet;
using System.Data;
using NetworkLayer.Comm;
using RepClient;
using RepGestionBase.Replication;
using logger;
using RepCommon;
using RepCommon.Constantes;


namespace Referencier.Utilitaires
{
  public class IEClient : IExtracteur
  {
    public IEClient(Traitment CronTraitment, IDbConnection SqlConnection)
      : base(CronTraitment, SqlConnection)
    {
    }

    #region IExtracteur Membres

    public override RepGestionBase.Replication.NoReturns SendToReplicateur(ProgressTraitment Source, Instructions Instructions)
    {
      return this.SendToReplicateur(Source, Instructions, RepPriorities.Urgent);
    }

    public override NoReturns SendToReplicateur(ProgressTraitment Source, Instructions Instructions, RepPriorities RepPriorities)
    {
      RepMessage recponse = SGBDM.SendToReplicateur(Source, RepPriorities, Instructions);

      if (recponse.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
        throw new UEG_Exception(16777327, new object[] { recponse.StrErr }); 

      // On success, the StrErr field carries the NoReturns XML rather than an error message.
      return SerializableXml<NoReturns>.LoadFromXML(recponse.StrErr);
    }

    public override RepGestionBase.Replication.NoReturns SendToReplicateur( ProgressTraitment Source, Instruction Instruction )
    {
      return this.SendToReplicateur(Source, Instruction, RepPriorities.Urgent);
    }

    public override NoReturns SendToReplicateur(ProgressTraitment Source, Instruction Instruction, RepPriorities RepPriorities)
    {
      RepMessage recponse = SGBDM.SendToReplicateur(Source, RepPriorities, Instruction);

      if (recponse.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
        throw new UEG_Exception(16777327, new object[] { recponse.StrErr }); 

      return SerializableXml<NoReturns>.LoadFromXML(recponse.StrErr);
    }

    public override NoReturns SendToReplicateur(ProgressTraitment Source, string Commande, object donnee)
    {
      // The payload must implement ISerializableXml, or the cast throws InvalidCastException. This
      // overload sends through SGBDM.Replicateur.Send directly and takes no priority.
      VNWPacket queryPacket = VNWPacket.BuildQuery(Commande, ((ISerializableXml)donnee).ToXml());

      RepMessage recponse = SGBDM.Replicateur.Send(Source, queryPacket);

      if (recponse.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
        throw new UEG_Exception(16777327, new object[] { recponse.StrErr }); 

      return SerializableXml<NoReturns>.LoadFromXML(recponse.StrErr);
    }

    public override bool Graphique
    {
      get { return true; }
    }

    public override InfoTables InfoTables
    {
      get { return SGBDM.ListeConnexions.BaseSchema; }
    }

    public override int ID
    {
      get { return SGBDM.Replicateur.CurrentService.NUR; }
    }

    public override string No_Profil
    {
      get { return SGBDM.Replicateur.CurrentUser.No_Profil; }
    }

    #endregion

  }
}
