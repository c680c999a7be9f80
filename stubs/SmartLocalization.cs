// Replacement for SmartLocalization: reads the language file (resx) beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SmartLocalization {
    public class LanguageManager {
        static LanguageManager instance;
        public static LanguageManager Instance {
            get { return instance ?? (instance = new LanguageManager()); }
        }

        Dictionary<string, string> texts = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Language.en.resx"))
            .Root.Elements("data").ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"));

        public string GetTextValue(string key) { return texts[key]; }
    }
}
