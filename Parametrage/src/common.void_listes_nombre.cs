/*
 * Defines the abstract base shared by parameter editors, plus a factory that chooses the editor
 * class from a parameter's type. Every instance reads and writes its value in a shared
 * ParamsValues under its definition name. Each write first passes through the ValueChanged
 * subscribers, which may replace the value. A subclass builds its control in ConstructControl and
 * records there whether the user has rights, and Enable combines that flag with later requests.
 * ApplyDependencies writes the current value back to itself so that subscribers react again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TemplateObjet.ParamsControl;
using MelnoBex;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Parametrage
{
    namespace Controls
    {
        public abstract class CParam
        {
            /// <summary>
            /// NewValue is passed by reference, so a handler can replace the value about to be
            /// stored. With several subscribers, each one sees whatever the previous one left.
            /// </summary>
            public delegate void ParamValueChangedEventHandler(CParam Source, Param Param, ref object NewValue);
            public event ParamValueChangedEventHandler ValueChanged;
            /// <summary>
            /// This stays null until a subclass's ConstructControl assigns it, and Enable depends
            /// on that.
            /// </summary>
            protected Control GeneratedControl;

            public readonly Param Definition;
            public readonly ParamsValues Valeurs;
            /// <summary>
            /// The same dictionary is handed to each instance created through GetCParam.
            /// </summary>
            public readonly Dictionary<string, CParam> ListDesControlParametre;

            /// <summary>
            /// Reading looks up Valeurs by the definition name. Writing raises ValueChanged first
            /// and then stores whatever value the handlers left. For example, if a handler sets
            /// NewValue to "B" while "A" is being assigned, "B" is what gets stored.
            /// </summary>
            public object ParamValue
            {
                get
                {
                    return Valeurs[Definition.Name];
                }
                set
                {
                    ValueChanged?.Invoke(this, Definition, ref value);
                    Valeurs[Definition.Name] = value;
                }
            }

            /// <summary>
            /// This is false here, and subclasses override it to say they need a database
            /// connection.
            /// </summary>
            public virtual bool NeedSQLConnection => false;

            /// <summary>
            /// This is true until ConstructControl stores the rights flag passed to it.
            /// </summary>
            protected bool _OriginalEnabledFlag = true;

            public CParam(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            {
                this.Definition = definition;
                this.Valeurs = valeurs;
                this.ListDesControlParametre = ListDesControlParametre;
            }

            /// <summary>
            /// Génère le contrôle
            /// </summary>
            /// <param name="pParent"></param>
            /// <param name="TabIndex"></param>
            /// <param name="WhereIAm"></param>
            /// <returns></returns>
            public abstract int ConstructControl(Control pParent, VTooltip toolTip, ref int TabIndex, int WhereIAm, EventHandler myEventHandler, bool Right);

            /// <summary>
            /// Before construction the getter returns false and the setter does nothing.
            /// Afterwards, setting true enables the control only if it was built with rights: with
            /// Right false, Enable = true leaves it disabled.
            /// </summary>
            public bool Enable
            {
                get
                {
                    return GeneratedControl != null && GeneratedControl.Enabled;
                }
                set
                {
                    if (GeneratedControl != null) GeneratedControl.Enabled = (value && _OriginalEnabledFlag);
                }
            }

            /// <summary>
            /// This is write-only and lets callers push a new value into an editor that is already
            /// built. How the value is shown is up to each subclass.
            /// </summary>
            public abstract object SetParametre
            {
                set;
            }

            /// <summary>
            /// Reading the value and assigning it back raises ValueChanged with the current value,
            /// so subscribers that depend on this parameter update. A handler that replaces the
            /// value also changes what is stored.
            /// </summary>
            public void ApplyDependencies()
            {
                ParamValue = ParamValue;
            }

            /// <summary>
            /// Etant donné la structure d'un paramètre, retourne une instance de la classe la moins spécialisée capable de considérer ce paramètre
            /// </summary>
            /// <param name="definition"></param>
            /// <param name="valeurs"></param>
            /// <returns></returns>
            static public CParam GetCParam(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            {
                // Both port types map to CParamPort and differ only in the boolean flag. Any type
                // not listed, including values added to ParamType later, falls back to a plain
                // text editor.
                switch (definition.Type)
                {
                    case ParamType.Bool:
                        return new CParamBool(definition, valeurs, ListDesControlParametre);
                    case ParamType.Text:
                        return new CParamText(definition, valeurs, ListDesControlParametre);
                    case ParamType.Password:
                        return new CParamPassword(definition, valeurs, ListDesControlParametre);
                    case ParamType.Enum:
                        return new CParamList(definition, valeurs, ListDesControlParametre);
                    case ParamType.Color:
                        return new CParamAvCouleurs(definition, valeurs, ListDesControlParametre);
                    case ParamType.Integer:
                        return new CParamSpin(definition, valeurs, ListDesControlParametre);
                    case ParamType.Decimal:
                        return new CParamSpinDecimal(definition, valeurs, ListDesControlParametre);
                    case ParamType.Date:
                        return new CParamDate(definition, valeurs, ListDesControlParametre);
                    case ParamType.Time:
                        return new CParamTime(definition, valeurs, ListDesControlParametre);
                    case ParamType.Font:
                        return new CParamAvFont(definition, valeurs, ListDesControlParametre);
                    case ParamType.Pays:
                        return new CParamPays(definition, valeurs, ListDesControlParametre);
                    case ParamType.Etiquette:
                        return new CParamEtiquette(definition, valeurs, ListDesControlParametre);
                    case ParamType.GrilleTaille:
                        return new CParamGrilleTaille(definition, valeurs, ListDesControlParametre);
                    case ParamType.Magasin:
                        return new CParamMagasin(definition, valeurs, ListDesControlParametre);
                    case ParamType.Monnaie:
                        return new CParamMonnaie(definition, valeurs, ListDesControlParametre);
                    case ParamType.Tarification:
                        return new CParamTarif(definition, valeurs, ListDesControlParametre);
                    case ParamType.Collection:
                        return new CParamCollection(definition, valeurs, ListDesControlParametre);
                    case ParamType.Depot:
                        return new CParamDepot(definition, valeurs, ListDesControlParametre);
                    case ParamType.Societe:
                        return new CParamSociete(definition, valeurs, ListDesControlParametre);
                    case ParamType.Repertoire:
                        return new CParamAvRepertoire(definition, valeurs, ListDesControlParametre);
                    case ParamType.SelectJour:
                        return new CParamAvSelectDay(definition, valeurs, ListDesControlParametre);
                    case ParamType.Arrondi:
                        return new CParamControlArrondi(definition, valeurs, ListDesControlParametre);
                    case ParamType.Memo:
                        return new CParamMemo(definition, valeurs, ListDesControlParametre);
                    case ParamType.Caissier:
                        return new CParamCaissier(definition, valeurs, ListDesControlParametre);
                    case ParamType.MultiList:
                        return new CParamMultiList(definition, valeurs, ListDesControlParametre);
                    case ParamType.SortedMultiList:
                        return new CParamSortedMultiList(definition, valeurs, ListDesControlParametre);
                    case ParamType.Taxe:
                        return new CParamTaxe(definition, valeurs, ListDesControlParametre);
                    case ParamType.TypeCarte:
                        return new CParamTypeCarte(definition, valeurs, ListDesControlParametre);
                    case ParamType.TypePort:
                        return new CParamPort(definition, valeurs, false, ListDesControlParametre);
                    case ParamType.TypePortEltron:
                        return new CParamPort(definition, valeurs, true, ListDesControlParametre);
                    case ParamType.TypeClaviers:
                        return new CParamTypeClaviers(definition, valeurs, ListDesControlParametre);
                    case ParamType.ClaviersTactile:
                        return new CParamClaviersTactile(definition, valeurs, ListDesControlParametre);
                    case ParamType.Point:
                        return new CParamPoints(definition, valeurs, ListDesControlParametre);
                    case ParamType.AutoParametre:
                        return new CParamAutoParam(definition, valeurs, ListDesControlParametre);
                    case ParamType.EtiquetteClient:
                        return new CParamEtiquetteClient(definition, valeurs, ListDesControlParametre);
                    case ParamType.PlanAchat:
                        return new CParamPlanAchat(definition, valeurs, ListDesControlParametre);
                    case ParamType.Afficheur:
                        return new CParamControlAfficheur(definition, valeurs, ListDesControlParametre);
                    case ParamType.SiteInternet:
                        return new CParamSiteInternet(definition, valeurs, ListDesControlParametre);
                    case ParamType.Saison:
                        return new CParamSaison(definition, valeurs, ListDesControlParametre);
                    default:
                        return new CParamText(definition, valeurs, ListDesControlParametre);
                }
            }
        }
    }
}
