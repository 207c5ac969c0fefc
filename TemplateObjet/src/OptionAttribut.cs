/*
 * A custom attribute holding one Type, given to the constructor and replaceable later through
 * Option.
 */
using System;

namespace TemplateObjet
{
    public class OptionAttribut:System.Attribute
    {
        private Type _Option;

        public Type Option
        {
            get { return _Option; }
            set { _Option = value; }
        }

        public OptionAttribut(Type Option)
	    {
         this._Option=Option;   
	    }
    }
}
