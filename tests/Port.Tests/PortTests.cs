using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet;
using Xunit;

namespace Port.Tests
{
	/// <summary>
	/// The drawer job of the tests, in the place of the handler that 066 ImpressionDirect gives
	/// for it (TiroirEpson): the drawer-kick command, then a text, on the port it is given.
	/// </summary>
	public class TiroirDeTest : IEditPort
	{
		public IPort Port { get; set; }
		public ProgressTraitment Source { get; set; }

		public void Print(ProgressTraitment Traitment, params object[] donnees)
		{
			Port.Open();
			try
			{
				Port.Write(new byte[] { 27, 112, 0, 25, 250 });
				Port.Write("Tiroir ouvert à 12 h\n");
				Port.Flush();
			}
			finally
			{
				Port.Close();
			}
		}
	}

	/// <summary>
	/// The blind cash-count job of the tests, in the place of 066's MessageRBAveugle: keeps the
	/// data it is given.
	/// </summary>
	public class AveugleDeTest : IEditPort
	{
		public static object[] Recu;
		public IPort Port { get; set; }
		public ProgressTraitment Source { get; set; }

		public void Print(ProgressTraitment Traitment, params object[] donnees)
		{
			Recu = donnees;
		}
	}

	public class PortTests : IDisposable
	{
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "port-tests-" + Guid.NewGuid().ToString("N"));

		public PortTests()
		{
			Directory.CreateDirectory(_Dir);
		}

		public void Dispose()
		{
			try { Directory.Delete(_Dir, true); } catch { }
		}

