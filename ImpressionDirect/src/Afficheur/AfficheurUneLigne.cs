/*
 * Drives one display row with a text that is aligned left, right or centred, or scrolled left or
 * right, and optionally blinks. Init stores the settings and resets the counters. Run1 writes to
 * row 1 and Run2 to row 2. Each is called repeatedly, reformats the text only when the scroll
 * countdown is at zero, and then calls _Run, which moves the blink and scroll countdowns on by
 * Delay. Balise replaces date, time and user tags before layout, and AfficheurScroll uses it too.
 */
using System;
using ImpressionDirect.Afficheur;
using TemplateObjet.API;
using LienSGBDM;
using Parametrage.Controls.Afficheur;
using RepClient.RepMessaging;

namespace ImpressionDirect.Afficheur
{
    public class AfficheurUneLigne
    {
        /// <summary>
        /// Amount taken from every countdown on each Run call. AfficheurScroll shares it, so
        /// changing it changes both timings.
        /// </summary>
        public static int Delay = 10;

        /// <summary>
        /// Rotation offset for the DGauche and DDroit modes. It grows by one on each format and
        /// wraps to 0.
        /// </summary>
        private int _CptChaine = 0;
        private TypeAffichage _TypeAffichage;
        private string _Ligne;
        private int _Defilement;
        private bool _Clignotement;
        private int _CliOff;
        private int _CliOn;
        private string _LigneEcran = "";

        private int _CptDefilement;
        private int _CptCligno;
        /// <summary>
        /// True while a blink is in its visible phase.
        /// </summary>
        private bool _Actif = true;
        /// <summary>
        /// Last text actually written. It lets the static modes redraw early when the formatted
        /// text changes.
        /// </summary>
        private string _OldLigneEcran = "";

        public AfficheurUneLigne()
        {
        }

        public void ReInit()
        {
            _CptChaine = 0;
            _CptDefilement = 0;
            _Actif = true;
            _CptCligno = 0;
        }

        private string _FormatChaine()
        {
            string Result = "";
            switch (_TypeAffichage)
            {
                case TypeAffichage.Gauche: // Gauche
                    Result = FormatString.PadRight(Balise(_Ligne), AfficheurEpson.TailleX);
                    break;
                case TypeAffichage.Droite:
                    Result = FormatString.PadLeft(Balise(_Ligne), AfficheurEpson.TailleX);
                    break;
                case TypeAffichage.Centrer:
                    // The offset comes from the raw _Ligne length, before Balise expands its tags.
                    // With TailleX 20 and 6 characters it is 7: the text is left-padded to 13,
                    // then right-padded to 20.
                    int DecaleGauche = (AfficheurEpson.TailleX - _Ligne.Length) / 2;
                    if (DecaleGauche < 0)
                    {
                        DecaleGauche = 0;
                    }
                    Result = FormatString.PadRight(FormatString.PadLeft(Balise(_Ligne), AfficheurEpson.TailleX - DecaleGauche), AfficheurEpson.TailleX);
                    break;
                case TypeAffichage.DGauche:
                    Result = FormatString.PadRight(Balise(_Ligne), AfficheurEpson.TailleX);
                    // Wraps the rotation once the offset reaches the end of the padded text.
                    if (_CptChaine >= Result.Length)
                    {
                        _CptChaine = 0;
                    }
                    // Takes the text from the offset on and fills the row with a space and the
                    // start of the text. With TailleX 4, "ABCD" and offset 2, this gives "CD AB",
                    // which is cut to "CD A" at the return.
                    string ss = Result.Substring(_CptChaine);
                    if (ss.Length < AfficheurEpson.TailleX)
                    {
                        ss = ss + " " + Result.Substring(0, AfficheurEpson.TailleX - ss.Length);
                    }
                    Result = ss;
                    _CptChaine++;
                    break;
                case TypeAffichage.DDroit:
                    Result = FormatString.PadRight(Balise(_Ligne), AfficheurEpson.TailleX);
                    if (_CptChaine >= Result.Length)
                    {
                        _CptChaine = 0;
                    }
                    // Takes the last _CptChaine characters instead. With "ABCD", offset 0 gives "
                    // ABCD" and offset 1 gives "D ABC", which are cut to " ABC" and "D AB".
                    string s = Result.Substring(Result.Length - _CptChaine);
                    if (s.Length < AfficheurEpson.TailleX)
                    {
                        s = s + " " + Result.Substring(0, AfficheurEpson.TailleX - s.Length);
                    }
                    Result = s;
                    _CptChaine++;
                    break;
            }
            // Truncates to the row width. This removes the extra character added by the separating
            // space and cuts texts longer than the row.
            return Result.Substring(0, AfficheurEpson.TailleX);
        }

