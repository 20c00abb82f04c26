// Stand-in for Silverlight's bridge to the hosting page (System.Windows.Browser): there is no page,
// so a script given to HtmlPage.Window.Eval is written to standard error.
namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        static HtmlPage()
        {
            Window = new HtmlWindow();
        }

        public static HtmlWindow Window { get; private set; }
    }

    public sealed class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
