/*
 * Pairs a keyword ID with its keyword text in a plain mutable object; KeyId is zero and KeyWord
 * null until set, and neither value is checked.
 */
namespace ObneLin.CMS.Model
{
    public class mt_keyword
    {
        private int _keyid;
        /// <summary>
        /// 热门关键字ID自增量 主键
        /// </summary>
        public int KeyId
        {
            get { return _keyid; }
            set { _keyid = value; }
        }
        private string _keyword;
        /// <summary>
        /// 热门关键字字符
        /// </summary>
        public string KeyWord
        {
            get { return _keyword; }
            set { _keyword = value; }
        }
    }
}
