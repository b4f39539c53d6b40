using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
	/// 实体类mt_pic 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class mt_pic
	{
		/// <summary>
		/// The class is Serializable, so renaming or retyping fields changes the serialized form.
		/// </summary>
		public mt_pic()
		{}
		#region Model
		private int _id;
		private int _goods_type;
		/// <summary>
		/// goods_id is a string, while other classes key goods by int. Compare it as text or parse
		/// it first.
		/// </summary>
		private string _goods_id;
		private int _ischeck;
		/// <summary>
		/// up_data defaults to DateTime.MinValue until the upload time is set.
		/// </summary>
		private DateTime _up_data;
		private string _up_user;
		private string _title;
		private string _introduce;
		private string _url;
		private string _pic_name;
		/// <summary>
		/// An unset status reads 0, which the status comment gives as the reserved state.
		/// </summary>
		private int _status;
		/// <summary>
		/// ID
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 类型
		/// </summary>
		public int goods_type
		{
			set{ _goods_type=value;}
			get{return _goods_type;}
		}
		/// <summary>
		/// 商品ID
		/// </summary>
		public string goods_id
		{
			set{ _goods_id=value;}
			get{return _goods_id;}
		}
		/// <summary>
		/// 审核
		/// </summary>
		public int ischeck
		{
			set{ _ischeck=value;}
			get{return _ischeck;}
		}
		/// <summary>
		/// 上传时间
		/// </summary>
		public DateTime up_data
		{
			set{ _up_data=value;}
			get{return _up_data;}
		}
		/// <summary>
		/// 上传人
		/// </summary>
		public string up_user
		{
			set{ _up_user=value;}
			get{return _up_user;}
		}
		/// <summary>
		/// 图片标题
		/// </summary>
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		/// <summary>
		/// 图片简介
		/// </summary>
		public string introduce
		{
			set{ _introduce=value;}
			get{return _introduce;}
		}
		/// <summary>
		/// 图片URL
		/// </summary>
		public string url
		{
			set{ _url=value;}
			get{return _url;}
		}
		/// <summary>
		/// 图片文件名
		/// </summary>
		public string pic_name
		{
			set{ _pic_name=value;}
			get{return _pic_name;}
		}
		/// <summary>
		/// 等待领取1 已领取-1 保留0
		/// </summary>
		public int status
		{
			set{ _status=value;}
			get{return _status;}
		}
		#endregion
    }
}
