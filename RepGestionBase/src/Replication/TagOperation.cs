/*
 * Enumerates four operation tags, among them purchase plans and article duplication.
 */
using RepGestionBase.Replication.Utilities;

namespace RepGestionBase.Replication {
    public enum TagOperation {
        PlanAchat,
        UpDate,
        DuplicationArticle,
        ArticleInv
    }
}
