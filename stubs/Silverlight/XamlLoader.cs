// Stand-in for Silverlight's XAML parser behind Application.LoadComponent: reads a component's embedded XAML,
// applies its root element to the component and builds every other element.
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows
{
    static class XamlLoader
    {
        const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The locator reads "/Assembly;component/File.xaml"; the file is embedded under its own name.
        public static void Load(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])
                ?? throw new IOException("No resource " + resourceLocator);
            Apply(component, XElement.Load(stream), component);
        }

        static void Apply(object target, XElement element, object component)
        {
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName, text = attribute.Value;
                if (attribute.Name == X + "Name")
                {
                    (component as FrameworkElement)?.RegisterName(text, target);
                    if (target is FrameworkElement named) named.Name = text;
                }
                else if (attribute.Name.Namespace == X) { }
                else if (name.Contains('.'))
                {
                    var owner = FindType(XName.Get(name.Split('.')[0], Presentation));
                    var property = (DependencyProperty)owner.GetField(name.Split('.')[1] + "Property").GetValue(null);
                    ((DependencyObject)target).SetValue(property, Convert(text, property.PropertyType));
                }
                else if (target.GetType().GetEvent(name) is EventInfo handled)
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, component, text));
                else
                {
                    var property = target.GetType().GetProperty(name);
                    property.SetValue(target, Convert(text, property.PropertyType));
                }
            }
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                {
                    foreach (var item in child.Elements())
                        ((Collections.IList)target.GetType().GetProperty(child.Name.LocalName.Split('.')[1]).GetValue(target)).Add(Build(item, component));
                }
                else ((FrameworkElement)target).AddChild(Build(child, component));
            }
        }

        static object Build(XElement element, object component)
        {
            var target = Activator.CreateInstance(FindType(element.Name));
            Apply(target, element, component);
            return target;
        }

        static Type FindType(XName name)
        {
            string ns = name.NamespaceName;
            // The ;assembly= part of a clr-namespace is dropped and types are looked up in this
            // stub's own assembly only, whereas Silverlight resolves them in the named assembly.
            var namespaces = ns.StartsWith("clr-namespace:")
                ? new[] { ns.Substring(14).Split(';')[0] }
                : new[] { "System.Windows.Controls", "System.Windows" };
            return namespaces.Select(n => typeof(XamlLoader).Assembly.GetType(n + "." + name.LocalName)).FirstOrDefault(t => t != null)
                ?? throw new TypeLoadException("Unknown XAML element " + name);
        }

        /// <summary>
        /// A binding is read as "{Binding Path}" alone: "{Binding Value}" gives the path "Value",
        /// but "{Binding Path=Value}" gives "Path=Value", unlike Silverlight, which parses named
        /// arguments.
        /// </summary>
        static object Convert(string text, Type type) =>
            text.StartsWith("{Binding ") ? new Binding(text.Substring(9).TrimEnd('}').Trim())
            : type == typeof(GridLength) && text == "Auto" ? GridLength.Auto
            : type.IsEnum ? Enum.Parse(type, text)
            : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
