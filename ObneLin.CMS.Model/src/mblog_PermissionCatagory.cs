/*
 * Holds a content category ID with its description as a plain mutable object; neither property
 * checks its value, so CategoryID starts at zero and Description at null until set.
 */
namespace ObneLin.CMS.Model
{
    public class mblog_PermissionCatagory
    {
        private int _categoryid;

        /// <summary>
        /// 内容分类的ID
        /// </summary>

        public int CategoryID
        {
            set { _categoryid = value; }
            get { return _categoryid; }
        }

        private string _description;

        /// <summary>
        /// 描述
        /// </summary>

        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }

    }
}
