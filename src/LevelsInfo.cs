/*
 * Reads a list of LevelInfo entries from an XML node.
 */
using System.Collections.Generic;
using System.Xml;

public class LevelsInfo : XmlInfo {

    public List<LevelInfo> levels;
    
    public LevelsInfo(){}
    public LevelsInfo(string assetName):base(assetName){}
    public LevelsInfo(XmlDocument xml):base(xml){}
    
    public override void Parse(XmlNode xml) {
        base.Parse (xml);
    	
    	levels = new List<LevelInfo>();
    	// The path is fixed: the node's second child, then that child's first child. Every child
    	// of that becomes one LevelInfo, in document order.
    	XmlNodeList list = xml.ChildNodes[1].ChildNodes[0].ChildNodes;

    	foreach(XmlNode node in list)
    	{
           LevelInfo info = new LevelInfo();
		   info.Parse (node);
    	   levels.Add(info);
    	}
    }
}
