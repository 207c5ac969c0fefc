/*
 * Holds one profile's named parameter values in a keyed table, beside store, user, preference
 * groups and a licence object. CreateFromSet fills the table from a parameter set's defaults.
 * After that, the indexer and the typed Get helpers read values, and the indexer's setter can only
 * change keys that already exist. Differences and Merge compare or combine two instances key by
 * key. ValidityDate holds the time of construction or of the last SetChanged call.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace TemplateObjet.ParamsControl
{
    public class ParamsValues : AutoObject
    {
        public readonly string No_Profil = "";
        public string No_Magasin = "";
        public string Username = "";
        public PreParamsComportement Comportement = new PreParamsComportement();
        public PreParamsTheme Theme = new PreParamsTheme();
        public PreParamsGraphs Graphs = new PreParamsGraphs();
        public JaldaNex.JaldaNex Licence;
        public bool Drafting;

        private HashTableClone _Options = new HashTableClone();
        private DateTime _ValidityDate = DateTime.Now;

        public DateTime ValidityDate { get { return _ValidityDate; } }

        public object this[string Key]
        {
            get
            {
                // Names are lowercased before lookup, so only keys stored in lowercase can be
                // found. A missing name throws ArgumentException, and the message includes the
                // requested name.
                string Key2 = Key.ToLower();
                if (!_Options.ContainsKey(Key2))
                    throw new ArgumentException(LoadResources.LoadPack.StringFormat("Le paramètre «{0}» recherché n'existe pas !", Key));
                return _Options[Key2];
            }
            set
            {
                string Key2 = Key.ToLower();
                // The setter cannot create a parameter; new keys go through AddParam.
                if (!_Options.ContainsKey(Key2))
                    throw new ArgumentException();
                _Options[Key2] = value;
            }
        }

        public HashTableClone Options { get { return _Options; } }

        public static ParamsValues CreateFromSet(ParamsSet Set, JaldaNex.JaldaNex Licence, string NoProfil)
        {
            ParamsValues param = new ParamsValues(Licence, NoProfil);
            foreach (TemplateObjet.ParamsControl.Param p in Set)
                param.AddParam(p.Name, p.DefaultValue);
            return param;
        }
        public ParamsValues() { }
        private ParamsValues(JaldaNex.JaldaNex Licence, string NoProfil)
        {
            this.Licence = Licence;
            this.No_Profil = NoProfil;
        }
        public override object Clone()
        {
            // After the base clone the licence is put back as the same reference, so the copy
            // shares it instead of holding its own.
            ParamsValues output = (ParamsValues)base.Clone();
            output.Licence = Licence; // clonage bloqué
            return output;
        }

        protected void AddParam(string Key, object Value)
        {
            // Adds a new key or overwrites the value of an existing one, so keys stay unique. The
            // key is stored exactly as given.
            if (!_Options.ContainsKey(Key))
                _Options.Add(Key, Value);
            else
                _Options[Key] = Value;
        }

        public ArrayList Differences(ParamsValues ValuesToCompare)
        {
            ArrayList diff = new ArrayList();
            foreach (DictionaryEntry e in _Options)
            {
                TypeConverter tc = TypeDescriptor.GetConverter(e.Value.GetType());
                // Values are compared by their string form, using the converter for this object's
                // value type. Only this instance's keys are scanned, so keys found only in the
                // other instance are not reported.
                if (!ValuesToCompare._Options.ContainsKey(e.Key) || tc.ConvertToString(e.Value) != tc.ConvertToString(ValuesToCompare._Options[e.Key]))
                    diff.Add(e.Key);
            }
            return diff;
        }
        public void SetChanged()
        {
            _ValidityDate = DateTime.Now;
        }
        public bool IsExistKey(string Key)
        {
            return _Options.ContainsKey(Key.ToLower());
        }

        public void Merge(ParamsValues value)
        {
            foreach (DictionaryEntry param in value._Options)
            {
                // Only missing keys are copied, and values already present here are kept.
                if (!_Options.ContainsKey(param.Key))
                    AddParam(param.Key.ToString(), param.Value);
            }
        }

        #region recupparam
        public DateTime GetDate(string ParameterName)
        {
            return (DateTime)Convert.ToDateTime(this[ParameterName]);
        }

        public bool GetBool(string ParameterName)
        {
            return (bool)Convert.ToBoolean(this[ParameterName]);
        }
        public int GetInt(string ParameterName)
        {
            return (int)Convert.ToInt32(this[ParameterName]);
        }
        public string GetString(string ParameterName)
        {
            return (string)Convert.ToString(this[ParameterName]);
        }
        #endregion
    }
}
