/*
 * Renders the container's children into ColumnCount div columns and deals them out round-robin, so
 * child j lands in column j mod ColumnCount. jQuery UI sortable links every WContainerCol so that
 * items can be dragged between the columns.
 */
using System;
using System.Linq;
using web_ui.Base;

namespace web_ui.Containers
{
    public class WColumnContainer : WContainer
    {
        /// <summary>
        /// At zero or below, the loop never runs, so no column is opened and no child is rendered.
        /// </summary>
        public int ColumnCount = 2;

        public WColumnContainer()
            : base()
        {
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            Boolean DoSpace = false;
            int j = 0;

            HTMLDoc.InitScript.Append("$('.WContainerCol').sortable({connectWith:'.WContainerCol'});");

            for (int i = 0; i < ColumnCount; i++)
            {
                HTMLDoc.Open("div", "WContainerCol");
                try
                {
               
                    foreach (WElement Child in _Childs)
                    {
                        Boolean IsInCol = false;
                        // With 3 columns, column 1 takes children 1, 4, 7. For j < i the
                        // difference is negative, but a negative multiple still has remainder 0.
                        if ((j - i) % ColumnCount == 0)
                            IsInCol = true;

                        if (j == i || IsInCol)
                        {
                            Child.ToHTML(HTMLDoc);
                            // DoSpace holds whether the previous rendered child floated. It is not
                            // reset between columns, so it carries over from the last child of the
                            // previous column.
                            if (DoSpace)
                                if (!Child.Float || j + 1 >= _Childs.Count)
                                    HTMLDoc.DoSpacer();

                            DoSpace = Child.Float;
                        }
                        j++;
                    }
                }
                finally
                {
                    HTMLDoc.Close();
                }
                j = 0;
            }
            HTMLDoc.DoVSpacer();
        }
    }
}
