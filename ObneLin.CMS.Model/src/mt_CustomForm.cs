/*
 * Holds the definition of one custom form: its name, the table name it is tied to, a description,
 * a template string and a status. Each property stores and returns its field unchanged, ID
 * defaults to 0 and the strings default to null. The Serializable attribute lets runtime
 * serializers copy the private fields.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 实体类mt_CustomForm 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class mt_CustomForm
    {
        public mt_CustomForm()
        { }
        #region Model
        private int _id;
        private string _formname;
        private string _tablename;
        private string _description;
        private string _template;
        /// <summary>
        /// Status is nullable, so an unset status reads as null instead of 0.
        /// </summary>
        private int? _status;
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        public string FormName
        {
            set { _formname = value; }
            get { return _formname; }
        }
        public string TableName
        {
            set { _tablename = value; }
            get { return _tablename; }
        }
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        public string Template
        {
            set { _template = value; }
            get { return _template; }
        }
        public int? Status
        {
            set { _status = value; }
            get { return _status; }
        }
        #endregion Model
    }
}
