<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="ObneLin.CMS.Web.Admin.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>ObneLin CMS 管理</title></head>
<body>
<h3>ObneLin CMS 管理 — 欢迎 <asp:Label ID="labUserName" runat="server" /></h3>
<table cellpadding="6"><tr valign="top">
<td><b>内容</b><br />
<a href="Airticle_Add.aspx">添加文章</a><br />
<a href="Article_List.aspx">文章管理</a><br />
<a href="class_list.aspx?ChannelID=1">分类管理</a><br />
<a href="Channel_List.aspx">频道管理</a><br />
<a href="SpecialList.aspx">专题管理</a><br />
<a href="search.aspx">搜索</a></td>
<td><b>广告与公告</b><br />
<a href="AdPlace.aspx">广告位</a><br />
<a href="AdList.aspx">广告管理</a><br />
<a href="PlacardList.aspx">公告管理</a><br />
<a href="FriendLink.aspx">友情链接</a><br />
<a href="FormList.aspx">自定义表单</a></td>
<td><b>图片与下载</b><br />
<a href="Photo/PhotoAlbums_Add.aspx">添加相册</a><br />
<a href="photo_list.aspx">相册管理</a><br />
<a href="DownLoad/Soft_Add.aspx">添加下载</a><br />
<a href="DownLoad/Soft.aspx">下载管理</a></td>
<td><b>模板与生成</b><br />
<a href="Template_List.aspx">模板管理</a><br />
<a href="FileManager.aspx">文件管理</a><br />
<a href="BuildHtml.aspx">生成静态页</a><br />
<a href="BuildIndex.aspx">生成首页</a><br />
<a href="SysCache.aspx">生成列表页</a><br />
<a href="../ArticleLabelMemo.aspx">标签代码</a></td>
<td><b>系统</b><br />
<a href="User/UserAdmin.aspx">管理员</a><br />
<a href="User/userPass.aspx">修改密码</a><br />
<a href="User/RoleAdmin.aspx">角色管理</a><br />
<a href="WebSite.aspx">站点管理</a><br />
<a href="SystemInfo/ServerProbe.aspx">服务器信息</a><br />
<a href="SystemInfo/FileSpace.aspx">空间占用</a><br />
<a href="db.aspx">数据替换</a><br />
<a href="weather_new.aspx">天气</a><br />
<a href="../main.aspx">空白页</a></td>
<td><b>商城</b><br />
<a href="goods/goods.aspx">商品管理</a><br />
<a href="goods/goods_add.aspx">添加商品</a><br />
<a href="goods/brand.aspx">品牌管理</a><br />
<a href="goods/attribute.aspx">商品属性</a><br />
<a href="goods/board_list.aspx">商城公告</a><br />
<a href="goods/ship/ShipModeList.aspx">配送方式</a><br />
<a href="../sm/mycms/OrderCart.aspx">代客下单(购物车)</a></td>
</tr></table>
<p><a href="logout.aspx">退出</a></p>
</body>
</html>
