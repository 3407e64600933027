using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Texts by key, one per language. The xml holds <text key="..."> elements, each with one child
/// element per language in a fixed order; lang is the index into that order.
/// </summary>
public class Localization
{
	private static Localization _instance;
	public static Localization instance {
		get {
			if (_instance == null) {
				_instance = new Localization ();
			}
			return _instance;
		}
	}

	private static Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>();

	public int lang = 0;

	public static void setDictionary(string asset) {
		TextAsset textAsset = Resources.Load(asset) as TextAsset;
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(textAsset.text);

		dictionary = new Dictionary<string, List<string>>();
		foreach (XmlNode node in doc.DocumentElement.SelectNodes("text"))
		{
			List<string> texts = new List<string>();
			foreach (XmlNode child in node.SelectNodes("*"))
			{
				texts.Add(child.InnerText);
			}
			dictionary[node.Attributes.GetNamedItem("key").Value] = texts;
		}
	}

	// A missing key gives the key itself.
	public static string getText(string key) {
		if (!dictionary.ContainsKey(key)) return key;
		return dictionary[key][instance.lang];
	}
}
