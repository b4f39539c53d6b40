/*
 * Models one goods extended-attribute row with integer identifiers and a string value, each
 * exposed through a plain get/set property over a private field with no validation.
 */
using System;

namespace ObneLin.CMS.Model
{
    //商品扩展属性表
    public class mt_GoodsAttr
    {
        /// <summary>
        /// 属性编号
        /// </summary>
        private Int32 _goods_attr_id;
        public Int32 goods_attr_id
        {
            get { return _goods_attr_id; }
            set { _goods_attr_id = value; }
        }

        /// <summary>
        /// 商品编号
        /// </summary>
        private Int32 _goods_id;
        /// <summary>
        /// goods_id here is Int32, so a value taken from T_Goods_Attr.goods_id, which is a string,
        /// has to be converted before it can be assigned.
        /// </summary>
        public Int32 goods_id
        {
            get { return _goods_id; }
            set { _goods_id = value; }
        }

        /// <summary>
        /// 扩展属性编号
        /// </summary>
        private Int32 _attr_id;
        public Int32 attr_id
        {
            get { return _attr_id; }
            set { _attr_id = value; }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        private string _attr_value;
        public string attr_value
        {
            get { return _attr_value; }
            set { _attr_value = value; }

        }

    }
}
