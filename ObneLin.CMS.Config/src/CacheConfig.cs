/*
 * Reads cache settings for one region code and one item key from an XML file and exposes them as
 * read-only values. The constructor runs Reload at once, so the four properties are set when the
 * object exists and do not change afterwards. Reload needs a live HTTP request, because it maps
 * the virtual config path through HttpContext.Current. It uses the section named after the code if
 * that section exists, otherwise the shared section, and copies the attributes of each matching
 * parameter element into the fields.
 */
using System;
using System.Xml;
using System.Web;

namespace ObneLin.CMS.Config
{
    public class CacheConfig
    {

	    private bool _IsUseCache;
	    private int _ExpireDateTime;/* 设置过期的分钟数量 */
	    private string _pname;
	    private string _tablename;

        private readonly string configpath = "~/data/config/cache.config";
	    public CacheConfig(string contycode,string key)
	    {
		    Reload(contycode,key);
	    }

	    public  bool IsUseCache
	    {
		    get { return _IsUseCache; }
	    }

	    public  int ExpireDateTime
	    {
		    get { return _ExpireDateTime; }
	    }

	    public  string pname 
	    {
		    get { return _pname; }
	    }
	    public  string tablename
	    {
		    get { return _tablename; }
	    }

	    private void Reload(string contycode,string key)
	    {
			string path = HttpContext.Current.Server.MapPath(configpath);
			XmlDocument myxml = new XmlDocument();
			// With no resolver, external DTDs or entities that the file refers to are not fetched.
			myxml.XmlResolver = null;
			myxml.Load(path);

            // Example: contycode "021" queries cache/cacheitem_021; the code goes into the XPath
            // unchanged, so it must form a valid element name.
            XmlNode contynode = myxml.SelectSingleNode("cache/cacheitem_" + contycode);

            // The shared section is used only when the region section is absent. A region section
            // that exists but has no item for this key does not fall back, and the fields keep
            // their defaults: false, 0, null, null. If cache/all is missing too, contynode is null
            // and reading ChildNodes throws NullReferenceException.
            if (contynode == null)
            {
                // 如果没有该城市的配置
                contynode = myxml.SelectSingleNode("cache/all");
                foreach (XmlNode node in contynode.ChildNodes)
                {
                    // Comment nodes are skipped before the cast to XmlElement. The tag name match
                    // ignores case, but the key match below is exact and case-sensitive.
                    if (node.NodeType != XmlNodeType.Comment && node.Name.ToLower() == "cacheitem")
                    {
                        if (((XmlElement)node).GetAttributeNode("key").Value == key)
                        {
                            foreach (XmlNode temp in node.ChildNodes)
                            {
                                if (temp.NodeType != XmlNodeType.Comment && temp.Name.ToLower() == "parameter")
                                {
                                    XmlElement cacheitem = (XmlElement)temp;
                                    // Each matching parameter overwrites all four fields, so when
                                    // there are several, the last one in document order wins.
                                    // Convert.ToBoolean accepts "true" or "false" in any case, and
                                    // Convert.ToInt32 needs a plain integer such as "30". Any
                                    // other text throws FormatException, and a missing attribute
                                    // throws NullReferenceException.
                                    _IsUseCache = Convert.ToBoolean(cacheitem.GetAttributeNode("IsUseCache").Value);
                                    _ExpireDateTime = Convert.ToInt32(cacheitem.GetAttributeNode("ExpireDateTime").Value);
                                    _pname = cacheitem.GetAttributeNode("pname").Value;
                                    _tablename = cacheitem.GetAttributeNode("tablename").Value;
                                }
                            }
                        }
                    }
                }
            }
            else
            {  // 如果存在配置
                // Repeats the lookup made before the branch and yields the same node; the loop
                // below does the same steps as the fallback branch.
                contynode = myxml.SelectSingleNode("cache/cacheitem_" + contycode);
                foreach (XmlNode node in contynode.ChildNodes)
                {
                    if (node.NodeType != XmlNodeType.Comment && node.Name.ToLower() == "cacheitem")
                    {
                        if (((XmlElement)node).GetAttributeNode("key").Value == key)
                        {
                            foreach (XmlNode temp in node.ChildNodes)
                            {
                                if (temp.NodeType != XmlNodeType.Comment && temp.Name.ToLower() == "parameter")
                                {
                                    XmlElement cacheitem = (XmlElement)temp;
                                    _IsUseCache = Convert.ToBoolean(cacheitem.GetAttributeNode("IsUseCache").Value);
                                    _ExpireDateTime = Convert.ToInt32(cacheitem.GetAttributeNode("ExpireDateTime").Value);
                                    _pname = cacheitem.GetAttributeNode("pname").Value;
                                    _tablename = cacheitem.GetAttributeNode("tablename").Value;
                                }
                            }
                        }
                    }
                }
            }
	    }
        
    }
}
