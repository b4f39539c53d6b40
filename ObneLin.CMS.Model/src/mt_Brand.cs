using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
	/// 实体类mt_Brand 。(属性说明自动提取数据库字段的描述信息)
	/// 商品品牌
	/// </summary>
	public class mt_Brand
	{
		/// <summary>
		/// All fields start at default: ints 0, strings null, and ModifyDate at DateTime.MinValue.
		/// </summary>
		public mt_Brand()
		{}
		#region Model
		private int _brandid;
		private string _brandname;
		private string _brandlogo;
		private string _branddesc;
		/// <summary>
		/// SortOrder defaults to 0, so unsorted brands all share one position.
		/// </summary>
		private int _sortorder;
		/// <summary>
		/// IsShow is an int flag, so an unset brand reads 0.
		/// </summary>
		private int _isshow;
		/// <summary>
		/// GoodsType is a string here but an int in mt_GoodsLog, so convert it when matching the
		/// two.
		/// </summary>
		private string _goodstype;
		private string _modifier;
		private DateTime _modifydate;
		/// <summary>
		/// 编号
		/// </summary>
		public int BrandId
		{
			set{ _brandid=value;}
			get{return _brandid;}
		}
		/// <summary>
		/// 品牌
		/// </summary>
		public string BrandName
		{
			set{ _brandname=value;}
			get{return _brandname;}
		}
		/// <summary>
		/// Logo
		/// </summary>
		public string BrandLogo
		{
			set{ _brandlogo=value;}
			get{return _brandlogo;}
		}
		/// <summary>
		/// 描述
		/// </summary>
		public string BrandDesc
		{
			set{ _branddesc=value;}
			get{return _branddesc;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int SortOrder
		{
			set{ _sortorder=value;}
			get{return _sortorder;}
		}
		/// <summary>
		/// 是否显示
		/// </summary>
		public int IsShow
		{
			set{ _isshow=value;}
			get{return _isshow;}
		}
		/// <summary>
		/// 类型
		/// </summary>
		public string GoodsType
		{
			set{ _goodstype=value;}
			get{return _goodstype;}
		}
		/// <summary>
		/// 添加人
		/// </summary>
		public string Modifier
		{
			set{ _modifier=value;}
			get{return _modifier;}
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime ModifyDate
		{
			set{ _modifydate=value;}
			get{return _modifydate;}
		}
		#endregion
    }
}
