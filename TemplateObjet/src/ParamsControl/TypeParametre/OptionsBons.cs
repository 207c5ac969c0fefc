using System;
using System.Collections.Generic;


using TemplateObjet.API;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    /// <summary>
    /// Liste d'OptionBon pour le PEditor.
    /// </summary>
    [Serializable]
    public class OptionsBons : List<OptionsBon>
    {

    }
}
