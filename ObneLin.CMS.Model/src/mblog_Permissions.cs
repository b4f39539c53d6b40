/*
 * Carries one permission row: an integer PermissionID, its Description text and the CategoryID it
 * belongs to, each exposed as a plain get/set property over a private field. The integers default
 * to 0 and Description defaults to null.
 */
namespace ObneLin.CMS.Model
{
   /// <summary>
   /// 实体类mblog_Permissions 。(属性说明自动提取数据库字段的描述信息)
   /// </summary>
   public class mblog_Permissions
   {
       public mblog_Permissions()
       { }
       #region Model
       private int _permissionid;
       private string _description;
       private int _categoryid;
       public int PermissionID
       {
           set { _permissionid = value; }
           get { return _permissionid; }
       }
       public string Description
       {
           set { _description = value; }
           get { return _description; }
       }
       public int CategoryID
       {
           set { _categoryid = value; }
           get { return _categoryid; }
       }
       #endregion Model

    }
}
