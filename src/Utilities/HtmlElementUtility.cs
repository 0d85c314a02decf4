/*
 * Keeps two static values shared across the process and a recursive helper that writes each
 * element of an HTML collection as its name, id and value, one line per element, into a
 * StringBuilder the caller supplies.
 */
namespace IxreNex.WF.Utilities
{
    using System.Text;
    using System.Windows.Forms;

    public class HtmlElementUtility
    {
        private static string _lastDataTypeValue;
        public static string LastDataTypeValue { get => _lastDataTypeValue; set => _lastDataTypeValue = value; }

        private static object _generalParameters;
        public static object GeneralParameters { get => _generalParameters; set => _generalParameters = value; }

        /// <summary>
        /// Walks the tree depth first, so an element's line always comes before its children's
        /// lines; every recursive call writes into the same returnStr, and the whole accumulated
        /// text is returned.
        /// </summary>
        private static string PrintDom(HtmlElementCollection elemColl, StringBuilder returnStr, int depth)
        {
            foreach (HtmlElement el in elemColl)
            {
                returnStr.AppendLine(el.GetAttribute("name") + " ----- " + el.GetAttribute("id") + " ----- " + el.GetAttribute("value"));
                if (el.CanHaveChildren)
                {
                    PrintDom(el.Children, returnStr, depth + 4);
                }
            }
            return returnStr.ToString();
        }
    }
}
