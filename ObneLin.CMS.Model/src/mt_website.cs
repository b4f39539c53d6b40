using System;

namespace ObneLin.CMS.Model
{
    public class mt_website
    {
        /// <summary>
        /// id is Int32 and reads 0 until set, while ParentID, which holds a parent's id, is a
        /// string; comparing the two requires converting one side.
        /// </summary>
        private Int32 _id;
        public Int32 id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// WaterSetting, SiteDir, SiteDescription, ParentID and ParentPath start as "", so they
        /// read null only if null is assigned; site_name and the other strings without an
        /// initializer read null until set.
        /// </summary>
        private string _watersetting = "";
        public string WaterSetting
        {
            get { return _watersetting; }
            set { _watersetting = value; }
        }

        private string _sitedir="";

        /// <summary>
        /// 站点的物理路径
        /// </summary>
        /// <value></value>
        public string SiteDir
        {
            get { return _sitedir; }
            set { _sitedir = value; }
        }

        private string _sitedescription="";

        /// <summary>
        /// 站点描述[详细信息]
        /// </summary>
        /// <value></value>
        public string SiteDescription
        {
            get { return _sitedescription; }
            set { _sitedescription = value; }
        }


        private string _site_name;
        public string site_name
        {
            get { return _site_name; }
            set { _site_name = value; }
        }
        private string _site_title;
        public string site_title
        {
            get { return _site_title; }
            set { _site_title = value; }
        }
        private string _subtitle;
        public string subtitle
        {
            get { return _subtitle; }
            set { _subtitle = value; }
        }
        /// <summary>
        /// site_url and site_domain are separate strings; setting one does not derive or update the
        /// other.
        /// </summary>
        private string _site_url;
        public string site_url
        {
            get { return _site_url; }
            set { _site_url = value; }
        }
        private string _site_domain;
        public string site_domain
        {
            get { return _site_domain; }
            set { _site_domain = value; }
        }
        private string _site_keyword;
        public string site_keyword
        {
            get { return _site_keyword; }
            set { _site_keyword = value; }
        }
        private string _site_email;
        public string site_email
        {
            get { return _site_email; }
            set { _site_email = value; }
        }
        private string _site_copyright;
        public string site_copyright
        {
            get { return _site_copyright; }
            set { _site_copyright = value; }
        }
        /// <summary>
        /// tblogscount is declared int and the rest Int32; both are System.Int32, so the difference
        /// has no effect.
        /// </summary>
        private int _tblogscount;
        public int tblogscount
        {
            get { return _tblogscount; }
            set { _tblogscount = value; }
        }
        private Int32 _yblogscount;
        public Int32 yBlogsCount
        {
            get { return _yblogscount; }
            set { _yblogscount = value; }
        }
        /// <summary>
        /// AllBlogCount is stored, not computed from tblogscount and yBlogsCount; it equals their
        /// sum only if a caller sets it that way.
        /// </summary>
        private Int32 _allblogcount;
        public Int32 AllBlogCount
        {
            get { return _allblogcount; }
            set { _allblogcount = value; }
        }
        /// <summary>
        /// CommentCount and UserCount have fields separate from comment_count and user_count below;
        /// assigning one of a pair leaves the other unchanged, so code reading the other name can
        /// see a stale value.
        /// </summary>
        private Int32 _commentcount;
        public Int32 CommentCount
        {
            get { return _commentcount; }
            set { _commentcount = value; }
        }
        private Int32 _usercount;
        public Int32 UserCount
        {
            get { return _usercount; }
            set { _usercount = value; }
        }
        /// <summary>
        /// The Score_ values are plain Int32 with no sign check, so a negative amount such as -5 is
        /// stored as given; this class does not apply them to anything.
        /// </summary>
        private Int32 _score_login;
        public Int32 Score_Login
        {
            get { return _score_login; }
            set { _score_login = value; }
        }
        private Int32 _score_post;
        public Int32 Score_Post
        {
            get { return _score_post; }
            set { _score_post = value; }
        }
        private Int32 _score_comment;
        public Int32 Score_Comment
        {
            get { return _score_comment; }
            set { _score_comment = value; }
        }
        private Int32 _score_delpost;
        public Int32 Score_DelPost
        {
            get { return _score_delpost; }
            set { _score_delpost = value; }
        }
        private Int32 _score_reg;
        public Int32 Score_Reg
        {
            get { return _score_reg; }
            set { _score_reg = value; }
        }
        /// <summary>
        /// is_enreg and the is_code_ fields are Int32 settings with no range check; any integer is
        /// accepted.
        /// </summary>
        private Int32 _is_enreg;
        public Int32 is_enreg
        {
            get { return _is_enreg; }
            set { _is_enreg = value; }
        }
        private string _site_friends;
        public string site_friends
        {
            get { return _site_friends; }
            set { _site_friends = value; }
        }
        /// <summary>
        /// log_count, comment_count, message_count and user_count default to 0 and are not
        /// refreshed by this class.
        /// </summary>
        private Int32 _log_count;
        public Int32 log_count
        {
            get { return _log_count; }
            set { _log_count = value; }
        }
        private Int32 _comment_count;
        public Int32 comment_count
        {
            get { return _comment_count; }
            set { _comment_count = value; }
        }
        private Int32 _message_count;
        public Int32 message_count
        {
            get { return _message_count; }
            set { _message_count = value; }
        }
        private Int32 _user_count;
        public Int32 user_count
        {
            get { return _user_count; }
            set { _user_count = value; }
        }
        private string _reg_text;
        public string reg_text
        {
            get { return _reg_text; }
            set { _reg_text = value; }
        }
        /// <summary>
        /// lockip is free text; nothing here parses or checks its contents.
        /// </summary>
        private string _lockip;
        public string lockip
        {
            get { return _lockip; }
            set { _lockip = value; }
        }
        private Int32 _is_code_reg;
        public Int32 is_code_reg
        {
            get { return _is_code_reg; }
            set { _is_code_reg = value; }
        }
        private Int32 _is_code_login;
        public Int32 is_code_login
        {
            get { return _is_code_login; }
            set { _is_code_login = value; }
        }
        private Int32 _is_code_comment;
        public Int32 is_code_comment
        {
            get { return _is_code_comment; }
            set { _is_code_comment = value; }
        }
        private Int32 _is_code_addblog;
        public Int32 is_code_addblog
        {
            get { return _is_code_addblog; }
            set { _is_code_addblog = value; }
        }
        /// <summary>
        /// sitecount and ischeck are Int32 values defaulting to 0 with no check.
        /// </summary>
        private Int32 _sitecount;
        public Int32 sitecount
        {
            get { return _sitecount; }
            set { _sitecount = value; }
        }
        private Int32 _ischeck;
        public Int32 ischeck
        {
            get { return _ischeck; }
            set { _ischeck = value; }
        }
        /// <summary>
        /// With the "" initializer, a new mt_website that is never assigned a ParentID counts as a
        /// top-level site under the rule in the summary below, and ParentPath likewise starts
        /// empty.
        /// </summary>
        private string _parentid = "";

        /// <summary>
        /// 如果有子系统站点存在，记录父站的ID
        /// 如果为空，则表示是顶级父站点，不存在上级站点
        /// </summary>
        /// <value></value>
        public string ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        private string _parentpath = "";

        /// <summary>
        /// 如果它是子站，则记录所以父站的连接线
        /// 如果为空，则是父站
        /// </summary>
        /// <value></value>
        public string ParentPath
        {
            get { return _parentpath; }
            set { _parentpath = value; }
        }

    }

}
