using System;

namespace ObneLin.CMS.Model
{
    //客服操作日志
	public class mt_GoodsLog
	{
		/// <summary>
		/// Int fields default to 0, so an unset LogMode reads as the first listed mode, and an
		/// unset GoodsType reads as the first listed type.
		/// </summary>
		public mt_GoodsLog()
		{}
		#region Model
		private int _logid;
		private int _logtype;
		private string _loginfo;
		private string _username;
		private DateTime _operdate;
		private int _logmode;
		/// <summary>
		/// GoodsID is a string and may be null when it is not set.
		/// </summary>
		private string _goodsid;
		private string _userip;
		/// <summary>
		/// The GoodsType codes apply to this log only. mt_Brand keeps its GoodsType as a string.
		/// </summary>
		private int _goodstype;
		/// <summary>
		/// 编号
		/// </summary>
		public int LogID
		{
			set{ _logid=value;}
			get{return _logid;}
		}
        /// <summary>
		/// 记录类型
		/// </summary>
		public int LogType
		{
			set{ _logtype=value;}
			get{return _logtype;}
		}
		/// <summary>
		/// 日志内容
		/// </summary>
		public string LogInfo
		{
			set{ _loginfo=value;}
			get{return _loginfo;}
		}
		/// <summary>
		/// 操作员
		/// </summary>
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		/// <summary>
		/// 操作时间
		/// </summary>
		public DateTime OperDate
		{
			set{ _operdate=value;}
			get{return _operdate;}
		}
		/// <summary>
		/// 0:原貨 1：翻新1 2:翻新2
		/// </summary>
		public int LogMode
		{
			set{ _logmode=value;}
			get{return _logmode;}
		}
		/// <summary>
		/// 订单ID
		/// </summary>
		public string GoodsID
		{
			set{ _goodsid=value;}
			get{return _goodsid;}
		}
		/// <summary>
		/// 操作IP
		/// </summary>
		public string UserIP
		{
			set{ _userip=value;}
			get{return _userip;}
		}
		/// <summary>
		/// 0使用1电器2数码
		/// </summary>
		public int GoodsType
		{
			set{ _goodstype=value;}
			get{return _goodstype;}
		}
		#endregion

       
    }
}
