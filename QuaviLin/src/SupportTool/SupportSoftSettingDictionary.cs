using DravoDex.Net.Application;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace QuaviLin.SupportTool
{
    /// <summary>
    /// SupportSoft.Config: &lt;SupportSoft&gt;&lt;SUPPORT_SOFT KEYNAME="..." VALUE="..."/&gt;...&lt;/SupportSoft&gt;.
    /// Values are stored as given; hashing and DPAPI encryption are left to the caller.
    /// </summary>
    public static class SupportSoftSettingDictionary
    {
        private const string _ROOT = "SupportSoft";
        private const string _ELEMENT = "SUPPORT_SOFT";
        private const string _KEYNAME = "KEYNAME";
        private const string _VALUE = "VALUE";

        /// <summary>
        /// Reads every element under the root that has a KEYNAME, whatever its name. A missing
        /// VALUE reads as an empty string; a repeated KEYNAME keeps the last value.
        /// </summary>
        public static Dictionary<string, string> Load(string filePath)
        {
            var settings = new Dictionary<string, string>();
            foreach (var element in _Elements(XDocument.Load(filePath)))
            {
                settings[(string)element.Attribute(_KEYNAME)] = (string)element.Attribute(_VALUE) ?? string.Empty;
            }
            return settings;
        }

        /// <summary>
        /// Overwrites the file with one element per entry, in the dictionary's order.
        /// </summary>
        public static void Save(string filePath, IDictionary<string, string> settings)
        {
            new XDocument(new XElement(_ROOT, settings.Select(x => new XElement(_ELEMENT,
                new XAttribute(_KEYNAME, x.Key), new XAttribute(_VALUE, x.Value ?? string.Empty))))).Save(filePath);
        }

        /// <summary>
        /// Adds the keys of defaultFile (the new version's settings file) that settingsFile lacks,
        /// keeping every value settingsFile has; then sets the values of replaceFile, if it exists.
        /// The file is written only when something changed, so a second run changes nothing.
        /// Works on the elements themselves, so a file keeps its own element names.
        /// </summary>
        public static void Upgrade(string settingsFile, string defaultFile, string replaceFile)
        {
            var doc = XDocument.Load(settingsFile);
            var changed = false;
            foreach (var element in _Elements(XDocument.Load(defaultFile)).Where(x => _Find(doc, x) == null))
            {
                AppCommon.Logger?.Info($"Add: KEYNAME[{element.Attribute(_KEYNAME).Value}]");
                doc.Root.Add(element);
                changed = true;
            }
            if (File.Exists(replaceFile))
            {
                foreach (var element in _Elements(XDocument.Load(replaceFile)))
                {
                    var target = _Find(doc, element);
                    var value = (string)element.Attribute(_VALUE) ?? string.Empty;
                    if (target != null && (string)target.Attribute(_VALUE) == value) continue;

                    AppCommon.Logger?.Info($"Replace: KEYNAME[{element.Attribute(_KEYNAME).Value}]");
                    if (target == null) doc.Root.Add(element);
                    else target.SetAttributeValue(_VALUE, value);
                    changed = true;
                }
            }
            if (changed) doc.Save(settingsFile);
        }

        private static IEnumerable<XElement> _Elements(XDocument doc)
        {
            return doc.Root.Elements().Where(x => x.Attribute(_KEYNAME) != null);
        }

        private static XElement _Find(XDocument doc, XElement element)
        {
            return _Elements(doc).LastOrDefault(x => x.Attribute(_KEYNAME).Value == element.Attribute(_KEYNAME).Value);
        }
    }
}
