/*
 * Clicks the form's button and checks that the list box shows one line per site, with its count
 * and date, and then a finish line.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace zztool.Tests
{
    // Runs through stubs/run: tds.py serves stubs/sample.sql, engines.py answers from
    // stubs/pages.tsv. Needs a display (xvfb-run here).
    public class Form1Tests
    {
        [Fact]
        public void Button1ListsEachSiteWithItsCountAndDateThenTheFinishLine()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (Form1 form = new Form1())
            {
                // Showing the form raises Load, so Form1_Load runs before the click.
                form.Show();
                ((Button)form.Controls["button1"]).PerformClick();
                string[] lines = ((ListBox)form.Controls["listBox1"]).Items.Cast<string>().ToArray();

                // Sorting first means site order doesn't matter; the last line is left out.
                Assert.Equal(new[] {
                    "站:www.alpha.cn 数量:3日期:2026-12-01",
                    "站:www.beta.cn 数量:2日期:2026-11-20",
                    "站:www.gamma.cn 数量:1日期:2026-08-08",
                    "站:www.nopages.cn 数量:0日期:0" }, lines.Take(lines.Length - 1).OrderBy(l => l));
                // Only the finish line's shape is checked, since its number varies.
                Assert.Matches("^已经完成！[0-9]+$", lines.Last());
            }
        }
    }
}
