namespace GestionBase.ClassWrite.StuctureTable
{
    // -- XML include start -- Article
    public partial class AArticle
    {
    }
    // -- XML include end -- Article
}
