/*
 * Describes one category node in a tree of categories, along with its place in the tree, its
 * display and permission settings, and its page templates. The tree position is held in several
 * separate fields (ParentID, ParentPath, Depth, RootID, Child, arrChildID, PrevID, NextID,
 * OrderID), and this class does nothing to keep them consistent with each other. Code that moves
 * or saves a node therefore has to set them together. Most properties are plain pass-throughs. The
 * five template strings and SiteID start as empty strings, the other strings as null and every
 * integer as 0.
 */
namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 分类表
    /// </summary>
    public class mt_class
    {
        /// <summary>
        /// No constructor logic runs, so only the field initializers below give non-default values.
        /// </summary>
        public mt_class()
		{}
		#region Model
        private int _classid;
        /// <summary>
        /// ChannelID is stored as a string, unlike the integer ClassID.
        /// </summary>
        private string _channelid;
        private string _classname;
        /// <summary>
        /// ClassType, OpenType and the other int settings have no named values defined here, so any
        /// integer is accepted.
        /// </summary>
        private int _classtype;
        private int _opentype;
        private int _parentid;
        /// <summary>
        /// ParentPath is free text. Its separator and ordering are set by whatever code writes it,
        /// and nothing here parses it.
        /// </summary>
        private string _parentpath;
        private int _depth;
        private int _rootid;
        /// <summary>
        /// Child is an int rather than a bool, and it is not derived from arrChildID, so the two
        /// match only if the writer sets both.
        /// </summary>
        private int _child;
        private string _arrchildid;
        /// <summary>
        /// PrevID and NextID link sibling nodes like a list. A node with no neighbour keeps the
        /// default 0 unless a writer assigns something else.
        /// </summary>
        private int _previd;
        private int _nextid;
        private int _orderid;
        private string _readme;
        private int _setting;
        private string _linkurl;
        private string _classpicurl;
        private string _classdir;
        private string _parentdir;
        private int _skinid;
        private int _templateid;
        /// <summary>
        /// These yes/no style settings are ints, not bools, so a test such as ShowOnTop == 1 is
        /// left to the caller, and 0 is the default for a new node.
        /// </summary>
        private int _showontop;
        private int _showonindex;
        private int _iselite;
        private int _enableadd;
        private int _enableprotect;
        /// <summary>
        /// MaxPerPage defaults to 0, so any page-count arithmetic that divides by it needs a
        /// non-zero value assigned first.
        /// </summary>
        private int _maxperpage;
        private int _defaultitemtemplate;
        private int _defaultitemskin;
        private int _itemlistordertype;
        private int _itemopentype;
        /// <summary>
        /// ItemCount is a stored number, not a live count. It holds whatever was last assigned.
        /// </summary>
        private int _itemcount;
        private int _classpurview;
        private int _enablecomment;
        private int _checkcomment;
        private int _presentexp;
        /// <summary>
        /// Because these template strings start as "", a new node returns an empty string rather
        /// than null for them until a setter assigns another value.
        /// </summary>
        private string _listpagetemplate = "";
        private string _contentpagetemplate = "";
        private string _contentpageformat = "";
        private string _listnavigation = "";
        private string _contentnavigation = "";
        /// <summary>
        /// SiteID starts empty, not null, for a new node.
        /// </summary>
        private string _siteid = "";
        /// <summary>
        /// 分类自动编号
        /// </summary>
        public int ClassID
        {
            set{ _classid=value;}
            get{return _classid;}
        }
        /// <summary>
        /// 频道ID
        /// </summary>
        public string ChannelID
        {
            set{ _channelid=value;}
            get{return _channelid;}
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string ClassName
        {
            set{ _classname=value;}
            get{return _classname;}
        }
        /// <summary>
        /// 分类类型
        /// </summary>
        public int ClassType
        {
            set{ _classtype=value;}
            get{return _classtype;}
        }
        /// <summary>
        /// 打开方式
        /// </summary>
        public int OpenType
        {
            set{ _opentype=value;}
            get{return _opentype;}
        }
        /// <summary>
        /// 父栏目ID
        /// </summary>
        public int ParentID
        {
            set{ _parentid=value;}
            get{return _parentid;}
        }
        /// <summary>
        /// 父栏目列表
        /// </summary>
        public string ParentPath
        {
            set{ _parentpath=value;}
            get{return _parentpath;}
        }
        /// <summary>
        /// 深度 栏目深度
        /// </summary>
        public int Depth
        {
            set{ _depth=value;}
            get{return _depth;}
        }
        /// <summary>
        /// 顶级栏目ID
        /// </summary>
        public int RootID
        {
            set{ _rootid=value;}
            get{return _rootid;}
        }
        /// <summary>
        /// 是否有子栏目
        /// </summary>
        public int Child
        {
            set{ _child=value;}
            get{return _child;}
        }
        /// <summary>
        /// 子栏目列表
        /// </summary>
        public string arrChildID
        {
            set{ _arrchildid=value;}
            get{return _arrchildid;}
        }
        /// <summary>
        /// 上一个栏目ID
        /// </summary>
        public int PrevID
        {
            set{ _previd=value;}
            get{return _previd;}
        }
        /// <summary>
        /// 下一个栏目ID
        /// </summary>
        public int NextID
        {
            set{ _nextid=value;}
            get{return _nextid;}
        }
        /// <summary>
        /// 排序ID 同一个栏目内的排序
        /// </summary>
        public int OrderID
        {
            set{ _orderid=value;}
            get{return _orderid;}
        }
        /// <summary>
        /// 简介
        /// </summary>
        public string Readme
        {
            set{ _readme=value;}
            get{return _readme;}
        }
        /// <summary>
        /// 设置
        /// </summary>
        public int Setting
        {
            set{ _setting=value;}
            get{return _setting;}
        }
        /// <summary>
        /// 链接地址
        /// </summary>
        public string LinkUrl
        {
            set{ _linkurl=value;}
            // The comparison does not change the result: an empty link returns "", and any other
            // value, including null, is returned unchanged, so callers still need their own null
            // check.
            get{return _linkurl == ""?"":_linkurl;}
        }
        /// <summary>
        /// 图片地址
        /// </summary>
        public string ClassPicUrl
        {
            set{ _classpicurl=value;}
            get{return _classpicurl;}
        }
        /// <summary>
        /// 目录名
        /// </summary>
        public string ClassDir
        {
            set{ _classdir=value;}
            // As with LinkUrl, the stored value always comes back. For example, "news" returns
            // "news", "" returns "", and null returns null.
            get{return _classdir==""?"":_classdir;}
        }
        /// <summary>
        /// 父目录名 父栏目的Dir
        /// </summary>
        public string ParentDir
        {
            set{ _parentdir=value;}
            // ParentDir is stored separately from the parent node, so it changes only when
            // assigned, not when the parent's ClassDir changes.
            get{return _parentdir;}
        }
        /// <summary>
        /// 皮肤ID
        /// </summary>
        public int SkinID
        {
            set{ _skinid=value;}
            get{return _skinid;}
        }
        /// <summary>
        /// 列表模板ID
        /// </summary>
        public int TemplateID
        {
            // TemplateID is an int here, whereas T_SpecialClass keeps its TemplateID as a string.
            set{ _templateid=value;}
            get{return _templateid;}
        }
        /// <summary>
        /// 是否显示在首页导航条
        /// </summary>
        public int ShowOnTop
        {
            set{ _showontop=value;}
            get{return _showontop;}
        }
        /// <summary>
        /// 是否显示在首页对应栏目
        /// </summary>
        public int ShowOnIndex
        {
            set{ _showonindex=value;}
            get{return _showonindex;}
        }
        /// <summary>
        /// 栏目优先(论坛使用到)
        /// </summary>
        public int IsElite
        {
            set{ _iselite=value;}
            get{return _iselite;}
        }
        /// <summary>
        /// 是否允许用户投稿
        /// </summary>
        public int EnableAdd
        {
            set{ _enableadd=value;}
            get{return _enableadd;}
        }
        /// <summary>
        /// 是否允许游客浏览
        /// </summary>
        public int EnableProtect
        {
            set{ _enableprotect=value;}
            get{return _enableprotect;}
        }
        /// <summary>
        /// 分类下文章等的显示数
        /// </summary>
        public int MaxPerPage
        {
            set{ _maxperpage=value;}
            get{return _maxperpage;}
        }
        /// <summary>
        /// 默认的文章等显示页面模板
        /// </summary>
        public int DefaultItemTemplate
        {
            set{ _defaultitemtemplate=value;}
            get{return _defaultitemtemplate;}
        }
        public int DefaultItemSkin
        {
            set{ _defaultitemskin=value;}
            get{return _defaultitemskin;}
        }
        /// <summary>
        /// 列表顺序
        /// </summary>
        public int ItemListOrderType
        {
            set{ _itemlistordertype=value;}
            get{return _itemlistordertype;}
        }
        /// <summary>
        /// 打开方式
        /// </summary>
        public int ItemOpenType
        {
            set{ _itemopentype=value;}
            get{return _itemopentype;}
        }
        /// <summary>
        /// 文章数
        /// </summary>
        public int ItemCount
        {
            set{ _itemcount=value;}
            get{return _itemcount;}
        }
        /// <summary>
        /// 权限级别
        /// </summary>
        public int ClassPurview
        {
            // ClassPurview is a plain int, and no range of levels is enforced here.
            set{ _classpurview=value;}
            get{return _classpurview;}
        }
        /// <summary>
        /// 允许评论
        /// </summary>
        public int EnableComment
        {
            set{ _enablecomment=value;}
            get{return _enablecomment;}
        }
        /// <summary>
        /// 评论是否有管理员审核
        /// </summary>
        public int CheckComment
        {
            set{ _checkcomment=value;}
            get{return _checkcomment;}
        }
        /// <summary>
        /// 投稿时加分增加多少经验(未启用）
        /// </summary>
        public int PresentExp
        {
            set{ _presentexp=value;}
            // PresentExp is stored and returned like every other field, and nothing here reads it.
            get{return _presentexp;}
        }
        /// <summary>
        /// 列表页文件名模板
        /// </summary>
        public string ListPageTemplate
        {
            set{ _listpagetemplate=value;}
            get{return _listpagetemplate;}
        }
        /// <summary>
        /// 内容页文件名模板
        /// </summary>
        public string ContentPageTemplate
        {
            set{ _contentpagetemplate=value;}
            get{return _contentpagetemplate;}
        }
        /// <summary>
        /// 内容页文件名格式
        /// </summary>
        public string ContentPageFormat
        {
            set{ _contentpageformat=value;}
            get{return _contentpageformat;}
        }
        /// <summary>
        /// 列表导航模板
        /// </summary>
        public string ListNavigation
        {
            set{ _listnavigation=value;}
            get{return _listnavigation;}
        }
        /// <summary>
        /// 内容导航模板
        /// </summary>
        public string ContentNavigation
        {
            set{ _contentnavigation=value;}
            get{return _contentnavigation;}
        }
        /// <summary>
        /// 站点ID
        /// </summary>
        public string SiteID
        {
            set{ _siteid=value;}
            // The setter accepts null, which replaces the empty-string default.
            get{return _siteid;}
        }
		#endregion Model

    }
}
