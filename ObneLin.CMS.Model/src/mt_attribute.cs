/*
 * Holds one attribute definition as six plain get/set properties whose names keep the snake_case
 * spelling of their fields. Nothing is validated.
 */
namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 扩展项属性表
    /// </summary>
    public class mt_attribute
    {
        public mt_attribute()
		{}
		#region Model
		private int _attr_id;
		private string _attr_name;
		private int _attr_input_type;
		private int _attr_type;
		/// <summary>
		/// attr_values is a single string that the class neither splits nor checks, so any list
		/// format inside it is left to the code that reads it.
		/// </summary>
		private string _attr_values;
		/// <summary>
		/// sort_order reads 0 until set, so entries that were never given an order all share the
		/// value 0.
		/// </summary>
		private int _sort_order;
		public int attr_id
		{
			set{ _attr_id=value;}
			get{return _attr_id;}
		}
		public string attr_name
		{
			set{ _attr_name=value;}
			get{return _attr_name;}
		}
		public int attr_input_type
		{
			set{ _attr_input_type=value;}
			get{return _attr_input_type;}
		}
		public int attr_type
		{
			set{ _attr_type=value;}
			get{return _attr_type;}
		}
		public string attr_values
		{
			set{ _attr_values=value;}
			get{return _attr_values;}
		}
		public int sort_order
		{
			set{ _sort_order=value;}
			get{return _sort_order;}
		}
		#endregion Model

	}
}
