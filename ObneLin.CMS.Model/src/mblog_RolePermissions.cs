/*
 * Pairs a RoleID with a PermissionID, one instance per role-to-permission link. Both properties
 * are plain get/set wrappers, and both default to 0.
 */
namespace ObneLin.CMS.Model
{
   /// <summary>
   /// 实体类mblog_RolePermissions 。(属性说明自动提取数据库字段的描述信息)
   /// </summary>
   public class mblog_RolePermissions
   {
       public mblog_RolePermissions()
       { }
       #region Model
       private int _roleid;
       private int _permissionid;
       public int RoleID
       {
           set { _roleid = value; }
           get { return _roleid; }
       }
       public int PermissionID
       {
           set { _permissionid = value; }
           get { return _permissionid; }
       }
       #endregion Model

   }
}
