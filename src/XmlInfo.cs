using UnityEngine;
using System.Xml;

/// <summary>
/// Base of the xml data classes: loads a text asset into an XmlDocument and hands it to Parse.
/// </summary>
public class XmlInfo
{
	public XmlInfo(){}

	public XmlInfo(string assetName)
	{
		TextAsset asset = Resources.Load(assetName) as TextAsset;
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(asset.text);
		Parse(doc);
	}

	public XmlInfo(XmlDocument xml)
	{
		Parse(xml);
	}

	public virtual void Parse(XmlNode xml) {
	}

	// An absent attribute (null node) gives 0.
	protected int ParseInt(XmlNode attr) {
		if (attr == null) return 0;
		return int.Parse(attr.Value);
	}

	// An absent attribute (null node) gives an empty string.
	protected string ParseString(XmlNode attr) {
		if (attr == null) return string.Empty;
		return attr.Value;
	}
}
