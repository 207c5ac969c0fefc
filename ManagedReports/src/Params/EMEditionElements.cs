/*
 * Two edition entries, one for levels and one for details, built on EMEditionElement<T> with
 * LevelParameter or DetailParameter. In _Initialize each one runs the base initialization with the
 * template element, then copies its own public settings onto the typed _Element.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using VReport.Configuration;
using ManagedReports.Elements;
using VReport.Constantes;
using LoadResources;

namespace ManagedReports.Params
{
    [Serializable]
    public class EMEditionLevel:EMEditionElement<LevelParameter>
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this type.
        /// </summary>
        public EMEditionLevel()
        {
        }
        public EMEditionLevel(string UID):base(UID)
        {
        }
        public bool BreakPage = false;
        public int LimitResults = 0;
        public ElementCondition ShowCondition = new ElementCondition();
        internal override void _Initialize(EMElement TemplateElement)
        {
            // The settings are copied after the base call, onto the _Element that the level
            // edition works with.
            base._Initialize(TemplateElement);
            _Element.BreakPage = BreakPage;
            _Element.ShowCondition = ShowCondition;
            _Element.LimitResults = LimitResults;
        }
    }
    [Serializable]
    public class EMEditionDetail : EMEditionElement<DetailParameter>
    {
        public EMEditionDetail()
        {
        }
        public EMEditionDetail(string UID)
            : base(UID)
        {
        }
        public int LimitResults = 0;
        public ElementCondition ShowCondition = new ElementCondition();
        internal override void _Initialize(EMElement TemplateElement)
        {
            // The details get the same treatment as levels, without the page-break setting.
            base._Initialize(TemplateElement);
            _Element.ShowCondition = ShowCondition;
            _Element.LimitResults = LimitResults;
        }
    }
}
