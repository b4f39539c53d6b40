using System;

namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 实体类mt_BrandClass 。(属性说明自动提取数据库字段的描述信息)
	/// 品牌分类
	/// </summary>
	public class mt_BrandClass
	{
		public mt_BrandClass()
		{}
		#region Model
		/// <summary>
		/// This class links one brand to one goods class by ID. Both IDs default to 0 until they
		/// are set.
		/// </summary>
		private int _id;
		private int _brandid;
		private int _classid;
		/// <summary>
		/// An unset CreateDateTime reads as DateTime.MinValue, not the insert time.
		/// </summary>
		private DateTime _createdatetime;
		/// <summary>
		/// 编号
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 品牌编号
		/// </summary>
		public int BrandID
		{
			set{ _brandid=value;}
			get{return _brandid;}
		}
		/// <summary>
		/// 商品分类编号
		/// </summary>
		public int ClassID
		{
			set{ _classid=value;}
			get{return _classid;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateDateTime
		{
			set{ _createdatetime=value;}
			get{return _createdatetime;}
		}
		#endregion Model

	}
}
