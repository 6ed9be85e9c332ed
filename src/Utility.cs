/*
 * Static helpers: a recursive search of the visual tree by name, and an XmlSerializer wrapper that
 * turns an XML string into an object of a given type.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

namespace TransitionCommon
{
    public static class Utility
    {
        /// <summary>
        /// Returns the first FrameworkElement of that name below parent in the visual tree, depth
        /// first, or null.
        /// </summary>
        public static FrameworkElement GetChildByName(DependencyObject parent, string name)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                FrameworkElement found = child as FrameworkElement;
                // A child with that name is returned without searching beneath it. Any other
                // child, named or not, has its own subtree searched, so the search goes depth
                // first.
                if (found == null || found.Name != name)
                    found = GetChildByName(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static object DeserializeFromString(string xml, Type type)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            using (StringReader reader = new StringReader(xml))
                return serializer.Deserialize(reader);
        }
    }
}
