// Plain stand-in of Android's LayoutInflater: builds the views of a layout resource from the head's own
// Resources/layout/NAME.xml (element names are Android widgets or the app's view classes; ids and texts are read).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly Context _Context;

        LayoutInflater(Context context) { _Context = context; }

        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>
        /// Unlike Android, which reports a missing layout with Resources.NotFoundException and,
        /// when root is given but attachToRoot is false, still gives the returned view layout
        /// params generated from root, this throws InvalidOperationException and sets no layout
        /// params.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = DeviceHost.GetResourceName(resource);
            if (name == null || !name.StartsWith("layout/"))
                throw new InvalidOperationException("No layout resource with id " + resource);
            var document = XDocument.Load(DeviceHost.ResourcePath(name + ".xml"));
            var view = Create(document.Root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View Create(XElement element)
        {
            var attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration)
                .Select(a => new KeyValuePair<string, string>(a.Name.LocalName, a.Value)).ToList();
            var attributeSet = new XmlAttributeSet(attributes);
            var type = FindViewType(element.Name.LocalName);
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null
                ? Activator.CreateInstance(type, _Context, attributeSet)
                : Activator.CreateInstance(type, _Context));

            var id = (string)element.Attribute(XName.Get("id", AndroidNs));
            if (id != null)
                view.Id = DeviceHost.GetResourceId("id", id.Substring(id.IndexOf('/') + 1));
            var text = (string)element.Attribute(XName.Get("text", AndroidNs));
            if (text != null && view is Android.Widget.TextView textView)
                textView.Text = Android.Content.Res.Resources.Resolve(text);

            if (view is ViewGroup group)
                foreach (var child in element.Elements())
                    group.AddView(Create(child));
            return view;
        }

        static Type FindViewType(string name)
        {
            var simple = name.Contains(".") ? null : typeof(LayoutInflater).Assembly.GetType("Android.Widget." + name) ?? typeof(LayoutInflater).Assembly.GetType("Android.Views." + name);
            if (simple != null)
                return simple;
            var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase) && typeof(View).IsAssignableFrom(t));
            return type ?? throw new InvalidOperationException("Unknown view class in layout: " + name);
        }
    }
}
