/*
 * Declares the drawing options of the report engine and then pushes the chart palette into the
 * live options. SetParamsList builds a two-level tree: the Theme category holds a VReport branch
 * and a Graph2D branch, and VReport in turn holds three categories for drawing options, drawing
 * colours and background colours. Each Param is given its category key, its own key, a translated
 * label, a type, a default value, a storage location and a translated description. ApplyParams
 * later reads the twelve chart colours back by those same keys, blends each one onto white with
 * AlphaToSolidColor, and copies them into Options.Graphs before handing over to the base class.
 */
using PlugIns;
using TemplateObjet.ParamsControl;
using System.Drawing;

namespace VReport
{
    /// <summary>
    /// Overrides three Plugin members: the one that declares parameters, the one that lists entries
    /// and the one that applies the stored values.
    /// </summary>
    public class ParametresPlugin : Plugin
    {
        /// <summary>
        /// Creates the list of the plugin parameters.
        /// </summary>
        public override void SetParamsList(ParamsSet Params)
        {
            // The base list is built first, and this plugin's categories and parameters are then
            // added to the same ParamsSet.
            base.SetParamsList(Params);

            // The first argument is the parent category key and the second is the new key, so
            // VReport hangs under Theme and the three categories that follow name VReport as their
            // parent.
            Params.AddCategory(
                new ParamCategory("Theme", "VReport", LoadResources.LoadPack.Translate("Editions"), "")
            );

            // VReportO is the key that the four drawing-option parameters below pass as their
            // first argument, so renaming it here means renaming it in each of them too.
            Params.AddCategory(
               new ParamCategory("VReport", "VReportO", LoadResources.LoadPack.Translate("Options de dessin"), "")
            );
            // The Translate keys below are French strings. Renaming one changes the lookup and the
            // text shown to the user.
            Params.AddParam(
                new Param("VReportO", "VReport_TextFont", LoadResources.LoadPack.Translate("Police de caractères"), ParamType.Font, new Font("arial", 8), ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Police de caractères utilisée pour le rendu des éditions papier"))
            );
            // Font defaults are built as System.Drawing.Font objects, so the stored value is a
            // whole font (family, size and style) rather than a name alone.
            Params.AddParam(
                new Param("VReportO", "VReport_TitleFont", LoadResources.LoadPack.Translate("Police du titre"), ParamType.Font, new Font("comic sans ms", 16, FontStyle.Bold), ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Police de caractères utilisée pour le rendu du titre de l'édition"))
            );
            // This is the only per-user setting here. All the others are system-wide.
            Params.AddParam(
                new Param("VReportO", "VReport_UniDateTime", LoadResources.LoadPack.Translate("Indiquer l'heure UTC au lieu de l'heure locale"), ParamType.Bool, false, ParamLocation.CurrentProfil, LoadResources.LoadPack.Translate("Indique l'heure UTC pour les dates de générations des analyses, plutôt que l'heure GMT"))
            );
            // The parameter name suggests the opposite of its label and description. Code that
            // reads it must follow the description: when true, the page header and footer text is
            // swapped on even pages.
            Params.AddParam(
                new Param("VReportO", "VReport_NoBookFormat", LoadResources.LoadPack.Translate("Format livre (pages paires et impaires inversées)"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Si vrai, les mentions de haut et bas de pages seront inversées sur les pages paires"))
            );

            // Every colour parameter up to the next category passes VReportCD. Together they set
            // the foreground colours for separators, headers and footers, body text, legends, sort
            // legends and filters.
            Params.AddCategory(
               new ParamCategory("VReport", "VReportCD", LoadResources.LoadPack.Translate("Couleurs de dessin"), "")
            );
            // Each default here is a named System.Drawing colour, which is fully opaque with alpha
            // 255.
            Params.AddParam(
                new Param("VReportCD", "VReport_PenColorSep", LoadResources.LoadPack.Translate("Couleur séparateur"), ParamType.Color, Color.Gray, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du séparateur de colonnes/lignes"))
            );
            Params.AddParam(
                new Param("VReportCD", "VReport_TextColorHeader", LoadResources.LoadPack.Translate("Couleur entêtes/pieds de page"), ParamType.Color, Color.Sienna, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du texte composant les entêtes et les pieds de page"))
            );
            Params.AddParam(
                new Param("VReportCD", "VReport_TextColor", LoadResources.LoadPack.Translate("Texte de l'édition"), ParamType.Color, Color.Black, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du texte de l'édition"))
            );
            // Legends, sort legends and filters each pair a text colour with a title colour, and
            // all three title colours in this category default to white.
            Params.AddParam(
                new Param("VReportCD", "VReport_LegendColor", LoadResources.LoadPack.Translate("Couleur de la légende"), ParamType.Color, Color.Tomato, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du texte de la légende"))
            );
            Params.AddParam(
                new Param("VReportCD", "VReport_LegendTColor", LoadResources.LoadPack.Translate("Couleur du titre légende"), ParamType.Color, Color.White, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du titre de la légende"))
            );
            Params.AddParam(
                new Param("VReportCD", "VReport_SortsLegendColor", LoadResources.LoadPack.Translate("Couleur de la légende des tris"), ParamType.Color, Color.DarkGreen, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du texte de la légende des tris"))
            );
            Params.AddParam(
                new Param("VReportCD", "VReport_SortsLegendTColor", LoadResources.LoadPack.Translate("Couleur du titre légende des tris"), ParamType.Color, Color.White, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du titre de la légende des tris"))
            );
            Params.AddParam(
                new Param("VReportCD", "VReport_FilterColor", LoadResources.LoadPack.Translate("Couleur des filtres"), ParamType.Color, Color.ForestGreen, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du texte des filtres"))
            );
            Params.AddParam(
                new Param("VReportCD", "VReport_FilterCompColor", LoadResources.LoadPack.Translate("Couleur des filtres comparatifs"), ParamType.Color, Color.Orange, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du texte des filtres"))
            );
            Params.AddParam(
                new Param("VReportCD", "VReport_FilterTColor", LoadResources.LoadPack.Translate("Couleur du titre des filtres"), ParamType.Color, Color.White, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur du titre des filtres"))
            );

            // Background colours get their own VReportB category under the same VReport parent,
            // apart from the text and line colours above.
            Params.AddCategory(
               new ParamCategory("VReport", "VReportB", LoadResources.LoadPack.Translate("Couleurs de fonds"), "")
            );
            Params.AddParam(
                new Param("VReportB", "VReport_BackColorTitle", LoadResources.LoadPack.Translate("Couleur du titre"), ParamType.Color, Color.Tan, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur de fond du titre de l'édition"))
            );
            Params.AddParam(
                new Param("VReportB", "VReport_BackColorHeader", LoadResources.LoadPack.Translate("Couleur des entêtes"), ParamType.Color, Color.Peru, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur de fond des entêtes"))
            );
            Params.AddParam(
                new Param("VReportB", "VReport_BackColorSubHeader", LoadResources.LoadPack.Translate("Couleur des entêtes secondaires"), ParamType.Color, Color.Tan, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur de fond des entêtes secondaires"))
            );
            Params.AddParam(
                new Param("VReportB", "VReport_BackColorAltLine", LoadResources.LoadPack.Translate("Couleur des fonds d'alternance"), ParamType.Color, Color.Wheat, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Couleur de fond des colonnes/lignes d'alternance"))
            );

            // Graph2D sits directly under Theme, beside VReport, and holds the twelve chart
            // colours that ApplyParams reads back.
            Params.AddCategory(
                new ParamCategory("Theme", "Graph2D", LoadResources.LoadPack.Translate("Graphiques en 2D"), "")
            );
            // The number after each name is passed to Param along with the other values. It steps
            // by 10 from 10 to 120 across color0 to color11.
            Params.AddParam(
                new Param("Graph2D", "color0", 10, LoadResources.LoadPack.Translate("Couleur 1"), ParamType.Color, Color.RoyalBlue, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            // Keys count from 0 while labels count from 1, so key colorN carries the label for
            // colour N+1. For example, color1 is shown as colour 2.
            Params.AddParam(
                new Param("Graph2D", "color1", 20, LoadResources.LoadPack.Translate("Couleur 2"), ParamType.Color, Color.Red, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color2", 30, LoadResources.LoadPack.Translate("Couleur 3"), ParamType.Color, Color.Green, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color3", 40, LoadResources.LoadPack.Translate("Couleur 4"), ParamType.Color, Color.Orange, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color4", 50, LoadResources.LoadPack.Translate("Couleur 5"), ParamType.Color, Color.Violet, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color5", 60, LoadResources.LoadPack.Translate("Couleur 6"), ParamType.Color, Color.Maroon, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color6", 70, LoadResources.LoadPack.Translate("Couleur 7"), ParamType.Color, Color.Pink, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color7", 80, LoadResources.LoadPack.Translate("Couleur 8"), ParamType.Color, Color.Olive, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color8", 90, LoadResources.LoadPack.Translate("Couleur 9"), ParamType.Color, Color.Purple, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color9", 100, LoadResources.LoadPack.Translate("Couleur 10"), ParamType.Color, Color.Tan, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            Params.AddParam(
                new Param("Graph2D", "color10", 110, LoadResources.LoadPack.Translate("Couleur 11"), ParamType.Color, Color.Teal, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
            // color11 is the last key, and ApplyParams reads exactly color0 through color11. A
            // thirteenth colour added here would not reach Options.Graphs unless ApplyParams also
            // reads it.
            Params.AddParam(
                new Param("Graph2D", "color11", 120, LoadResources.LoadPack.Translate("Couleur 12"), ParamType.Color, Color.Yellow, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""))
            );
        }

        /// <summary>
        /// Returns an empty array, so this plugin adds parameters only and no entries.
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            return new PluginEntry[] { };
        }

        /// <summary>
        /// Flattens a translucent colour onto white. Each channel becomes 255·(1−a)+c·a, where a is
        /// alpha over 255. For example, alpha 128 with red 0 gives about 127. Channels are
        /// truncated, not rounded.
        /// </summary>
        public static Color AlphaToSolidColor(Color Alpha)
        {
            // Opaque colours are returned unchanged.
            if (Alpha.A == 255) return Alpha;
            // Val is the opacity as a fraction from 0 to 1. Alpha 0 gives 0, which turns every
            // channel into 255, that is pure white.
            double Val = (double)Alpha.A / 255.0;
            // As a worked example, alpha 64 gives Val of about 0.251, so red 200 becomes 255·0.749
            // + 200·0.251 ≈ 191.0 + 50.2 = 241.2, truncated to 241. The result stays within 0 to
            // 255 because it is a weighted average of 255 and the channel value.
            int RR = (int)(255.0 * (1 - Val) + ((double)(Alpha.R) * Val));
            int BB = (int)(255.0 * (1 - Val) + ((double)(Alpha.B) * Val));
            int GG = (int)(255.0 * (1 - Val) + ((double)(Alpha.G) * Val));
            // Blue and green are computed in B, G order but passed in R, G, B order. Alpha is
            // forced to 255, so the returned colour is always opaque.
            return Color.FromArgb(255, RR, GG, BB);
        }

        /// <summary>
        /// The chart colours are stored without alpha, so each one is blended onto white first. The
        /// names color0 to color11 must match the keys declared in SetParamsList.
        /// </summary>
        public override void ApplyParams(ParamsValues Options)
        {
            // Each stored value must unbox as a Color. Key colorN feeds field ColorsN, so the keys
            // and fields have to stay paired one to one.
            Options.Graphs.Colors0 = AlphaToSolidColor((Color)Options["color0"]);
            Options.Graphs.Colors1 = AlphaToSolidColor((Color)Options["color1"]);
            Options.Graphs.Colors2 = AlphaToSolidColor((Color)Options["color2"]);
            Options.Graphs.Colors3 = AlphaToSolidColor((Color)Options["color3"]);
            Options.Graphs.Colors4 = AlphaToSolidColor((Color)Options["color4"]);
            Options.Graphs.Colors5 = AlphaToSolidColor((Color)Options["color5"]);
            Options.Graphs.Colors6 = AlphaToSolidColor((Color)Options["color6"]);
            Options.Graphs.Colors7 = AlphaToSolidColor((Color)Options["color7"]);
            Options.Graphs.Colors8 = AlphaToSolidColor((Color)Options["color8"]);
            Options.Graphs.Colors9 = AlphaToSolidColor((Color)Options["color9"]);
            Options.Graphs.Colors10 = AlphaToSolidColor((Color)Options["color10"]);
            Options.Graphs.Colors11 = AlphaToSolidColor((Color)Options["color11"]);
            // The base class runs after the palette is assigned, so it already sees the blended
            // colours in Options.Graphs.
            base.ApplyParams(Options);
        }
    }
}
