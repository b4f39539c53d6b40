/*
 * Fills ASP.NET list controls either from two columns of a DataTable or from two parallel
 * comma-separated strings. The overload with a leading item reuses the DataTable overload, then
 * puts its extra item on top.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 列表控件绑定
    /// </summary>
    public static class Controls
    {
        /// <summary>
        /// 先放一项 firstValue/firstText, 再绑定 dt 的 valueField/textField
        /// </summary>
        public static void BindCtrl(string firstValue, string firstText, string valueField, string textField, DataTable dt, ListControl ctrl)
        {
            // Binding must come first: the DataTable overload clears the items, so an item
            // inserted before it would be lost.
            BindCtrl(valueField, textField, dt, ctrl);
            ctrl.Items.Insert(0, new ListItem(firstText, firstValue));
        }

        /// <summary>
        /// 绑定 dt 的 valueField/textField
        /// </summary>
        public static void BindCtrl(string valueField, string textField, DataTable dt, ListControl ctrl)
        {
            ctrl.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                ctrl.Items.Add(new ListItem(dr[textField].ToString(), dr[valueField].ToString()));
            }
        }

        /// <summary>
        /// 用逗号分隔的值和文本绑定
        /// </summary>
        public static void BindCtrl(string values, string texts, ListControl ctrl)
        {
            string[] v = values.Split(',');
            string[] t = texts.Split(',');
            ctrl.Items.Clear();
            for (int i = 0; i < v.Length; i++)
            {
                // The values decide the item count. Values "1,2,3" with texts "a,b" give a/1, b/2
                // and 3/3, and any surplus texts are ignored.
                ctrl.Items.Add(new ListItem(i < t.Length ? t[i] : v[i], v[i]));
            }
        }
    }
}
