/*
 * Checks Rights as a set of CSTRights. Listed rights are granted and NoRightsNeeded always passes.
 * LogicalAnd, LogicalOr, Revoke and RevokeExcept change the set, and the indexer by table name
 * guards writes. The string form keeps one character per right, and OriginalToken derives master
 * rights from the licence and the seat kind.
 */
using System;
using Xunit;

namespace JaldaNex.Tests
{
    public class RightsTests
    {
        [Fact]
        public void RightsGrantOnlyWhatTheyList()
        {
            Rights r = new Rights(CSTRights.Ventes_Read, CSTRights.Admin_SaveBDD);
            // NoRightsNeeded is satisfied without being listed; Ventes_Write is not.
            Assert.True(r.ContainsAll(CSTRights.Ventes_Read, CSTRights.NoRightsNeeded));
            Assert.False(r.ContainsAll(CSTRights.Ventes_Read, CSTRights.Ventes_Write));
            Assert.True(r.ContainsAtLeastOne(CSTRights.Ventes_Write, CSTRights.Admin_SaveBDD));
            Assert.False(r.ContainsAtLeastOne(CSTRights.Ventes_Write));
            // Rights(true) grants Saconsommer, which r never listed.
            Assert.True(r[CSTRights.Saconsommer] == false && new Rights(true)[CSTRights.Saconsommer]);
            r.Revoke(CSTRights.Admin_SaveBDD);
            Assert.False(r[CSTRights.Admin_SaveBDD]);

            // No rights at all (the client before login) still passes what needs none.
            Rights none = new Rights(false);
            Assert.True(none.ContainsAll(CSTRights.NoRightsNeeded));
            Assert.False(none.ContainsAtLeastOne(CSTRights.Connected, CSTRights.ModePortMonnaie));
            // Writing a table guarded by a right.
            Assert.False(none["SOCIETE"]);
            // Writing table societe needs Params_WriteSociete, while magasin needs nothing, so
            // even an empty set may write it.
            Assert.True(new Rights(CSTRights.Params_WriteSociete)["societe"]);
            Assert.True(none["magasin"]);
        }

        [Fact]
        public void RightsStringKeepsEveryPosition()
        {
            CSTRights Dernier = System.Linq.Enumerable.Max((CSTRights[])Enum.GetValues(typeof(CSTRights)));
            Rights r = new Rights(CSTRights.Admin_KillUsers, Dernier);
            string s = r.SaveToString();
            // There is one character per position from 0 to the last enum value, hence the last
            // value plus one.
            Assert.Equal((int)Dernier + 1, s.Length);
            Rights back = Rights.FromString(s, false);
            Assert.True(back.ContainsAll(CSTRights.Admin_KillUsers, Dernier));
            Assert.False(back[CSTRights.Admin_ChangeProfils]);
            // A short (older) string leaves the rights beyond its end at the default.
            Assert.True(Rights.FromString("Y", true)[CSTRights.RenduEchange]);
            // ChangeStringRight extends the empty string far enough to reach Vol and sets it off,
            // so the default true does not apply to Vol.
            Assert.False(Rights.FromString(Rights.ChangeStringRight("", CSTRights.Vol, false), true)[CSTRights.Vol]);
        }

        [Fact]
        public void AndOrAndRevokeExceptKeepTheBaseRights()
        {
            Rights a = new Rights(CSTRights.Ventes_Read, CSTRights.Ventes_Write);
            a.LogicalAnd(new Rights(CSTRights.Ventes_Read));
            // LogicalAnd keeps only Ventes_Read, which both sides share, and NoRightsNeeded still
            // passes.
            Assert.True(a.ContainsAll(CSTRights.Ventes_Read, CSTRights.NoRightsNeeded));
            Assert.False(a[CSTRights.Ventes_Write]);
            a.LogicalOr(new Rights(CSTRights.Bons_Read));
            Assert.True(a.ContainsAll(CSTRights.Ventes_Read, CSTRights.Bons_Read));
            Rights all = new Rights(true);
            all.RevokeExcept(CSTRights.Bons_Read);
            // RevokeExcept keeps the named right plus Connected and NoRightsNeeded, and Bons_Write
            // goes.
            Assert.True(all.ContainsAll(CSTRights.Bons_Read, CSTRights.Connected, CSTRights.NoRightsNeeded));
            Assert.False(all[CSTRights.Bons_Write]);
        }

        [Fact]
        public void SeatKindAndLicenceBoundTheRights()
        {
            using (new TestKeys())
            {
                JaldaNex l = JaldaNex.CreateLicenceFromString(TestKeys.Licence("L-8", 1));
                // Master rights depend on the seat kind: the Caisse seat lacks the administration
                // rights that the Central seat holds.
                Rights till = OriginalToken.GetMasterRights(l, TokenKind.Caisse);
                Assert.True(till.ContainsAll(CSTRights.Connected, CSTRights.Autorisation_ES, CSTRights.RenduEchange, CSTRights.Casse));
                Assert.False(till.ContainsAtLeastOne(CSTRights.Admin_RestoreBDD, CSTRights.Admin_ChangeProfils));
                Rights central = OriginalToken.GetMasterRights(l, TokenKind.Central);
                Assert.True(central[CSTRights.Admin_RestoreBDD]);
                // Without the label option in the licence, nobody designs labels.
                Assert.False(central[CSTRights.Designer_Etiquettes]);
                // In these tests Designer_Etiquettes appears for the Central seat only once the
                // licence carries OptionCreateEtiquette "1".
                JaldaNex withLabels = JaldaNex.CreateLicenceFromString(TestKeys.Licence("L-9", 1, "OptionCreateEtiquette", "1"));
                Assert.True(OriginalToken.GetMasterRights(withLabels, TokenKind.Central)[CSTRights.Designer_Etiquettes]);
                // A Consultation seat cannot write sales.
                Assert.False(OriginalToken.GetMasterRights(l, TokenKind.Consultation)[CSTRights.Ventes_Write]);
            }
        }
    }
}