		static bool Pump(Func<bool> Until)
		{
			DateTime Fin = DateTime.Now.AddSeconds(10);
			while (!Until() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Until();
		}

		/// <summary>
		/// The base option (no port, the default of SerialiseurOption) has no port to print on:
		/// every print job returns without doing anything.
		/// </summary>
		[Fact]
		public void SansPortLesImpressionsNeFontRien()
		{
			TOptionPort Option = SerialiseurOption.Default.OptionPort;
			Assert.Equal(TypeDePort.Aucun, Option.TypeDePort);
			Assert.False(Option.IsParametrage);
			Assert.Null(Option.CreatePort());
			Option.OpenTiroir(new ProgressTraitment());
			Option.PrintTicket(null, null, new ProgressTraitment());
			Option.PrintZ(DateTime.Today, DateTime.Today, null, true, 1, 1, false, false, new ProgressTraitment());
			Assert.Equal("Aucun paramètre spécifique", Option.ParamToString());
		}

		/// <summary>
		/// On a parallel port, a print job goes to the handler that ParamPort names for it and for
		/// the LPT ports; its bytes land, one job after the other, in the file the port setting
		/// points at (the stand-in of the printer), each character as the byte of its code.
		/// </summary>
		[Fact]
		public void UnTravailSurLePortParalleleEcritSesOctetsDansLeFichierDuPort()
		{
			string Fichier = Path.Combine(_Dir, "LPT1");
			TOptionLPT Option = new TOptionLPT();
			Option.PortName = Fichier;
			string Avant = ParamPort.OptionPort.Assembly[(int)TypePortParam.Lpt].Tiroir;
			ParamPort.OptionPort.Assembly[(int)TypePortParam.Lpt].Tiroir = typeof(TiroirDeTest).AssemblyQualifiedName;
			try
			{
				Option.OpenTiroir(new ProgressTraitment());
				Option.OpenTiroir(new ProgressTraitment());
			}
			finally
			{
				ParamPort.OptionPort.Assembly[(int)TypePortParam.Lpt].Tiroir = Avant;
			}

			byte[] Travail = new byte[] { 27, 112, 0, 25, 250 }.Concat("Tiroir ouvert à 12 h\n".Select(c => (byte)c)).ToArray();
			Assert.Equal(Travail.Concat(Travail).ToArray(), File.ReadAllBytes(Fichier));
			Assert.Equal(0xE0, Travail[5 + 14]);
		}

		/// <summary>
		/// The blind cash count (amounts, payment, currency, sale options) goes to the handler of
		/// the blind count (Aveugle), which reads the payment as its third value, and not to the
		/// bank-deposit handler, which takes four values without the payment.
		/// </summary>
		[Fact]
		public void LaRemiseAveugleVaAuTraitementAveugle()
		{
			TOptionLPT Option = new TOptionLPT();
			Option.PortName = Path.Combine(_Dir, "LPT1");
			string Avant = ParamPort.OptionPort.Assembly[(int)TypePortParam.Lpt].Aveugle;
			ParamPort.OptionPort.Assembly[(int)TypePortParam.Lpt].Aveugle = typeof(AveugleDeTest).AssemblyQualifiedName;
			OptionVente Vente = new OptionVente();
			try
			{
				Option.PrintAveugle(120m, 100m, "Espèces", "EUR", Vente, new ProgressTraitment());
			}
			finally
			{
				ParamPort.OptionPort.Assembly[(int)TypePortParam.Lpt].Aveugle = Avant;
			}
			Assert.Equal(new object[] { 120m, 100m, "Espèces", "EUR", Vente }, AveugleDeTest.Recu);
		}

		/// <summary>
		/// The serial settings travel as XML in a SerialiseurOption (the subclass and its values
		/// kept), and the port made from them is a serial port set the same way.
		/// </summary>
		[Fact]
		public void LesParametresSerieSeRelisentEtReglentLePort()
		{
			SerialiseurOption Lu = SerialiseurOption.LoadFromXML(SerialiseurOption.DefaultTPE.ToXml());
			TOptionRS232 Option = Assert.IsType<TOptionRS232>(Lu.OptionPort);
			Assert.Equal(TypeDePort.RS232, Option.TypeDePort);
			Assert.Equal("Port COM4 Baud 9600 Parité Even Bits 7 BitStop One Flux None TimeOut 1000", Option.ParamToString());

			RS232 Port = Assert.IsType<RS232>(Option.CreatePort());
			Assert.True(Port.IsCOM);
			Assert.Equal("COM4", Port.SerialPort.PortName);
			Assert.Equal(9600, Port.SerialPort.BaudRate);
			Assert.Equal(7, Port.SerialPort.DataBits);
			Assert.Equal(Parity.Even, Port.SerialPort.Parity);
			Assert.Equal(StopBits.One, Port.SerialPort.StopBits);
			Assert.Equal(1000, Port.SerialPort.ReadTimeout);
			Assert.False(Port.ControlWrite());
		}

		/// <summary>
		/// The LPT settings window lists the parallel ports present (here the files LPT2 and LPT5
		/// of the current folder, see stubs/OpenPort), shows the one of the settings, and its OK
		/// button writes the port chosen into them and tells the owner's listeners.
		/// </summary>
		[Fact]
		public void LaFenetreLPTListeLesPortsEtEnregistreLeChoix()
		{
			string Courant = Environment.CurrentDirectory;
			Environment.CurrentDirectory = _Dir;
			File.WriteAllText("LPT2", "");
			File.WriteAllText("LPT5", "");
			try
			{
				using (Form Principale = new Form())
				{
					Principale.Show();
					TOptionLPT Option = new TOptionLPT();
					Option.PortName = "LPT5";
					bool Prevenu = false;
					Option.ApresParentReactive += delegate { Prevenu = true; };

					Option.Param(Principale);
					SaisieParamLPT Fenetre = Application.OpenForms.OfType<SaisieParamLPT>().Single();
					Assert.False(Principale.Enabled);
					VComboBox Ports = (VComboBox)Fenetre.Controls.Find("vComboBox1", true)[0];
					Assert.Equal(new object[] { "Aucun", "LPT2", "LPT5" }, Ports.Items.Cast<object>().ToArray());
					Assert.Equal("LPT5", Ports.SelectedItem);

					Ports.SelectedItem = "LPT2";
					((Button)Fenetre.Controls.Find("vOk", true)[0]).PerformClick();
					Assert.True(Pump(() => Prevenu));
					Assert.Equal("LPT2", Option.PortName);
					Assert.True(Principale.Enabled);
				}
			}
			finally
			{
				Environment.CurrentDirectory = Courant;
			}
		}
	}
}
