/*
 * Binds an EditBoxSaisie to a parameter row whose element 0 is an InfoParam: setting Donnee loads
 * that InfoParam's value into the box, and reading Donnee first copies the box's current value
 * back into the InfoParam, then returns the row.
 */
using Listes;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using mellaNia.Common;

namespace Referencier.Objects
{
	/// <summary>
	/// Entrées texte dans une ligne de paramètres du mappage.
	/// </summary>
    public class SText : EditBoxSaisie
    {
        private object[] _Data;

        public override object Donnee
        {
            get
            {
                if (_Data != null)
                {
                    ((InfoParam)_Data[0]).Donnee = base.Donnee;
                }
                return _Data;
            }

            set
            {
                _Data = (object[])value;
                if (_Data != null)
                {
                    base.Donnee = ((InfoParam)_Data[0]).Donnee;
                }
            }
        }
    }
}
