/*
 * Hosts a page that, once loaded, binds its markup to a new Participant. Input in that markup
 * therefore passes through the entity's validating setters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using QuizSilverlight.Web;

namespace QuizSilverlight
{
    [Category("Validation")]
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            // Required to initialize variables
            InitializeComponent();

        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",Justification="Used by event defined in Xaml.")]
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A plain new instance that no QuizContext tracks, so nothing in this class sends it
            // to the service.
            this.DataContext = new Participant();
        }
    }
}
