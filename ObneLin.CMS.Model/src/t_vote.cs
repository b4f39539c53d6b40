/*
 * Holds one vote record (ID, title, options text, counts text, a flag and a type) as unchecked
 * properties over private fields.
 */
namespace ObneLin.CMS.Model
{
    public class t_vote
    {
        private int _voteid;

        /// <summary>
        /// 投票ID
        /// </summary>
        public int voteid
        {
            set { _voteid = value; }
            get { return _voteid; }
        }
        private string _votetitle;

        /// <summary>
        /// 投票标题
        /// </summary>
        public string votetitle
        {
            set { _votetitle = value; }
            get { return _votetitle; }
        }
        /// <summary>
        /// _vote keeps the options in one string and _votenum keeps the counts as a string too, so
        /// tallying needs parsing outside this class, and nothing here keeps the two in step.
        /// </summary>
        private string _vote;

        /// <summary>
        /// 投票选项
        /// </summary>
        public string vote
        {
            set { _vote = value; }
            get { return _vote; }
        }
        private string _votenum;

        /// <summary>
        /// 投票数
        /// </summary>
        public string votenum
        {
            set { _votenum = value; }
            get { return _votenum; }
        }
        private int _flag;

        /// <summary>
        /// 标识
        /// </summary>
        public int flag
        {
            set { _flag = value; }
            get { return _flag; }
        }

        /// <summary>
        /// votetype has no listed values in this class and starts at zero until set.
        /// </summary>
        private int _votetype;
        public int votetype
        {
            set { _votetype = value; }
            get { return _votetype; }
        }
    }
}
