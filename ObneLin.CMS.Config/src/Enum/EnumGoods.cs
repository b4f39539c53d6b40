/*
 * Groups the numeric codes for orders, payment, shipping, users, notices and content categories as
 * nested int enums inside one holder class. Most of these enums start at 1 and count up by one, so
 * each member converts to a fixed number; for example, OrderStatus.交易成功 is 7. A few start at 0 or
 * skip numbers. Inserting, removing or reordering a member shifts every implicit value after it
 * and changes which name a given number maps to.
 */
using System;

namespace ObneLin.CMS.Config.Enum
{
    /// <summary>
    /// ShipStatus runs from 1 to 7 and then puts 物流失败 at 99. LoginType runs from 0 to 6 and gives
    /// 访客 the value 8, so 7 has no name. boardType sets 文体工艺 = 9, which makes 服饰鞋帽 10, and places
    /// 目录销售 at 7, so 6 and 8 have no name. In UserType, 访客 = 8 agrees with the implicit count from
    /// 1. boolvalue lists 1 before 0, and default(boolvalue) is unischecked. Casting an unnamed
    /// number such as 8 to ShipStatus does not throw, but Enum.IsDefined returns false for it.
    /// </summary>
    public class EnumGoods
    {
        /// <summary>
        /// The empty public constructor allows instances, but every member is a nested enum reached
        /// through the type name; for example, EnumGoods.OrderStatus.已确认 is 2. Names that appear in
        /// both boardType and newclass have the same numbers in both: 食品 2, 美容化妆 3, 手机数码 4, 虚拟商品 5,
        /// 目录销售 7, 文体工艺 9, 服饰鞋帽 10. Value 1 names 商城公告 in one and 旅游 in the other.
        /// </summary>
        public EnumGoods() { }

        #region 类型定义

        /// <summary>确认方式</summary>
        public enum ComfirmType : int {
            /// <summary>短信</summary>
            短信 = 1,
            /// <summary>传真</summary>
            传真 = 2,
            /// <summary>电话</summary>
            电话 = 3,
            /// <summary>mail</summary>
            mail = 4
        }

        /// <summary>订单优先级</summary>
        public enum OrderLevel : int {
            /// <summary>一般</summary>
            一般 = 1,
            /// <summary>紧急</summary>
            紧急,
            /// <summary>非常紧急</summary>
            非常紧急
        }

        /// <summary>商品余额单位</summary>
        public enum GoodBalanceType : int {
            /// <summary>金额</summary>
            金额 = 0,
            /// <summary>百分比</summary>
            百分比 = 1
        }

        /// <summary>订单来源</summary>
        public enum OrderFrom : int {
            /// <summary>座席预订</summary>
            座席预订 = 1,
            /// <summary>网上预订</summary>
            网上预订,
            /// <summary>手机预订</summary>
            手机预订,
            /// <summary>WAP预定</summary>
            WAP预定
        }

        /// <summary>登录方式</summary>
        public enum LoginType : int {
            /// <summary>商城网站</summary>
            百事购网站 = 0,
            /// <summary>E家卡登录</summary>
            E家卡 = 1,
            /// <summary>商旅卡登录</summary>
            商旅卡,
            /// <summary>座席登录</summary>
            座席,
            /// <summary>手机登录</summary>
            手机,
            /// <summary>网厅跳转</summary>
            网厅跳转,
            /// <summary>中小企业ERP跳转</summary>
            中小企业跳转,
            /// <summary>访客登录</summary>
            访客 = 8
        }

        /// <summary>短信发送对象</summary>
        public enum SmsToPerson : int {
            /// <summary>付款人</summary>
            付款人 = 1,
            /// <summary>卖家</summary>
            卖家,
            /// <summary>商城仓储</summary>
            商城仓储,
            /// <summary>收货人</summary>
            收货人
        }

        /// <summary>订单状态</summary>
        public enum OrderStatus : int {
            /// <summary>未确认</summary>
            未确认 = 1,
            /// <summary>已确认</summary>
            已确认,
            /// <summary>取消</summary>
            取消,
            /// <summary>作废</summary>
            作废,
            ///<summary>退货申请</summary>
            退货申请中,
            ///<summary>退货</summary>
            退货,
            ///<summary>交易成功</summary>
            交易成功
        }

        /// <summary>发货状态</summary>
        public enum ShipStatus : int {
            /// <summary>未发货</summary>
            未发货 = 1,
            /// <summary>等待卖家发货</summary>
            等待卖家发货,
            /// <summary>备货中</summary>
            备货中,
            /// <summary>通知配送</summary>
            通知配送,
            /// <summary>已发货</summary>
            已发货,
            /// <summary>已签收</summary>
            已签收,
            /// <summary>收到退货</summary>
            收到退货,
            ///<summary>物流失败</summary>
            物流失败 = 99
        }

