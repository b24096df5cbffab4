/*
 * Chooses a language code and loads that language's strings into a static table that GetText
 * reads. Awake takes lngDebug when it is set, otherwise the system language through _lang,
 * otherwise "US". SetLang then maps the code to a menu index and fills _content from the LOCtext
 * XML resource.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LocalizeManager : MonoBehaviour {

    public static string LangCurrent;
    public static int LangNumForMenu;
    private static IDictionary<string, string> _content = new Dictionary<string, string>();
    public static IDictionary<SystemLanguage, string> _lang = new Dictionary<SystemLanguage, string>()
    {
        { SystemLanguage.Russian, "RU" },
        { SystemLanguage.English, "US" },
        { SystemLanguage.Spanish, "ES" }
    };

    public string lngDebug;

    private void Awake() {
        // Any non-empty lngDebug overrides the detected language.
        if (lngDebug != string.Empty) {
            LangCurrent = lngDebug;
            Debug.Log("WARNING!: DEBUG LANG SET" + lngDebug);
            SetLang();
            return;
        }
        if (_lang.ContainsKey(Application.systemLanguage)) {
            _lang.TryGetValue(Application.systemLanguage, out LangCurrent);
        } else {
            LangCurrent = "US"; // если не определился язык для перевода то поумолчанию будет английский.
        }
        SetLang();
    }

    private void SetLang() { // Меняет номер файла перевода
        // "EN" and "US" share index 1. Any other code leaves LangNumForMenu as it was but still
        // loads the XML.
        switch (LangCurrent) {
            case "RU": LangNumForMenu = 0; break;
            case "EN":
            case "US": LangNumForMenu = 1; break;
            case "ES": LangNumForMenu = 2; break;
        }
        SetLocXML(LangCurrent);
    }

    private void SetLocXML(string curLang) { // Устанавливает перевод из XML
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(Resources.Load("LOCtext").ToString()); // Загружаем XML

        // Takes the document's second top-level node and then its first child. The TextKey entries
        // are read from that child.
        XmlNode rootNode = xmlDoc.ChildNodes.Item(1).ChildNodes.Item(0); // "El" element
        foreach (XmlNode xmlnode in rootNode.ChildNodes) // for every full node : <TextKey key="get">
        {
            if (xmlnode.LocalName == "TextKey") {
                string _key = xmlnode.Attributes.GetNamedItem("key").Value; // in key = ""

                foreach (XmlNode xmlkey in xmlnode) {
                    if (xmlkey.LocalName == curLang) {
                        // _content is static and never cleared, so a later duplicate key
                        // overwrites the earlier one. A key with no entry for this language keeps
                        // whatever value it had before.
                        _content[_key] = xmlkey.InnerText;
                    }
                }
            }
        }

    }

    public static string GetText(string key) // Возвращает локализованный текст по key
    {
        string val;
        if (_content.TryGetValue(key, out val)) {
            return val;
        } else {
            // A missing key returns the key with the message appended and no space between them,
            // e.g. "get" gives "getNo Text defined".
            return key + "No Text defined";
        }
    }


}
