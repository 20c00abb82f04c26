// Stand-in for Silverlight's Binding (System.Windows.Data), as the XAML loader makes it from
// {Binding Path, Mode=..., ValidatesOnExceptions=..., NotifyOnValidationError=...}.
namespace System.Windows.Data
{
    public enum BindingMode
    {
        OneWay,
        OneTime,
        TwoWay
    }

    public class Binding
    {
        public string Path { get; set; }

        public BindingMode Mode { get; set; }

        public bool ValidatesOnExceptions { get; set; }

        public bool NotifyOnValidationError { get; set; }
    }
}
