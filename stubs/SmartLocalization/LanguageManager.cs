// Stand-in of SmartLocalization's LanguageManager: loads Resources/SmartLocalizationLanguage/Language.CODE.resx beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static readonly LanguageManager instance = new LanguageManager();
		Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance
		{
			get { return instance; }
		}

		public void ChangeLanguage(string languageCode)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "SmartLocalizationLanguage", "Language." + languageCode + ".resx");
			if (!File.Exists(path))
				throw new FileNotFoundException("No language file for " + languageCode, path);
			var loaded = new Dictionary<string, string>();
			foreach (XElement data in XDocument.Load(path).Root.Elements("data"))
				loaded[(string)data.Attribute("name")] = (string)data.Element("value");
			texts = loaded;
		}

		public string GetTextValue(string key)
		{
			string value;
			return texts.TryGetValue(key, out value) ? value : null;
		}
	}
}