        /// <summary>支付状态</summary>
        public enum PayStatus : int {
            /// <summary>未付款</summary>
            未付款 = 1,
            /// <summary>等待买家支付</summary>
            等待买家支付,
            /// <summary>已付款</summary>
            已付款
        }

        /// <summary>支付方式</summary>
        public enum PayType : int {
            /// <summary>网上支付</summary>
            网上支付 = 1,
            /// <summary>线下支付</summary>
            线下支付 = 2,
            /// <summary>目录卡支付</summary>
            目录卡支付 = 3,
            /// <summary>商旅卡积分支付</summary>
            商旅卡积分支付 = 4,
            /// <summary>俱乐部卡积分支付</summary>
            天翼客户俱乐部卡积分支付 = 5
        }

        /// <summary>会员类型</summary>
        public enum UserType : int {
            /// <summary>个人</summary>
            个人 = 1,
            /// <summary>商城商家</summary>
            百事购商家,
            /// <summary>门票商家</summary>
            门票商家,
            /// <summary>物流公司</summary>
            物流公司,
            /// <summary>积分商家</summary>
            积分商家,
            /// <summary>联盟商家</summary>
            号百联盟商家,
            /// <summary>政企订票签约单位</summary>
            政企订票签约单位,
            /// <summary>访客</summary>
            访客 = 8
        }

        /// <summary>订单类型</summary>
        public enum OrderType : int {
            /// <summary>手工单</summary>
            手工单 = 1,
            /// <summary>正常单</summary>
            正常单,
            /// <summary>担保单</summary>
            担保单
        }

        /// <summary> 运送方式 </summary>
        public enum cariage_type : int
        {
            /// <summary>EMS</summary>
            EMS = 1,
            /// <summary>快递</summary>
            快递,
            /// <summary>平邮</summary>
            平邮,
            /// <summary>卖家承担运费</summary>
            卖家承担运费,
            /// <summary>买家承担运费</summary>
            买家承担运费,
            /// <summary>商家自动处理</summary>
            商家自动处理
        }

        /// <summary>商城公告栏目</summary>
        public enum boardType : int
        {
            /// <summary>商城公告</summary>
            商城公告 = 1,
            /// <summary>食品</summary>
            食品,
            /// <summary>美容化妆</summary>
            美容化妆,
            /// <summary>手机数码</summary>
            手机数码,
            /// <summary>虚拟商品</summary>
            虚拟商品,
            /// <summary>文体工艺</summary>
            文体工艺 = 9,
            /// <summary>服饰鞋帽</summary>
            服饰鞋帽,
            /// <summary>目录销售</summary>
            目录销售 = 7
        }

        /// <summary> 日志类型 </summary>
        public enum LogRecordType : int
        {
            /// <summary>普通日志</summary>
            普通日志 = 1,
            /// <summary>回访记录</summary>
            回访记录 = 2
        }

        /// <summary>栏目类型</summary>
        public enum channel : int
        {
            ///<name>新闻</name>
            新闻 = 1,
            ///<name>图片</name>
            图片,
            ///<name>下载</name>
            下载,
            ///<name>商城</name>
            商城,
            ///<name>考试</name>
            考试
        }

        /// <summary>商城栏目</summary>
        public enum newclass : int
        {
            ///<name>旅游</name>
            旅游 = 1,
            ///<name>食品</name>
            食品,
            ///<name>美容化妆</name>
            美容化妆,
            ///<name>手机数码</name>
            手机数码,
            ///<name>虚拟商品</name>
            虚拟商品,
            ///<name>首页落款</name>
            首页落款,
            ///<name>目录销售</name>
            目录销售,
            ///<name>单位付款</name>
            单位付款,
            ///<name>文体工艺</name>
            文体工艺,
            ///<name>服饰鞋帽</name>
            服饰鞋帽,
            ///<name>联盟商家</name>
            号百联盟商家
        }

        /// <summary>types类型</summary>
        public enum type : int
        {
            ///<name>系统管理员</name>
            system = 0,
            ///<name>文章管理员</name>
            article = 1
        }

        /// <summary>status状态</summary>
        public enum status : int
        {
            ///<name>未审核</name>
            nocheck = 0,
            ///<name>已审</name>
            check = 1,
            ///<name>已撤稿</name>
            cancel = 2
        }

        /// <summary>boolvalue类型</summary>
        public enum boolvalue : int
        {
            ///<name>是</name>
            ischecked = 1,
            ///<name>否</name>
            unischecked = 0
        }
        #endregion
    }
}
