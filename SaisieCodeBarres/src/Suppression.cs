/*
 * A dialog that flags bar code entries of the chosen types and dates by setting their quarantaine
 * field, rather than removing rows. The constructor fills the type list in a fixed order, which
 * vSupprimer_Click maps by index to header tables. The click sends one update per checked type to
 * the replicator, and AfterDelete clears the checks when the answer is OK. Closing regenerates the
 * Browse list given at construction.
 */
using System;
using System.Windows.Forms;
using LoadResources;
using RepCommon;
using RepGestionBase.Replication;
using MelnoBex;
using RepClient;
using LienSGBDM;
using logger;
using ParamXml;
using Browse;

namespace SaisieCodeBarres
{
    public partial class Suppression : ObnoTor.VForm
    {

        #region Constructeur
        public Suppression(Browse.Browse ToRefresh)
        {
            InitializeComponent();
            _ToRefresh = ToRefresh;
            // The order of these five items is the index used by the switch in vSupprimer_Click;
            // inserting or moving one changes which table gets updated.
            vCheckListBoxType.Items.Add(LoadPack.Translate("Saisie des inventaires"));
            vCheckListBoxType.Items.Add(LoadPack.Translate("Saisie des transferts"));
            vCheckListBoxType.Items.Add(LoadPack.Translate("Saisie des réceptions"));
            vCheckListBoxType.Items.Add(LoadPack.Translate("Saisie des retours/ajustements"));
            vCheckListBoxType.Items.Add(LoadPack.Translate("Saisie des changements de prix"));
        }

        #endregion



        #region Méthodes
        /// <summary>
        /// Without Jusqu'au, the condition matches a single date. With it, BETWEEN includes both
        /// bounds, so a range from the 1st to the 3rd covers three days. Each checked type then
        /// sets quarantaine to 1 in its table for matching rows; for example, checking only item 2
        /// updates entrecbar.
        /// </summary>
        private void vSupprimer_Click(object sender, EventArgs e)
        {
            string AndDate;
            string Date = RepCommon.StringSQL.FormatSQLDate(avDateDebut.Date);
            if (vCheckBoxUntil.Checked)
            {
                string DateFin = RepCommon.StringSQL.FormatSQLDate(avDateFin.Date);
                AndDate = String.Format("date BETWEEN '{0}' AND '{1}'", Date, DateFin);
            }
            else
            {
                AndDate = String.Format("date = '{0}'", Date);
            }
            Instructions Instrs = new Instructions();
            for (int i = 0; i < vCheckListBoxType.Items.Count; i++)
            {
                if (vCheckListBoxType.GetItemChecked(i))
                {
                    string Table = "";
                    switch (i)
                    {
                        case 0:
                            Table = "entinvbar";
                            break;

                        case 1:
                            Table = "enttrabar";
                            break;

                        case 2:
                            Table = "entrecbar";
                            break;

                        case 3:
                            Table = "entmvtbar";
                            break;

                        case 4:
                            Table = "entprixbar";
                            break;
                    }
                    Instrs.Add(new InstructionUpdateWithCondition(Table, new Field[] { new Field("quarantaine", 1) }, AndDate, false));
                }
            }
            // Nothing is sent when no type is checked.
            if (Instrs.Count > 0)
            {
                SGBDM.SendToReplicateur(this, LoadPack.Translate("Suppression multiple d'une saisie de codes barres"), new SGBDM.SendToReplicateurEndOperationHandler(AfterDelete), Instrs);
            }           
        }
        #endregion


        #region Evenements

        /// <summary>
        /// Called with the replicator's answer. A non-OK answer raises UEG_Exception with the
        /// returned error text and leaves the checks as they were; an OK answer unchecks every
        /// type.
        /// </summary>
        void AfterDelete(RepMessage Message)
        {
            if (Message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new UEG_Exception(16777246, Message.StrErr);
            }
            for (int i = 0; i < vCheckListBoxType.Items.Count; i++)
            {
                vCheckListBoxType.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// The end date can be edited only while the box is checked, which matches when
        /// vSupprimer_Click reads it.
        /// </summary>
        private void vCheckBoxUntil_CheckedChanged(object sender, EventArgs e)
        {
            if (vCheckBoxUntil.Checked)
            {
                avDateFin.Enabled = true;
            }
            else
            {
                avDateFin.Enabled = false;
            }
        }

        private void vFermer_Click(object sender, EventArgs e)
        {
            // Regenerates the Browse list passed to the constructor before the form closes.
            _ToRefresh.GeneListe();
            Close();
        }

        private Browse.Browse _ToRefresh;
        #endregion

    }
}
