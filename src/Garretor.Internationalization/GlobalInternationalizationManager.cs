using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Garretor.Internationalization
{
    /// <summary>
    /// Texts of the current language, read from Languages/&lt;language&gt;/&lt;module&gt;.json beside the exe.
    /// </summary>
    public class GlobalInternationalizationManager
    {
        public static GlobalInternationalizationManager Language { get; } = new GlobalInternationalizationManager();

        private readonly Dictionary<string, JObject> _modules = new Dictionary<string, JObject>();
        private string _language;

        /// <summary>
        /// Raised with the language's name after it changed.
        /// </summary>
        public event EventHandler<string> OnLanguageChanged;

        /// <summary>
        /// Walks the keys into the module's file. Returns "" when there is no text there.
        /// </summary>
        public string Get(string module, params string[] keys)
        {
            JToken token = GetModule(module);
            foreach (var key in keys)
            {
                token = (token as JObject)?[key];
            }
            return token?.Type == JTokenType.String ? (string)token : "";
        }

        public void ChangeLanguage(string language)
        {
            lock (_modules)
            {
                _language = language;
                _modules.Clear();
            }
            OnLanguageChanged?.Invoke(this, language);
        }

        private JObject GetModule(string module)
        {
            lock (_modules)
            {
                if (!_modules.TryGetValue(module, out var texts))
                {
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", _language ?? "", module + ".json");
                    texts = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
                    _modules[module] = texts;
                }
                return texts;
            }
        }
    }
}
