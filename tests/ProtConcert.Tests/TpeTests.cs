using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObnoTor;
using Port;
using RepGestionBase.Utilitaire.MessageLog;
using Stubs;
using Xunit;

namespace ProtConcert.Tests
{
	/// <summary>
	/// 025 ProtConcert: a payment asked by the till (Tpe.Run, as 093's sale does it, with the
	/// options of OptionTPE) through CommunicationTpe's Concert exchange with the terminal
	/// stand-in (stubs/TerminalConcert) on its serial line.
	/// </summary>
	public class TpeTests : IDisposable
	{
		readonly TerminalConcert _Terminal = new TerminalConcert();
		readonly VForm _Vente = new VForm();
		EventArgsTPE _Retour;
		object _Emetteur;

		const byte ENQ = 0x05, ACK = 0x06, EOT = 0x04;

		public TpeTests()
		{
			_Vente.SauvePos = false;
			_Vente.Show();
			Attendre(() => _Vente.IsHandleCreated);
			TOptionRS232 Ligne = (TOptionRS232)SerialiseurOption.DefaultTPE.OptionPort;
			Ligne.PortName = _Terminal.NomPort;
			OptionTPE.OptionTpe.TpePort = Ligne;
			OptionTPE.OptionTpe.CodeMonnaie = 978;
		}

		public void Dispose()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				if (f != _Vente && f is VForm)
					((VForm)f).Kill();
			_Vente.Kill();
			_Terminal.Dispose();
		}

		static bool Attendre(Func<bool> Condition, int Ms = 20000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		/// <summary>The payment of the till 3 as the sale asks it, with the options of the post.</summary>
		void Payer(decimal Montant)
		{
			new Tpe(Montant, 3, OptionTPE.OptionTpe.CodeMonnaie, OptionTPE.OptionTpe.TpePort.CreatePort(), _Vente,
				(s, e) => { _Emetteur = s; _Retour = e; }, new MsgLogin()).Run();
		}

		/// <summary>
		/// A payment of 12.50 at till 3: the waiting window opens over the sale; the request frame
		/// carries the till, the amount in cents and the currency; the terminal accepts and the
		/// sale's handler gets "accepted" with the amount; the window is closed.
		/// </summary>
		[Fact]
		public void UnPayementEstAccepte()
		{
			Payer(12.50m);
			Assert.True(Attendre(() => Application.OpenForms.OfType<FormTpe>().Any()), "pas de fenêtre d'attente");
			Assert.True(Attendre(() => _Retour != null), "pas de retour du TPE");
			Assert.Equal(StatTpe.Transaction_acceptee, _Retour.CodeTpe);
			Assert.StartsWith("Transaction acceptée : 12", _Retour.MessageTpe);
			Assert.IsType<CommunicationTpe>(_Emetteur);
			Assert.Equal(new[] { "0300001250100978          " }, _Terminal.Demandes.ToArray());
			// The till's ENQ and EOT, then its ACKs to the terminal's ENQ and to its reply.
			Assert.Equal(new[] { ENQ, EOT, ACK, ACK }, _Terminal.Controles.ToArray());
			Assert.True(Attendre(() => !Application.OpenForms.OfType<FormTpe>().Any()), "la fenêtre d'attente reste ouverte");
		}

		/// <summary>
		/// The terminal refuses the first request frame (NAK): the till sends it again, the second
		/// is accepted and the payment goes through.
		/// </summary>
		[Fact]
		public void UnNakFaitRenvoyerLaDemande()
		{
			_Terminal.NakAvant = 1;
			Payer(8m);
			Assert.True(Attendre(() => _Retour != null), "pas de retour du TPE");
			Assert.Equal(StatTpe.Transaction_acceptee, _Retour.CodeTpe);
			Assert.Equal(new[] { "0300000800100978          ", "0300000800100978          " }, _Terminal.Demandes.ToArray());
		}

		/// <summary>
		/// A terminal that never answers: after the till's timeouts the exchange ends in error; the
		/// error is shown over the sale (BoxErreur) and, once closed, the sale's handler gets the
		/// transaction as not completed.
		/// </summary>
		[Fact]
		public void SansReponseLeTpeFinitEnErreur()
		{
			_Terminal.Muet = true;
			Payer(5m);
			BoxErreur Box = null;
			Assert.True(Attendre(() => (Box = Application.OpenForms.OfType<BoxErreur>().FirstOrDefault()) != null), "pas de message d'erreur");
			Assert.Null(_Retour);
			Assert.StartsWith("Erreur sur le TPE", Box.Controls.Find("vLabelMessage", true)[0].Text);
			((Button)Box.Controls.Find("vButtonOK", true)[0]).PerformClick();
			Assert.True(Attendre(() => _Retour != null), "pas de retour du TPE");
			Assert.Equal(StatTpe.Transaction_non_aboutie, _Retour.CodeTpe);
			Assert.True(Attendre(() => !Application.OpenForms.OfType<FormTpe>().Any()), "la fenêtre d'attente reste ouverte");
		}
	}
}
