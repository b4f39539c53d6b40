/*
 * Holds one special-topic category record, and each property passes straight through to its
 * private field with no validation. The class declares no constructor and no field initializers,
 * so ClassID and OrderID start at 0, the strings start at null and AddDate starts at
 * DateTime.MinValue until they are assigned.
 */
using System;

namespace ObneLin.CMS.Model
{
	public class T_SpecialClass
	{
		#region 成员变量================
		private int _classid;
		private string _classname;
        private string _note;
        /// <summary>
        /// TemplateID is stored as a string, so whatever text is assigned is returned unchanged,
        /// with no numeric parsing.
        /// </summary>
        private string _templateid;
        private int _orderid;
		private DateTime _adddate;
		#endregion

		#region 属性================

		/// <summary>
		/// *专题编号
		/// </summary>
        public int ClassID
		{
			get{return _classid;}
			set{_classid = value;}
		}
        /// <summary>
        /// *大类栏目名称
        /// </summary>
		public string ClassName
		{
			get{return _classname;}
			set{_classname = value;}
		}
        /// <summary>
        /// *专题说明
        /// </summary>
        public string Note
		{
            get { return _note; }
            set { _note = value; }
		}
		/// <summary>
		/// *模板ID
		/// </summary>
        public string TemplateID
		{
			get{return _templateid;}
			set{_templateid = value;}
		}
        public int OrderID
		{
			get{return _orderid;}
			set{_orderid = value;}
		}
        /// <summary>
        /// *专题添加时间
        /// </summary>
        public DateTime AddDate
		{
			get{return _adddate;}
			set{_adddate = value;}
		}
		#endregion
	}
}
