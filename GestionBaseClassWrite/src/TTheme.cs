/*
 * Maps a theme row: a key plus Libelle, kept in its given case and flagged modified only on
 * change.
 */
namespace GestionBase.ClassWrite
{
    public class TTheme : TClassWrite
    {
        internal string _I_No_Theme = "";
        internal string _C_Libelle = "";

        public string Libelle { get { return _C_Libelle; } set { if (_C_Libelle != value) { _C_Libelle = value; _Modifier = true; } } }
    }
}