        public void Init(TypeAffichage TypeAffichage, string Ligne, int Defilement, bool Clignotement, int CliOff, int CliOn)
        {
            this._TypeAffichage = TypeAffichage;
            this._Ligne = Ligne;
            this._Defilement = Defilement;
            this._Clignotement = Clignotement;
            this._CliOff = CliOff;
            this._CliOn = CliOn;

            ReInit();
        }

        public void Run1(AfficheurEpson AfficheurEpson)
        {
            // _FormatChaine also advances the scroll offset, so it is called only once per scroll
            // period.
            if (_CptDefilement == 0)
            {
                _LigneEcran = _FormatChaine();

                // Without blinking, the new text is written as soon as it is formatted.
                if (!_Clignotement)
                {
                    AfficheurEpson.TextLigne1(_LigneEcran);
                    _OldLigneEcran = _LigneEcran;
                }
            }
            // With blinking, output happens only at the start of each blink phase: the text in the
            // visible phase, spaces in the hidden phase.
            if (_Clignotement && _CptCligno == 0)
            {
                if (_Actif)
                {
                    AfficheurEpson.TextLigne1(_LigneEcran);
                    _OldLigneEcran = _LigneEcran;
                }
                else
                {
                    AfficheurEpson.TextLigne1(" ".PadLeft(AfficheurEpson.TailleX));
                }
            }
            _Run();
        }

        /// <summary>
        /// Same steps as Run1, but the output goes to row 2.
        /// </summary>
        public void Run2(AfficheurEpson AfficheurEpson)
        {
            if (_CptDefilement == 0)
            {
                _LigneEcran = _FormatChaine();

                if (!_Clignotement)
                {
                    AfficheurEpson.TextLigne2(_LigneEcran);
                    _OldLigneEcran = _LigneEcran;
                }
            }
            if (_Clignotement && _CptCligno == 0)
            {
                if (_Actif)
                {
                    AfficheurEpson.TextLigne2(_LigneEcran);
                    _OldLigneEcran = _LigneEcran;
                }
                else
                {
                    AfficheurEpson.TextLigne2(" ".PadLeft(AfficheurEpson.TailleX));
                }
            }
            _Run();
        }

        private void _Run()
        {
            if (_Clignotement)
            {
                _CptCligno -= Delay;
                // The visible phase lasts CliOn and the hidden phase CliOff. The counting works as
                // in the scroll case, so a phase lasts about CliOn / Delay calls.
                if ((_Actif && (_CptCligno - Delay < -_CliOn)) || (!_Actif && (_CptCligno - Delay <  -_CliOff)))
                {
                    _CptCligno = 0;
                    _Actif = !_Actif;
                }
            }
            _CptDefilement -= Delay;
            if ((_TypeAffichage == TypeAffichage.DGauche) || (_TypeAffichage == TypeAffichage.DDroit))
            {
                // The scrolling modes reformat once every _Defilement, and each reformat shifts
                // the text by one character.
                if (_CptDefilement - Delay < -_Defilement)
                {
                    _CptDefilement = 0;
                }
            }
            else
            {
                // The static modes refresh about every 1000 units. They also refresh on the next
                // call when the formatted text differs from the last one written, for example when
                // an <heure> tag changes.
                if ((_CptDefilement - Delay < -1000) || (_LigneEcran != _OldLigneEcran))
                {
                    _CptDefilement = 0;
                }
            }
        }

        public static string Balise(string Donnee)
        {
            // Dates and times use the current culture's short date ("d") and long time ("T")
            // patterns.
            Donnee = Donnee.Replace("<date>", string.Format("{0:d}", DateTime.Now));
            Donnee = Donnee.Replace("<heure>", string.Format("{0:T}", DateTime.Now));
            RepConnectedUser user = SGBDM.Replicateur.CurrentUser;
            if (user != null)
            {
                // With no connected user the <profil> tag is removed rather than left in the text.
                Donnee = Donnee.Replace("<profil>", FormatString.StylePrenom(user.Name));
            }
            else
            {
                Donnee = Donnee.Replace("<profil>", "");
            }
            return Donnee;
        }
    }
}
