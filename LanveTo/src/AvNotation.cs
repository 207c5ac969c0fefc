/*
 * Implements a five-star rating control whose stars are the picture boxes registered in the
 * constructor, each identified by its numeric Tag from 1 to 5 and carrying an Active, Inactive or
 * Hover state. Mouse entry and exit paint a hover preview. A click goes through DefineActive to
 * toggle the selection and then raises NoteHasChanged. NoteSelected converts between the selected
 * star and a note in steps of 20, and every change ends in Display, which redraws all stars from
 * their stored states.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanveTo
{
    public partial class AvNotation : MelnoBex.VUserControl
    {
        #region Enum

        enum StarState { Active, Inactive, Hover }

        #endregion

        #region Class

        private class StarInfo
        {
            public StarState StarState;

            public StarInfo(StarState etat)
            {
                StarState = etat;
            }
        }

        #endregion

        public event EventHandler NoteHasChanged;

        /// <summary>
        /// Maps each star picture box to its mutable state. It is filled once in the constructor
        /// and read by every handler, which compare stars by their Tag rather than by dictionary
        /// order.
        /// </summary>
        private Dictionary<MelnoBex.VPictureBox, StarInfo> _AllStars = new Dictionary<MelnoBex.VPictureBox, StarInfo>();

        /// <summary>
        /// Tag of the highest selected star, or 0 when nothing is selected; DefineActive toggles it
        /// back to 0 when the selected star is clicked again.
        /// </summary>
        private int _IndexSelected;
        private bool _ReadOnly;

        #region Constructeur

        public AvNotation()
        {
            InitializeComponent();

            // Every child control must be a VPictureBox or the cast throws; all stars start
            // Inactive, matching the image the designer gives them.
            foreach (var star in Controls)
                _AllStars.Add((MelnoBex.VPictureBox)star, new StarInfo(StarState.Inactive));
        }

        #endregion

        #region Properties

        public int NoteSelected
        {
            // The note is the selected tag times 20, so three selected stars read as 60.
            get { return _IndexSelected * 20; }
            set
            {
                // Integer division means any value from 60 to 79 selects star 3, and values below
                // 20 clear the rating. Setting the property does not raise NoteHasChanged.
                _IndexSelected = value / 20;
                if (_IndexSelected == 0)
                    InactiveAll();
                else
                {
                    foreach (MelnoBex.VPictureBox star in _AllStars.Keys)
                    {
                        if (Convert.ToInt32(star.Tag) == _IndexSelected)
                        {
                            // Reset before DefineActive so that its toggle does not treat the
                            // target star as already selected. After InactiveAll the star is
                            // inactive, so DefineActive activates stars 1 up to the tag and stores
                            // the tag back in _IndexSelected.
                            _IndexSelected = 0;
                            InactiveAll();
                            DefineActive(star);
                            break;
                        }
                    }
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Comportement")]
        [System.ComponentModel.Description("Définit si le contrôle est en lecture seule.")]
        public Boolean ReadOnly
        {
            get { return this._ReadOnly; }
            set { this._ReadOnly = value; }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Sets every star's icon from its stored state; each change calls it last so the images
        /// match the dictionary.
        /// </summary>
        private void Display()
        {
            foreach (MelnoBex.VPictureBox star in _AllStars.Keys)
            {
                switch (_AllStars[star].StarState)
                {
                    case StarState.Active: star.ImageFromIconPack = "Star_col16"; break;
                    case StarState.Inactive: star.ImageFromIconPack = "Star_nb16"; break;
                    case StarState.Hover: star.ImageFromIconPack = "Star_colh16"; break;
                }
            }
        }

        private void InactiveAll()
        {
            foreach (MelnoBex.VPictureBox star in _AllStars.Keys)
                _AllStars[star].StarState = StarState.Inactive;
            Display();
        }

        #endregion

        #region Events

        private void vStar_MouseEnter(object sender, EventArgs e)
        {
            // Read-only blocks only mouse interaction; NoteSelected can still be set from code.
            if (_ReadOnly)
                return;

            var starPictureBox = (MelnoBex.VPictureBox)sender;
            int index = Convert.ToInt32(starPictureBox.Tag);
            // Only an inactive star starts a preview: hovering star 4 while 2 is selected turns 3
            // and 4 to Hover and leaves 1 and 2 Active, while hovering an active star changes
            // nothing.
            if (_AllStars[starPictureBox].StarState == StarState.Inactive)
            {
                foreach (MelnoBex.VPictureBox star in _AllStars.Keys)
                {
                    if (Convert.ToInt32(star.Tag) <= index && _AllStars[star].StarState != StarState.Active)
                        _AllStars[star].StarState = StarState.Hover;
                }
            }
            Display();
        }

        private void vStar_MouseLeave(object sender, EventArgs e)
        {
            if (_ReadOnly)
                return;

            // Drops every preview back to Inactive; Active stars keep their state.
            foreach (MelnoBex.VPictureBox star in _AllStars.Keys)
            {
                if (_AllStars[star].StarState == StarState.Hover)
                    _AllStars[star].StarState = StarState.Inactive;
            }
            Display();
        }

        private void vStar_Click(object sender, EventArgs e)
        {
            if (_ReadOnly)
                return;

            // The event is raised after the selection has been updated, including when the click
            // cleared it.
            DefineActive((MelnoBex.VPictureBox)sender);
            if (NoteHasChanged != null)
                NoteHasChanged(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// With star 4 selected there are three outcomes: clicking 4 clears all stars and the note
        /// falls to 0; clicking 2, which is active, switches off 3 and 4 and selects 2; clicking 5,
        /// inactive or hovered, activates 1 to 5 and selects 5.
        /// </summary>
        private void DefineActive(MelnoBex.VPictureBox picture)
        {
            var index = Convert.ToInt32(picture.Tag);

            if (_AllStars[picture].StarState == StarState.Active)
            {
                if (index == _IndexSelected)
                {
                    foreach (MelnoBex.VPictureBox star in _AllStars.Keys)
                        _AllStars[star].StarState = StarState.Inactive;
                }
                else
                {
                    foreach (MelnoBex.VPictureBox star in _AllStars.Keys)
                    {
                        if (Convert.ToInt32(star.Tag) > index)
                            _AllStars[star].StarState = StarState.Inactive;
                    }
                }
            }
            else
            {
                foreach (MelnoBex.VPictureBox star in _AllStars.Keys)
                {
                    if (Convert.ToInt32(star.Tag) <= index)
                        _AllStars[star].StarState = StarState.Active;
                    else
                        _AllStars[star].StarState = StarState.Inactive;
                }
            }

            // Clicking the selected star again toggles the selection off; any other tag becomes
            // the new selection.
            if (index == _IndexSelected)
                _IndexSelected = 0;
            else
                _IndexSelected = index;

            Display();
        }
    }
}
