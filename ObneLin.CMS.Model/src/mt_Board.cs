/*
 * Holds one announcement record (id, title, content, an add time, an end time and a class ID) as
 * private fields behind plain get/set properties with no validation.
 */
using System;

namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 首页公告
	/// </summary>
	public class mt_board
	{
		public mt_board()
		{}
		#region Model
		private int _id;
		private string _title;
		private string _content;
        private DateTime _addtime;
		/// <summary>
		/// EndDate is stored independently of AddTime; nothing here keeps it later than AddTime,
		/// and both start at DateTime.MinValue.
		/// </summary>
		private DateTime _enddate;
		/// <summary>
		/// _classid is a string while id is an int, so comparing or copying between them needs
		/// conversion.
		/// </summary>
		private string _classid;
		/// <summary>
		/// 公告ID
		/// </summary>
		public int id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 公告标题
		/// </summary>
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		/// <summary>
		/// 公告主题
		/// </summary>
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		/// <summary>
		/// 公告添加时间
		/// </summary>
		public DateTime AddTime
		{
			set{ _addtime=value;}
			get{return _addtime;}
		}
		/// <summary>
		/// 公告结束时间
		/// </summary>
		public DateTime EndDate
		{
			set{ _enddate=value;}
			get{return _enddate;}
		}
		public string classid
		{
			set{ _classid=value;}
			get{return _classid;}
		}
        
		#endregion Model

	}
}
