/*
 * Loads localized strings into a static table on each fSetLocalization call and serves them by
 * key; until that runs, every lookup misses.
 */
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;

public class Localizator {

    static Dictionary<string, string> text = new Dictionary<string, string>();

    public static void fSetLocalization()                                                   // загружаем локализацию
    {        
        text = new Dictionary<string, string>();
        XmlDocument xml = new XmlDocument();
        // A null resolver stops the loader from fetching external resources.
        xml.XmlResolver = null;
        try
        {
            xml.Load(UnityEngine.Application.dataPath + "/../Resources/Localization/" + Status.language + "/strings.xml");
        }
        catch
        {
            UnityEngine.TextAsset TA = (UnityEngine.TextAsset)UnityEngine.Resources.Load("Localization/" + Status.language + "/strings");
            xml.LoadXml(TA.text);
        }
        XmlNodeList items = xml.GetElementsByTagName("Row");
        for (int i = 0; i < items.Count; i++)
        {
            // The row's first child holds the key and its last child the value. The first
            // occurrence of a key wins, and empty keys are skipped.
            string key = items[i].FirstChild.FirstChild.InnerText;          
            if (!text.ContainsKey(key) && key.Length > 0)
            {             
                text.Add(key, items[i].LastChild.FirstChild.InnerText);
            }
        }
    }
    
    public static string fGetText(string key)
    {
        if (text.ContainsKey(key))
        {
			return text[key];
		}else{		
			return "IExeption";
		}
    }
    /// <summary>
    /// For key text "N. left", symbol "N" and replace "3", the result is "3 left".
    /// </summary>
    public static string fGetRegexText(string key, string symbol, string replace)
    {
        return Regex.Replace(fGetText(key), "("+symbol+"\\.?)", replace);
    }
}
