/*
 * Shows one question and a list of answers from the quiz service in two chained asynchronous
 * loads. Loading starts when the control loads. The first returned question becomes the text
 * block's data context, and only then are answers requested and bound to the list box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Ria;
using QuizSilverlight.Web;

namespace QuizSilverlight
{
    public partial class QuizForm : UserControl
    {
        private QuizContext _context;
        private LoadOperation _questionOperation;
        private LoadOperation _answersOperation;

        public QuizForm()
        {
            InitializeComponent();
        }

        private void _questionOperation_Completed(object sender, EventArgs e)
        {
            // FirstOrDefault yields null when no question comes back, which leaves the text block
            // without a data context.
            this.tbQuestion.DataContext = this._questionOperation.AllEntities.Cast<Question>().FirstOrDefault();
            
            // The answer query takes no arguments, so it is not narrowed to the question shown
            // above.
            _answersOperation = _context.Load(_context.GetAnswerQuery());
            _answersOperation.Completed += this._answersOperation_Completed;
        }
        private void _answersOperation_Completed(object sender, EventArgs e)
        {
            this.lbAnswers.ItemsSource = _answersOperation.AllEntities.Cast<Answer>();
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this._context = new QuizContext();
            this._questionOperation = _context.Load(_context.GetQuestionQuery());
            this._questionOperation.Completed += this._questionOperation_Completed;
        }
    }
}
