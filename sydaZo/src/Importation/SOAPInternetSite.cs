/*
 * Decodes the SOAP message handed in by the plug-in host into a list of requests, runs each
 * request against the host's environment, and stores the text the requests produce on that same
 * environment object. The output is written back only after every request has run.
 */
using System;

using TemplateObjet;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.TacheCron;
using InfosReaders;
using LoadResources;
using System.Text;
using PlugIns;


namespace sydaZo.Importation
{
	public class SOAPInternetSite : IPluggable
	{
		public void RunPlug(PluginEntry Options, object Param)
		{
			PluginSOAP.PluginSOAPEnvironment psoape = (PluginSOAP.PluginSOAPEnvironment)Param;
			RepEnvironment renv = (RepEnvironment)psoape.Context;
			Importation.Requests.SOAPMsg soapMsg;
			try
			{
				if ((psoape.SOAPMessage == null) || (psoape.SOAPMessage == ""))
				{
					throw new SOAPException(LoadPack.Translate("Import vide !"));
				}
				soapMsg = TemplateObjet.SerializableXml<Requests.SOAPMsg>.LoadFromXMLWithError(psoape.SOAPMessage);
				if (soapMsg == null)
				{
					throw new SOAPException(LoadPack.Translate("Message vide !"));
				}
			}
			catch (Exception e)
			{
				// A failure while decoding is rewrapped into one translated message with the cause
				// kept as the inner exception. This includes the two empty-input checks above.
				throw new Exception(LoadPack.Translate("Le message SOAP n'a pas pu être décodé !"), e);
			}

			StringBuilder sbRet = new StringBuilder();
			foreach (Importation.Requests.SOAPRequest request in soapMsg.Requests)
			{
				// Each request gets a new ContexteReplicateur built from the same traitment,
				// environment and connection. All requests append to one builder, in message
				// order.
				request.Process(new ContexteReplicateur(psoape.Traitment, renv, psoape.SqlConnection), sbRet);
			}
			// This is reached only if no request threw, so a failing request leaves NoReturns
			// unset and skips the end-of-plug event.
			psoape.NoReturns = sbRet.ToString();
			// Event de fin de plug
			if (EvPlugIn != null)
				EvPlugIn(this, EventArgs.Empty);
		}
		public event EventHandler EvPlugIn;
	}
}
