// Stand-in for Silverlight's UIElement and FrameworkElement (System.Windows): the element tree, its
// names, the inherited DataContext and the bindings of each element. No layout, no drawing.
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;

namespace System.Windows
{
    public abstract class UIElement
    {
        public Visibility Visibility { get; set; }
    }

    public abstract class FrameworkElement : UIElement
    {
        private readonly Dictionary<string, Binding> _bindings = new Dictionary<string, Binding>();
        private readonly Dictionary<string, ValidationError> _errors = new Dictionary<string, ValidationError>();
        private readonly Dictionary<string, object> _names = new Dictionary<string, object>();
        private object _dataContext;
        private bool _reading;

        public event RoutedEventHandler Loaded;

        public event EventHandler<ValidationErrorEventArgs> BindingValidationError;

        public string Name { get; set; }

        public FrameworkElement Parent { get; internal set; }

        /// <summary>
        /// Gets or sets the object that the bindings of this element and of the elements under it read,
        /// unless they have one of their own.
        /// </summary>
        public object DataContext
        {
            get
            {
                return this._dataContext ?? (this.Parent == null ? null : this.Parent.DataContext);
            }
            set
            {
                this._dataContext = value;
                this.OnDataContextChanged();
            }
        }

        public virtual IEnumerable<FrameworkElement> LogicalChildren
        {
            get
            {
                return new FrameworkElement[0];
            }
        }

        public object FindName(string name)
        {
            object element;
            // Names are looked up only in this element's own table, which the loader fills on the
            // root component. A child finds nothing here, where Silverlight searches the whole
            // namescope.
            this._names.TryGetValue(name, out element);
            return element;
        }

        internal void RegisterName(string name, object element)
        {
            this._names[name] = element;
        }

        /// <summary>
        /// Loaded fires only when this is called, not when the element enters a live tree as in
        /// Silverlight.
        /// </summary>
        internal void RaiseLoaded()
        {
            if (this.Loaded != null)
            {
                this.Loaded(this, new RoutedEventArgs());
            }
        }

        internal void SetBinding(string property, Binding binding)
        {
            this._bindings[property] = binding;
            this.ReadBinding(property, binding);
        }

        /// <summary>
        /// Writes a value that the user gave to the source of a TwoWay binding of the property, keeping
        /// the error that the source's setter throws where the binding validates on exceptions.
        /// </summary>
        protected void UpdateSource(string property, object value)
        {
            Binding binding;
            object source = this.DataContext;
            if (this._reading || source == null || !this._bindings.TryGetValue(property, out binding) || binding.Mode != BindingMode.TwoWay)
            {
                return;
            }
            PropertyInfo path = source.GetType().GetProperty(binding.Path);
            if (path == null)
            {
                return;
            }
            ValidationError error = null;
            try
            {
                path.SetValue(source, value);
            }
            catch (TargetInvocationException e) when (binding.ValidatesOnExceptions)
            {
                error = new ValidationError(e.InnerException);
            }
            ValidationError previous;
            if (this._errors.Remove(property, out previous))
            {
                this.RaiseValidationError(binding, ValidationErrorEventAction.Removed, previous);
            }
            if (error != null)
            {
                this._errors[property] = error;
                this.RaiseValidationError(binding, ValidationErrorEventAction.Added, error);
            }
        }

        private void RaiseValidationError(Binding binding, ValidationErrorEventAction action, ValidationError error)
        {
            if (!binding.NotifyOnValidationError)
            {
                return;
            }
            ValidationErrorEventArgs args = new ValidationErrorEventArgs(action, error);
            for (FrameworkElement element = this; element != null; element = element.Parent)
            {
                if (element.BindingValidationError != null)
                {
                    element.BindingValidationError(element, args);
                }
            }
        }

        private void OnDataContextChanged()
        {
            foreach (KeyValuePair<string, Binding> binding in this._bindings)
            {
                this.ReadBinding(binding.Key, binding.Value);
            }
            foreach (FrameworkElement child in this.LogicalChildren)
            {
                if (child._dataContext == null)
                {
                    child.OnDataContextChanged();
                }
            }
        }

        private void ReadBinding(string property, Binding binding)
        {
            // The source is read only on SetBinding and on a DataContext change. Unlike
            // Silverlight, a PropertyChanged raised by the source does not refresh the target.
            object source = this.DataContext;
            PropertyInfo path = source == null ? null : source.GetType().GetProperty(binding.Path);
            if (path == null)
            {
                return;
            }
            this._reading = true;
            try
            {
                this.GetType().GetProperty(property).SetValue(this, path.GetValue(source));
            }
            finally
            {
                this._reading = false;
            }
        }
    }
}
