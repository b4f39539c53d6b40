/*
 * Holds one goods record: identifiers, a type, an order date range, a name, several decimal prices
 * and amounts, operator data, status and setting integers, point values, counters, a class id and
 * a sort value. Every property is a direct get/set over a private field; no price, date range or
 * status is checked or computed here.
 */
using System;

namespace ObneLin.CMS.Model
{
    public class mt_goods
    {
        private Int32 _goods_id;
        public Int32 goods_id
        {
            get { return _goods_id; }
            set { _goods_id = value; }
        }


        private string _com_id;
        public string com_id
        {
            get { return _com_id; }
            set { _com_id = value; }
        }


        private Int32 _goods_type;
        public Int32 goods_type
        {
            get { return _goods_type; }
            set { _goods_type = value; }
        }


        /// <summary>
        /// order_data_begin and order_data_end are independent non-nullable DateTime values: both
        /// read as DateTime.MinValue until set, and nothing here enforces that the begin value is
        /// not later than the end value.
        /// </summary>
        private DateTime _order_data_begin;
        public DateTime order_data_begin
        {
            get { return _order_data_begin; }
            set { _order_data_begin = value; }
        }


        private DateTime _order_data_end;
        public DateTime order_data_end
        {
            get { return _order_data_end; }
            set { _order_data_end = value; }
        }


        private string _goods_name;
        public string goods_name
        {
            get { return _goods_name; }
            set { _goods_name = value; }
        }


        /// <summary>
        /// normal_price, vip_price and child_price are decimal, so an amount such as 19.90 keeps
        /// its two decimal places exactly, and each defaults to 0; negative values are not
        /// rejected.
        /// </summary>
        private decimal _normal_price;
        public decimal normal_price
        {
            get { return _normal_price; }
            set { _normal_price = value; }
        }


        private decimal _vip_price;
        public decimal vip_price
        {
            get { return _vip_price; }
            set { _vip_price = value; }
        }


        private decimal _child_price;
        public decimal child_price
        {
            get { return _child_price; }
            set { _child_price = value; }
        }


        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }


        /// <summary>
        /// oper_data is a DateTime defaulting to DateTime.MinValue; oper_id and com_id are strings,
        /// while goods_id is Int32.
        /// </summary>
        private DateTime _oper_data;
        public DateTime oper_data
        {
            get { return _oper_data; }
            set { _oper_data = value; }
        }


        private Int32 _status;
        public Int32 status
        {
            get { return _status; }
            set { _status = value; }
        }


        private Int32 _book;
        public Int32 book
        {
            get { return _book; }
            set { _book = value; }
        }


        /// <summary>
        /// balance_type and balance_price are stored separately; no code here selects or applies
        /// the price by type.
        /// </summary>
        private Int32 _balance_type;
        public Int32 balance_type
        {
            get { return _balance_type; }
            set { _balance_type = value; }
        }


        private decimal _balance_price;
        public decimal balance_price
        {
            get { return _balance_price; }
            set { _balance_price = value; }
        }


        private Int32 _special;
        public Int32 special
        {
            get { return _special; }
            set { _special = value; }
        }


        private Int32 _brand;
        public Int32 brand
        {
            get { return _brand; }
            set { _brand = value; }
        }


        private Int32 _assume;
        public Int32 assume
        {
            get { return _assume; }
            set { _assume = value; }
        }


        /// <summary>
        /// surface, express and ems are decimal amounts defaulting to 0 and stored as given.
        /// </summary>
        private decimal _surface;
        public decimal surface
        {
            get { return _surface; }
            set { _surface = value; }
        }


        private decimal _express;
        public decimal express
        {
            get { return _express; }
            set { _express = value; }
        }


        private decimal _ems;
        public decimal ems
        {
            get { return _ems; }
            set { _ems = value; }
        }


        private string _pym;
        public string pym
        {
            get { return _pym; }
            set { _pym = value; }
        }


        /// <summary>
        /// points_card and points_tour are decimal rather than integer, so fractional values are
        /// kept as assigned.
        /// </summary>
        private decimal _points_card;
        public decimal points_card
        {
            get { return _points_card; }
            set { _points_card = value; }
        }


        private decimal _points_tour;
        public decimal points_tour
        {
            get { return _points_tour; }
            set { _points_tour = value; }
        }


        /// <summary>
        /// hits and weight are Int32 with no bound check beyond the Int32 range itself.
        /// </summary>
        private Int32 _hits;
        public Int32 hits
        {
            get { return _hits; }
            set { _hits = value; }
        }
        private Int32 _weight;
        public Int32 weight
        {
            get { return _weight; }
            set { _weight = value; }
        }


        private Int32 _classid;
        public Int32 classid
        {
            get { return _classid; }
            set { _classid = value; }
        }

        /// <summary>
        /// isbest and sort are declared int, the same type as the Int32 used elsewhere; sort reads
        /// 0 until set, so every record never assigned a sort value shares 0.
        /// </summary>
        private int _isbest;
        public int isbest
        {
            get { return _isbest; }
            set { _isbest = value; }
        }

        private int _sort;
        public int sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

    }

}
