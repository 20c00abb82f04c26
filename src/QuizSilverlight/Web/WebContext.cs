/*
 * Gives typed access to the shared application context. Current casts the base instance, so null
 * stays null and any other type throws InvalidCastException.
 */
namespace QuizSilverlight
{
    using System.ComponentModel.DataAnnotations;
    using System.Windows.Ria;
    using System.Windows.Ria.Services;

    public sealed class WebContext : WebContextBase
    {
        public WebContext()
        {
        }

        public new static WebContext Current
        {
            get
            {
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
