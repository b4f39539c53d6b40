/*
 * Holds one goods extended-attribute row as plain get/set properties over private fields, with no
 * validation or logic, so whatever a caller assigns is returned unchanged.
 */
using System;

namespace ObneLin.CMS.Model
{
    //商品扩展属性(启用)
    public class T_Goods_Attr
    {
        private Int32 _goods_attr_id;
        public Int32 goods_attr_id
        {
            get { return _goods_attr_id; }
            set { _goods_attr_id = value; }
        }

        /// <summary>
        /// goods_id is a string here, not Int32 as in mt_GoodsAttr, and reads as null until set.
        /// </summary>
        private string _goods_id;
        public string goods_id
        {
            get { return _goods_id; }
            set { _goods_id = value; }
        }

        private Int32 _attr_id;
        public Int32 attr_id
        {
            get { return _attr_id; }
            set { _attr_id = value; }
        }

        private string _attr_value;
        public string attr_value
        {
            get { return _attr_value; }
            set { _attr_value = value; }

        }

    }
}
