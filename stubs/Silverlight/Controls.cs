// Stand-in for the Silverlight controls that the project's XAML names (System.Windows.Controls,
// ValidationSummary included): they hold what they show, and draw nothing.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class UserControl : Control
    {
        private UIElement _content;

        public UIElement Content
        {
            get
            {
                return this._content;
            }
            set
            {
                // Setting null throws in this setter because the value's Parent is set;
                // Silverlight allows null content.
                this._content = value;
                ((FrameworkElement)value).Parent = this;
            }
        }

        public override IEnumerable<FrameworkElement> LogicalChildren
        {
            get
            {
                return this._content == null ? base.LogicalChildren : new[] { (FrameworkElement)this._content };
            }
        }
    }

    public sealed class UIElementCollection : Collection<UIElement>
    {
        private readonly FrameworkElement _owner;

        internal UIElementCollection(FrameworkElement owner)
        {
            this._owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            ((FrameworkElement)item).Parent = this._owner;
            base.InsertItem(index, item);
        }
    }

    public abstract class Panel : FrameworkElement
    {
        protected Panel()
        {
            this.Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; private set; }

        public override IEnumerable<FrameworkElement> LogicalChildren
        {
            get
            {
                return this.Children.Cast<FrameworkElement>();
            }
        }
    }

    public class StackPanel : Panel
    {
    }

    public class Grid : Panel
    {
        private static readonly ConditionalWeakTable<UIElement, object> Rows = new ConditionalWeakTable<UIElement, object>();

        public Grid()
        {
            this.RowDefinitions = new Collection<RowDefinition>();
        }

        public Collection<RowDefinition> RowDefinitions { get; private set; }

        public static int GetRow(UIElement element)
        {
            object row;
            return Rows.TryGetValue(element, out row) ? (int)row : 0;
        }

        public static void SetRow(UIElement element, int value)
        {
            Rows.AddOrUpdate(element, value);
        }
    }

    public class RowDefinition
    {
        /// <summary>
        /// Height stays the raw attribute text, where Silverlight parses it into a GridLength.
        /// </summary>
        public string Height { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        private string _text;

        /// <summary>
        /// Gets or sets the text; a text that is set, as the user types it, goes to the source of a TwoWay binding.
        /// </summary>
        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                // Every set writes through to the source at once, while Silverlight's TextBox by
                // default updates its source only on losing focus.
                this._text = value;
                this.UpdateSource("Text", value);
            }
        }
    }

    public class Button : Control
    {
        public event RoutedEventHandler Click;

        public object Content { get; set; }

        /// <summary>
        /// Presses the button, as the user would.
        /// </summary>
        public void PerformClick()
        {
            if (this.Click != null)
            {
                this.Click(this, new RoutedEventArgs());
            }
        }
    }

    public class ListBox : Control
    {
        public IEnumerable ItemsSource { get; set; }

        public string DisplayMemberPath { get; set; }

        /// <summary>
        /// Gets the text that the list shows for each item: its DisplayMemberPath property, else the item itself.
        /// </summary>
        public IEnumerable<string> DisplayedItems
        {
            get
            {
                // DisplayMemberPath is taken as one property name of the item, not a dotted path
                // as Silverlight allows.
                return (this.ItemsSource ?? new object[0]).Cast<object>().Select(item => Convert.ToString(string.IsNullOrEmpty(this.DisplayMemberPath) ? item : item.GetType().GetProperty(this.DisplayMemberPath).GetValue(item)));
            }
        }
    }

    /// <summary>
    /// Lists the validation errors that the bindings under its parent raise.
    /// </summary>
    public class ValidationSummary : Control
    {
        public ValidationSummary()
        {
            this.Errors = new ObservableCollection<ValidationError>();
            this.Loaded += this.ValidationSummary_Loaded;
        }

        public ObservableCollection<ValidationError> Errors { get; private set; }

        private void ValidationSummary_Loaded(object sender, RoutedEventArgs e)
        {
            this.Parent.BindingValidationError += this.Parent_BindingValidationError;
        }

        private void Parent_BindingValidationError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                this.Errors.Add(e.Error);
            }
            else
            {
                this.Errors.Remove(e.Error);
            }
        }
    }

    public enum ValidationErrorEventAction
    {
        Added,
        Removed
    }

    public class ValidationError
    {
        internal ValidationError(Exception exception)
        {
            this.Exception = exception;
            this.ErrorContent = exception.Message;
        }

        public object ErrorContent { get; private set; }

        public Exception Exception { get; private set; }
    }

    public class ValidationErrorEventArgs : RoutedEventArgs
    {
        internal ValidationErrorEventArgs(ValidationErrorEventAction action, ValidationError error)
        {
            this.Action = action;
            this.Error = error;
        }

        public ValidationErrorEventAction Action { get; private set; }

        public ValidationError Error { get; private set; }
    }
}
