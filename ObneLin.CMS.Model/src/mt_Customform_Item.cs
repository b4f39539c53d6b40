/*
 * Describes one field of a custom form: its form ID, display name, field name, input type, default
 * value, prompt, preset options, size limit and two flags, plus an order number and an add time.
 * The [Serializable] attribute lets .NET serialization store or pass the object. That
 * serialization copies every private field here, since each is an int, nullable int, string or
 * DateTime. The properties read and write their fields with no checks.
 */
using System;

namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 自定义表单字段:自定义表单字段
	/// </summary>
	[Serializable]
	public class mt_Customform_Item
	{
		public mt_Customform_Item()
		{}
		#region Model
		private int _id;
		/// <summary>
		/// The explicit 0 is the same as the int default, so a new item has order zero until a
		/// caller sets orderid.
		/// </summary>
		private int _orderid=0;
		private int _formid;
		private string _itemname;
		private string _fieldname;
		private string _itemtype;
		private string _defaultvalue;
		private int _isnotnull;
		/// <summary>
		/// _itemsize is the only nullable field, so a missing size (null) can be told apart from a
		/// size of 0; readers of itemsize must handle null before using it as an int.
		/// </summary>
		private int? _itemsize;
		private int _islock;
		private string _prompt;
		/// <summary>
		/// _selectitem keeps the preset options in one string; this class does not split or check
		/// it.
		/// </summary>
		private string _selectitem;
		private DateTime _addtime;
		/// <summary>
		/// 编号
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int orderid
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		/// <summary>
		/// 表单ID
		/// </summary>
		public int formid
		{
			set{ _formid=value;}
			get{return _formid;}
		}
		/// <summary>
		/// 字段名称
		/// </summary>
		public string itemname
		{
			set{ _itemname=value;}
			get{return _itemname;}
		}
		/// <summary>
		/// 字段英文
		/// </summary>
		public string fieldname
		{
			set{ _fieldname=value;}
			get{return _fieldname;}
		}
		/// <summary>
		/// 输入类型
		/// </summary>
		public string itemtype
		{
			set{ _itemtype=value;}
			get{return _itemtype;}
		}
		/// <summary>
		/// 默认值
		/// </summary>
		public string defaultvalue
		{
			set{ _defaultvalue=value;}
			get{return _defaultvalue;}
		}
		/// <summary>
		/// 是否为空
		/// </summary>
		public int isnotnull
		{
			set{ _isnotnull=value;}
			get{return _isnotnull;}
		}
		/// <summary>
		/// 允许长度
		/// </summary>
		public int? itemsize
		{
			set{ _itemsize=value;}
			get{return _itemsize;}
		}
		/// <summary>
		/// 是否显示
		/// </summary>
		public int islock
		{
			set{ _islock=value;}
			get{return _islock;}
		}
		/// <summary>
		/// 输入字段提示文本
		/// </summary>
		public string prompt
		{
			set{ _prompt=value;}
			get{return _prompt;}
		}
		/// <summary>
		/// 预选项
		/// </summary>
		public string selectitem
		{
			set{ _selectitem=value;}
			get{return _selectitem;}
		}
		public DateTime addtime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		#endregion Model

	}
}
