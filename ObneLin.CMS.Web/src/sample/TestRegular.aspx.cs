/*
 * Sample page whose button runs a regex that pulls key=value pairs from an attribute-style string
 * and writes each match to the console.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Text.RegularExpressions;

namespace ObneLin.CMS.Web.sample
{
    public partial class TestRegular : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void Test()
        {
            string input = "ClassID=1 SpecialID=0 Count=8 Flash=0 IsTop=0 Commend=0 Head=0 Orders=\"new\"";
            // The value class accepts quotes, word characters and plus signs, so Orders="new"
            // matches with its quotes and Count=8 matches as is.
            string pattern = "(?<key>\\w+)\\s*=\\s*(?<value>[\"\\w+\"]*)";
            RegexOptions options = RegexOptions.Compiled;
            Regex regex = new Regex(pattern, options);
            MatchCollection matches = regex.Matches(input);
            foreach (Match match in matches)
            {
                Console.WriteLine(match.Value);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Test();
        }
    }
}
