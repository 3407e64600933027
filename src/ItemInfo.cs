/*
 * Holds one item's numeric stats and name, read from the attributes of an XML node. The
 * constructors forward to XmlInfo. Parse runs the base parse, then copies each named attribute
 * into a private field that a read-only property exposes. Until Parse runs, every number is 0 and
 * name is empty.
 */
using System.Xml;

public class ItemInfo : XmlInfo
{
	private string _name = string.Empty;
	private int _cost;
	private int _buildTime;
	private int _boostcost;
	private int _incomeSum;
	private int _incomeTime;
	private int _energy;
	private int _population;
	private int _happy;
	private int _exp;
	private int _money;
	private int _startenergy;
	private int _gems;
	
	public ItemInfo(){}
	public ItemInfo(string assetName):base(assetName){}
	public ItemInfo(XmlDocument xml):base(xml){}
	
	public int 	cost		{get {return _cost;}}
	public int 	buildTime	{get {return _buildTime;}}	
	public int	boostcost	{get {return _boostcost;}}
	public int 	incomeSum	{get {return _incomeSum;}}
	public int 	incomeTime	{get {return _incomeTime;}}	
	public int 	energy		{get {return _energy;}}	
	public int 	population	{get {return _population;}}
	public int	happy		{get {return _happy;}}
	public int	exp			{get {return _exp;}}
	public string	name		{get {return _name;}}
	public int	money		{get {return _money;}}
	public int	startenergy		{get {return _startenergy;}}
	public int	gems		{get {return _gems;}}

	/// <summary>
	/// Attributes are looked up by exact, case-sensitive name. GetNamedItem yields null for an
	/// absent attribute, so what a missing one becomes is up to ParseInt or ParseString. Base
	/// parsing runs first, so its results are in place before these fields are filled.
	/// </summary>
	public override void Parse(XmlNode xml) {
		base.Parse (xml);
		_money = ParseInt(xml.Attributes.GetNamedItem("money"));
		_startenergy = ParseInt(xml.Attributes.GetNamedItem("startenergy"));
		_gems = ParseInt(xml.Attributes.GetNamedItem("gems"));
		_cost = ParseInt(xml.Attributes.GetNamedItem("cost"));
		_buildTime = ParseInt(xml.Attributes.GetNamedItem("buildTime"));
		_boostcost = ParseInt(xml.Attributes.GetNamedItem("boostcost"));
		_incomeSum = ParseInt(xml.Attributes.GetNamedItem("incomeSum"));
		_incomeTime = ParseInt(xml.Attributes.GetNamedItem("incomeTime"));
		_energy = ParseInt(xml.Attributes.GetNamedItem("energy"));
		_population = ParseInt(xml.Attributes.GetNamedItem("population"));
		_happy = ParseInt(xml.Attributes.GetNamedItem("happy"));
		_exp = ParseInt(xml.Attributes.GetNamedItem("exp"));
		_name = ParseString(xml.Attributes.GetNamedItem("name"));
	}
}
