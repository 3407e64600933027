using System.Collections.Generic;
using System.Xml;

/// <summary>
/// One level: items[0] holds the start values, items[1..19] the buildings of the shop cards.
/// </summary>
public class LevelInfo : XmlInfo
{
	public List<ItemInfo> items;

	public LevelInfo(){}
	public LevelInfo(string assetName):base(assetName){}
	public LevelInfo(XmlDocument xml):base(xml){}

	public override void Parse(XmlNode xml) {
		base.Parse (xml);

		items = new List<ItemInfo>();
		foreach (XmlNode node in xml.SelectNodes("item"))
		{
			ItemInfo info = new ItemInfo();
			info.Parse (node);
			items.Add(info);
		}
	}
}
