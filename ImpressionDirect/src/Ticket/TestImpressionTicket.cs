/*
 * Prints a fixed test ticket: after checking and opening the port it sends init, code page, ticket
 * selection and bold font commands, a line feed, the translated test text and four more feeds,
 * then cuts the paper; the port is closed in finally.
 */
using TemplateObjet;
using LoadResources;
using logger;
using Port;

namespace ImpressionDirect.Ticket
{
	public class TestImpressionTicket : CodePos, Port.IEditPort
	{		
		#region Constructeurs
		public TestImpressionTicket()
			: base()
		{
		}
		#endregion
		
		#region Methodes publics
		/// <summary>
		/// Arguments are ignored.
		/// </summary>
		public void Print(ProgressTraitment Traitment, params object[] donnees)
		{
			_Print();
		}
		
		public void _Print()
		{
			if (!IsPort())
				throw new UEG_Exception(150994989, LoadResources.LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

			Open();
			try
			{
				Command(CodePos.InitPrint);
				CommandCodePage();
				Command(CodePos.SelectTicket);
				Command(CodePos.FontAGras);
				Command(CodePos.SautLigne);
				WriteLn(LoadResources.LoadPack.StringFormat("Impression de test"));
				Command(CodePos.SautLigne);
				Command(CodePos.SautLigne);
				Command(CodePos.SautLigne);
				Command(CodePos.SautLigne);
				CutTicket();
			}
			finally
			{
				Close();
			}
		}
		#endregion
		}
}
