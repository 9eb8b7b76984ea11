/*
 * Loads an XML property list into a string-keyed dictionary. Load clears the current entries,
 * parses the file with XmlParser and hands the children of the first dict element to Parse, which
 * reads them as key and value pairs. ParseValue recurses, so nested dicts become PList instances
 * and arrays become List<object>. Every other value is stored as an unescaped string.
 */
using System;
using System.Collections.Generic;
using System.Xml;


public class PList : Dictionary<string,object>
{	 

	public PList() {}
	public PList(string file)
	{ 		 
			Load(file);
	}
	
	public void Load(string file)
	{
		Clear();
		
		XmlParser parse = new XmlParser();           
		if (parse != null)
		{
			if(parse.Parse(file))
			{
				XmlElement root = parse.root;
				XmlNode dict = root.GetElementsByTagName("dict").Item(0);
				Parse(this, dict.ChildNodes);
			}
		}	
	} 
	
	void Parse(PList dict, XmlNodeList elements)
	{
		// Children are expected to alternate key and value in order, so the loop advances by two.
		for(int i=0; i<elements.Count; i += 2) 
		{
			XmlNode nodeKey = elements.Item(i);
			XmlNode nodeVal = elements.Item(i+1);
			// A repeated key overwrites the earlier value.
			dict[nodeKey.InnerXml] = ParseValue(nodeVal);
		}
	}
	
	List<object> ParseArray(XmlNodeList elements)
	{
		List<object> array = new List<object>();
		foreach(XmlNode val in elements)
		{
			array.Add(ParseValue(val));
		}
		return array;
	}
	
	object ParseValue(XmlNode val)
	{
		switch (val.Name)
		{
		case "dict":
            PList dict = new PList();
			Parse(dict, val.ChildNodes);
			return dict;
		case "array":
			return ParseArray(val.ChildNodes);
		default:
			// Numbers and booleans are not converted; they stay as the string text of the element.
			return praseXMLValue(val.InnerXml);
		}
	} 
	/// <summary>
	/// The &amp;amp; replacement comes after the other entities, so "&amp;amp;lt;" becomes
	/// "&amp;lt;" and not "&lt;". A single pass turns each pair of spaces into one, so four spaces
	/// become two.
	/// </summary>
	public static string praseXMLValue(string value)
	{
		value = value.Replace("&#39;", "'"); 
		value = value.Replace("&quot;", "\"");
		value = value.Replace("&apos;", "'"); 
		value = value.Replace("&lt;", "<");	
		value = value.Replace("&gt;", ">");
		value = value.Replace("&amp;", "&"); 
		value = value.Replace("<R>", "<r>");	
		value = value.Replace("<r>", "\n");
		value = value.Replace("  ", " ");	
		return value;
	}	

}
