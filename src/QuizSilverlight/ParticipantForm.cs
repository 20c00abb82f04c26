/*
 * Code-behind for a user control whose button hides the stack panel and reveals the quiz form.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace QuizSilverlight
{
    public partial class ParticipantForm : UserControl
    {
        public ParticipantForm()
        {
            InitializeComponent();
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            this.stackPanel.Visibility = Visibility.Collapsed;
            // Message boxes show the quiz form's visibility before and after it is made visible.
            System.Windows.MessageBox.Show(this.quizForm.Visibility.ToString());
            this.quizForm.Visibility = Visibility.Visible;
            System.Windows.MessageBox.Show(this.quizForm.Visibility.ToString());

        }
    }
}
