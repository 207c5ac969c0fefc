/*
 * A text box for a code that packs a replicator number and a resource number into one long. On
 * Validating, OnValidating parses the text as "code" or "rep-code", where the separator may be - .
 * , : or ;. SetValue stores both parts and sets Value to (code << 14) + rep. The Value setter then
 * reformats the text through PCode and selects it all. Code and Replicateur read the parts back.
 */
using System;
using MelnoBex;

namespace LanveTo
{
    public class ControlCode : MelnoBex.VTextBox
    {
        int _RepPart;
        public int Replicateur
        {
            get
            {
                return _RepPart;
            }
        }
        long _NoPart;
        public long Code
        {
            get
            {
                return _NoPart;
            }
        }
        long _Value;
        public long Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                this.Text = RepCommon.ProcedureFormatage.PCode(Parametre.CurrentUser.Params, value);
                this.SelectAll();
            }
        }

        /// <summary>
        /// Any value of 0 or below makes a code typed without a replicator take the current
        /// service's NUR; only a positive value is used directly.
        /// </summary>
        private int _DefaultRep = -1;
        [System.ComponentModel.Description("Numéro de réplicateur par défaut (-1 : réplicateur du profil connecté par défaut)")]
        [System.ComponentModel.Category("Comportement")]
        [System.ComponentModel.DefaultValue(-1)]
        public int DefaultRep
        {
            get { return _DefaultRep; }
            set { _DefaultRep = value; }
        }

        public ControlCode()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Validating += new System.ComponentModel.CancelEventHandler(this.ControlCode_Validating);
            this.ResumeLayout(false);

        }

        private void ControlCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(!this.OnValidating())
                e.Cancel=false;
        }
        /// <summary>
        /// Permet de forcer les valeurs du composant
        /// </summary>
        /// <param name="NoReplicateur">Numéro de réplicateur</param>
        /// <param name="Code">Code de la ressource</param>
        public void SetValue(int NoReplicateur, long Code)
        {
            _NoPart = Code;
            _RepPart = NoReplicateur;
            // The replicator takes the low 14 bits. For example, SetValue(3, 25) gives 25 << 14 =
            // 409600, plus 3 = 409603.
            this.Value = (_NoPart << 14) + _RepPart;
        }

        public bool OnValidating()
        {
            // controle de validité avant sortie
            try
            {
                // Both parts are reset first, so a failed parse leaves Code and Replicateur at 0
                // while Value keeps its previous number.
                _NoPart = 0;
                _RepPart = 0;
                // For example, "12-345" splits into "12" and "345". A text with more than one
                // separator gives three or more parts and is rejected.
                string[] tagA = this.Text.Split('-', '.', ',', ':', ';');
                if (tagA.Length == 1)
                {
                    long lCode = System.Convert.ToInt64(tagA[0]);
                    if (lCode <= 999999)
                    {
                        if (this._DefaultRep > 0)
                            this.SetValue(this._DefaultRep, lCode);
                        else
                            this.SetValue(LienSGBDM.SGBDM.Replicateur.CurrentService.NUR, lCode);
                    }
                    else
                        return false;
                }
                else if (tagA.Length == 2)
                {
                    long lRep = System.Convert.ToInt64(tagA[0]);
                    long lCode = System.Convert.ToInt64(tagA[1]);
                    // The limit 16383 is 2^14 - 1, so the replicator fits in the 14 low bits that
                    // SetValue reserves for it.
                    if (lRep <= 16383 && lCode <= 999999)
                    {
                        this.SetValue((int)lRep, lCode);
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            {
                // Any text that is not numeric, that is empty, or that overflows Int64 makes the
                // conversion throw, and the method reports the value as invalid.
                return false;
            }
            return true;
        }
    }
}
