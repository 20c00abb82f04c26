// Stand-in for Silverlight's XAML parser, behind Application.LoadComponent: it reads an embedded .xaml
// onto its component, creating the elements, setting their attributes and bindings, and hooking events.
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XName XamlName = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");

        public static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                Fill(component, XDocument.Load(stream).Root, component);
            }
        }

        private static void Fill(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                // Only x:Name registers a name. A plain Name attribute is set as a property, and
                // FindName does not see it, unlike Silverlight.
                if (attribute.Name == XamlName)
                {
                    ((FrameworkElement)target).Name = attribute.Value;
                    ((FrameworkElement)component).RegisterName(attribute.Value, target);
                }
                else if (attribute.Name.Namespace == XNamespace.None && !attribute.IsNamespaceDeclaration)
                {
                    SetAttribute(target, attribute.Name.LocalName, attribute.Value, component);
                }
            }
            foreach (XElement child in element.Elements())
            {
                int dot = child.Name.LocalName.IndexOf('.');
                if (dot > 0)
                {
                    object collection = target.GetType().GetProperty(child.Name.LocalName.Substring(dot + 1)).GetValue(target);
                    foreach (XElement item in child.Elements())
                    {
                        ((IList)collection).Add(Create(item, component));
                    }
                }
                else if (target is Panel)
                {
                    ((Panel)target).Children.Add((UIElement)Create(child, component));
                }
                else
                {
                    ((UserControl)target).Content = (UIElement)Create(child, component);
                }
            }
        }

        private static object Create(XElement element, object component)
        {
            string name = element.Name.LocalName;
            Type type;
            if (element.Name.NamespaceName == Presentation)
            {
                // Elements in the presentation namespace are looked up only as
                // System.Windows.Controls types of this assembly, so elements from other
                // Silverlight namespaces fail here.
                type = typeof(Panel).Assembly.GetType("System.Windows.Controls." + name, true);
            }
            else
            {
                string clrName = element.Name.NamespaceName.Split(';')[0].Substring("clr-namespace:".Length) + "." + name;
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(clrName)).First(t => t != null);
            }
            object instance = Activator.CreateInstance(type);
            Fill(instance, element, component);
            return instance;
        }

        private static void SetAttribute(object target, string name, string value, object component)
        {
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                MethodInfo setter = typeof(Panel).Assembly.GetType("System.Windows.Controls." + name.Substring(0, dot), true).GetMethod("Set" + name.Substring(dot + 1));
                setter.Invoke(null, new[] { target, ConvertValue(value, setter.GetParameters()[1].ParameterType) });
                return;
            }
            EventInfo handler = target.GetType().GetEvent(name);
            if (handler != null)
            {
                handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, value));
            }
            else if (value.StartsWith("{Binding"))
            {
                ((FrameworkElement)target).SetBinding(name, ParseBinding(value));
            }
            else
            {
                PropertyInfo property = target.GetType().GetProperty(name);
                property.SetValue(target, ConvertValue(value, property.PropertyType));
            }
        }

        private static Binding ParseBinding(string value)
        {
            Binding binding = new Binding();
            foreach (string part in value.Trim('{', '}').Substring("Binding".Length).Split(','))
            {
                string[] pair = part.Split('=');
                if (pair.Length == 1)
                {
                    binding.Path = pair[0].Trim();
                }
                else
                {
                    PropertyInfo property = typeof(Binding).GetProperty(pair[0].Trim());
                    property.SetValue(binding, ConvertValue(pair[1].Trim(), property.PropertyType));
                }
            }
            return binding;
        }

        private static object ConvertValue(string value, Type type)
        {
            if (type.IsEnum)
            {
                return Enum.Parse(type, value);
            }
            // Values go through Convert.ChangeType with the invariant culture, not Silverlight's
            // type converters, so text meant as a Thickness or Brush fails.
            return Convert.ChangeType(value, type == typeof(object) ? typeof(string) : type, CultureInfo.InvariantCulture);
        }
    }
}
