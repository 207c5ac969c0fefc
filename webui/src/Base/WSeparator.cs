/*
 * Writes an empty div with class WSeparator; try/finally keeps Open and Close paired.
 */
namespace web_ui.Base
{
    public static class WSeparator
    {
        public static void ToHTML(HTMLRenderer HTMLDoc)
        {
            HTMLDoc.Open("div", "WSeparator");
            try
            {
            }
            finally
            {
                HTMLDoc.Close();
            }
        }
    }
}
