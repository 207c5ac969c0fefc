/*
 * Declares the terminal settings under the hardware category: port, enable flag and currency code,
 * all stored per machine. When values are applied, it copies them into OptionTPE.OptionTpe. The
 * keys used in SetParamsList must match those read in ApplyParams. The plugin provides no entries
 * and only contributes settings.
 */
using System;
using LoadResources;
using PlugIns;
using TemplateObjet.ParamsControl;
using Port;

namespace ProtConcert
{
	public class PluginParametrage : Plugin
	{
		public override void SetParamsList(ParamsSet Params)
		{
			base.SetParamsList(Params);

			Params.AddCategory(
				new ParamCategory("ParamHardware", "ParamsTPE", 0, LoadPack.Translate("Options des terminaux de payement (TPE)"), ""));


            // Its value comes back as a SerialiseurOption in ApplyParams, where only its
            // OptionPort is kept.
            Params.AddParam(new Param("ParamsTPE", "ParamsITPE", 20, LoadPack.Translate("Port TPE")
                , ParamType.TypePort, SerialiseurOption.DefaultTPE
                , ParamLocation.CurrentMachine, LoadPack.Translate("Port des terminaux de payement (TPE)\n" +
                    "Option généralement utiliser pour les TPE en port série : 9600 bauds , 7 bits, 1 BitStop, Even parité")));


			Params.AddParam(new Param("ParamsTPE", "ParamsTPEActif", 15, LoadPack.Translate("Activer TPE"), ParamType.Bool
				, false, ParamLocation.CurrentMachine
				, LoadPack.Translate("Activer la gestion des Tpe")));

			// Read back with an int cast in ApplyParams, so the Monnaie type must store an int.
			Params.AddParam(new Param("ParamsTPE", "ParamsMonnaieTPE", 15, LoadPack.Translate("Type de monnaies"), ParamType.Monnaie
				, 978, ParamLocation.CurrentMachine
				, LoadPack.Translate("Code de la monnaie pour le TPE")));
		}

		public override void ApplyParams(ParamsValues Options)
		{
			base.ApplyParams(Options);

            // The casts throw if a stored value has another type than the one registered.
            OptionTPE.OptionTpe.Actif = (bool)Options["ParamsTPEActif"];
            OptionTPE.OptionTpe.TpePort = ((SerialiseurOption)Options["ParamsITPE"]).OptionPort;
            OptionTPE.OptionTpe.CodeMonnaie = (int)Options["ParamsMonnaieTPE"];
		}

		protected override string GetName()
		{
			return "TPE";
		}

		protected override PluginEntry[] GetEntries()
		{
			return new PluginEntry[0];
		}

	}
}
