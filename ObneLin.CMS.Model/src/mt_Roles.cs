/*
 * Holds one role row, a numeric RoleID and its Description, through plain get/set properties.
 * RoleID defaults to 0 and Description defaults to null.
 */
namespace ObneLin.CMS.Model
{
    /// <summary>
    /// Roles:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class mt_Roles	
    {
        public mt_Roles()
		{}
		#region Model
        private int _roleid;
        private string _description;
        public int RoleID
        {
            set{ _roleid=value;}
            get{return _roleid;}
        }
        public string Description
        {
            set{ _description=value;}
            get{return _description;}
        }
		#endregion Model

	}
}
