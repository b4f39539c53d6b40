/*
 * Stores and reads photo records through SqlHelper, and also watermarks image files on disk. Add,
 * Delete, Delete2, GetList(strWhere) and GetListByTop work on t_photo. Update, GetModel, ShowInfo,
 * the three-argument GetList, UpdateFileName and GetPhotoCount use blog_photo. UpdatePage writes
 * album covers to t_photoalbums, and GetCatagory reads blog_catagory. Text values are mostly bound
 * as parameters with null turned into an empty string, while numbers, dates and filter conditions
 * go straight into the SQL text. makewaterimage does not touch the database: it draws a caption,
 * blends a watermark bitmap into the source image and then replaces the source file with the
 * result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using System.Drawing;
using System.IO;
using ObneLin.CMS.Model;
using log4net;


namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:st_photo
    /// </summary>
    public class st_photo
    {
        /// <summary>
        /// Shared connection string, read once from the SQLConnString appSettings key.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];

        public st_photo()
        { }

        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(mt_photo model)
        {
            // Builds the t_photo INSERT; the identity query is appended only at execution time
            // below.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_photo(");
            strSql.Append("albumsid,Title,Content,PostDate,IpAddress,TotalViews,FileName,fname,filepath,fileext,filesize,photo_width,photo_height,imgfile,simgfile,siteid");
            strSql.Append(")");
            strSql.Append(" values (");
            // AlbumsID, PostDate and filesize are written as quoted literals, and PostDate uses
            // DateTime's default ToString, so its text follows the current culture's date format.
            strSql.Append("'" + model.AlbumsID + "',");
            strSql.Append("@Title,");
            strSql.Append("@Content,");
            strSql.Append("'" + model.PostDate + "',");
            strSql.Append("@IpAddress,");
            strSql.Append(model.TotalViews + ",");
            strSql.Append("@FileName,");
            strSql.Append("@fname,");
            strSql.Append("@filepath,");
            strSql.Append("@fileext,");
            strSql.Append("'" + model.filesize + "',");
            strSql.Append("@photo_width,");
            strSql.Append("@photo_height,");
            strSql.Append("@imgfile,");
            strSql.Append("@simgfile,");
            strSql.Append("@siteid");
            strSql.Append(")");
            // photo_width, photo_height and SiteID are bound as strings like the other text
            // fields, each with null replaced by an empty string.
            SqlParameter[] parameters = {
                new SqlParameter("@Title", model.Title ?? ""),
                new SqlParameter("@Content", model.Content ?? ""),
                new SqlParameter("@IpAddress", model.IpAddress ?? ""),
                new SqlParameter("@FileName", model.FileName ?? ""),
                new SqlParameter("@fname", model.fname ?? ""),
                new SqlParameter("@filepath", model.filepath ?? ""),
                new SqlParameter("@fileext", model.fileext ?? ""),
                new SqlParameter("@photo_width", model.photo_width ?? ""),
                new SqlParameter("@photo_height", model.photo_height ?? ""),
                new SqlParameter("@imgfile", model.ImgFile ?? ""),
                new SqlParameter("@simgfile", model.sImgFile ?? ""),
                new SqlParameter("@siteid", model.SiteID ?? "")
            };
            int id = 0;
            try
            {
                // Appending select @@identity makes ExecuteScalar return the new row's identity,
                // which Convert.ToInt32 turns into the returned id.
                id = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString()+" select  @@identity", parameters));
            }
            catch (SqlException e)
            {
                // Only SqlException is rewrapped, as a plain Exception carrying just its message;
                // other exceptions, such as a failed conversion, pass through unchanged.
                throw new Exception(e.Message);
            }
            return id;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(mt_photo model)
        {
            // Writes to blog_photo, not t_photo, and matches PostID against model.ID. Flags and
            // counters go into the text as bare numbers, and IsTop and filesize as quoted
            // literals.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update blog_photo set ");
            strSql.Append("Title=@Title,");
            strSql.Append("Content=@Content,");
            strSql.Append("Author=@Author,");
            strSql.Append("UserID=" + model.UserID + ",");
            strSql.Append("PostDate='" + model.PostDate + "',");
            strSql.Append("ClassID=" + model.ClassID + ",");
            strSql.Append("IpAddress=@IpAddress,");
            strSql.Append("IsHide=" + model.IsHide + ",");
            strSql.Append("IsComment=" + model.IsComment + ",");
            strSql.Append("catagoryid=" + model.catagoryid + ",");
            strSql.Append("TotalViews=" + model.TotalViews + ",");
            strSql.Append("IsTop='" + model.IsTop + "',");
            strSql.Append("FileName=@FileName,");
            strSql.Append("CommentHits=" + model.CommentHits + ",");
            strSql.Append("type=" + model.type + ",");
            strSql.Append("fname=@fname,");
            strSql.Append("TagID=@TagID,");
            strSql.Append("TagName=@TagName,");
            strSql.Append("classname=@classname,");
            strSql.Append("isbest=" + model.isbest + ",");
            strSql.Append("ischeck=" + model.ischeck + ",");
            strSql.Append("filepath=@filepath,");
            strSql.Append("fileext=@fileext,");
            strSql.Append("filesize='" + model.filesize + "',");
            strSql.Append("photo_width=@photo_width,");
            strSql.Append("photo_height=@photo_height,");
            strSql.Append("catagoryname=@catagoryname");
            strSql.Append(" where PostID=" + model.ID);
            // Binds fourteen text values, TagID among them, each with null turned into an empty
            // string.
            SqlParameter[] parameters = {
                new SqlParameter("@Title", model.Title ?? ""),
                new SqlParameter("@Content", model.Content ?? ""),
                new SqlParameter("@Author", model.Author ?? ""),
                new SqlParameter("@IpAddress", model.IpAddress ?? ""),
                new SqlParameter("@FileName", model.FileName ?? ""),
                new SqlParameter("@fname", model.fname ?? ""),
                new SqlParameter("@TagID", model.TagID ?? ""),
                new SqlParameter("@TagName", model.TagName ?? ""),
                new SqlParameter("@classname", model.classname ?? ""),
                new SqlParameter("@filepath", model.filepath ?? ""),
                new SqlParameter("@fileext", model.fileext ?? ""),
                new SqlParameter("@photo_width", model.photo_width ?? ""),
                new SqlParameter("@photo_height", model.photo_height ?? ""),
                new SqlParameter("@catagoryname", model.catagoryname ?? "")
            };
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch (SqlException E)
            {
                throw new Exception(E.Message);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete t_photo ");
            // Removes every t_photo row whose albumsid equals the argument, so all photos of that
            // album go at once; Delete2 removes a single row by its id.
            strSql.Append(" where albumsid=" + ID);
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (SqlException E)
            {
                throw new Exception(E.Message);
            }
        }
        public void Delete2(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete t_photo ");
            // Matches the primary id column, so at most the one photo with that id is removed; an
            // unknown id deletes nothing.
            strSql.Append(" where id=" + ID);
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (SqlException E)
            {
                throw new Exception(E.Message);
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public mt_photo GetModel(int PostID)
        {

            // Reads from blog_photo by PostID; the model's ID is set from the argument, and the
            // model is dropped in favour of null when no row comes back.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from blog_photo ");
            strSql.Append(" where PostID=" + PostID + "");
            mt_photo model = new mt_photo();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            model.ID = PostID;
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                model.Author = ds.Tables[0].Rows[0]["Author"].ToString();
                // Guarded fields skip parsing when the column is NULL, because DBNull.ToString()
                // is empty, and keep the model's default value.
                if (ds.Tables[0].Rows[0]["UserID"].ToString() != "")
                {
                    model.UserID = int.Parse(ds.Tables[0].Rows[0]["UserID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PostDate"].ToString() != "")
                {
                    model.PostDate = DateTime.Parse(ds.Tables[0].Rows[0]["PostDate"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ClassID"].ToString() != "")
                {
                    model.ClassID = int.Parse(ds.Tables[0].Rows[0]["ClassID"].ToString());
                }
                model.IpAddress = ds.Tables[0].Rows[0]["IpAddress"].ToString();
                if (ds.Tables[0].Rows[0]["IsHide"].ToString() != "")
                {
                    model.IsHide = int.Parse(ds.Tables[0].Rows[0]["IsHide"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsComment"].ToString() != "")
                {
                    model.IsComment = int.Parse(ds.Tables[0].Rows[0]["IsComment"].ToString());
                }
                if (ds.Tables[0].Rows[0]["catagoryid"].ToString() != "")
                {
                    model.catagoryid = int.Parse(ds.Tables[0].Rows[0]["catagoryid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["TotalViews"].ToString() != "")
                {
                    model.TotalViews = int.Parse(ds.Tables[0].Rows[0]["TotalViews"].ToString());
                }
                // IsTop has no empty check, so the column must hold a number or Convert.ToInt32
                // throws FormatException.
                model.IsTop = Convert.ToInt32(ds.Tables[0].Rows[0]["IsTop"].ToString());
                model.FileName = ds.Tables[0].Rows[0]["FileName"].ToString();
                if (ds.Tables[0].Rows[0]["CommentHits"].ToString() != "")
                {
                    model.CommentHits = int.Parse(ds.Tables[0].Rows[0]["CommentHits"].ToString());
                }
                if (ds.Tables[0].Rows[0]["type"].ToString() != "")
                {
                    model.type = int.Parse(ds.Tables[0].Rows[0]["type"].ToString());
                }
                model.fname = ds.Tables[0].Rows[0]["fname"].ToString();
                model.TagID = ds.Tables[0].Rows[0]["TagID"].ToString();
                model.TagName = ds.Tables[0].Rows[0]["TagName"].ToString();
                model.classname = ds.Tables[0].Rows[0]["classname"].ToString();
                if (ds.Tables[0].Rows[0]["isbest"].ToString() != "")
                {
                    model.isbest = int.Parse(ds.Tables[0].Rows[0]["isbest"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ischeck"].ToString() != "")
                {
                    model.ischeck = int.Parse(ds.Tables[0].Rows[0]["ischeck"].ToString());
                }
                model.filepath = ds.Tables[0].Rows[0]["filepath"].ToString();
                model.fileext = ds.Tables[0].Rows[0]["fileext"].ToString();
                // filesize is converted without a check too, and must therefore be numeric.
                model.filesize = Convert.ToInt32(ds.Tables[0].Rows[0]["filesize"].ToString());
                model.photo_width = ds.Tables[0].Rows[0]["photo_width"].ToString();
                model.photo_height = ds.Tables[0].Rows[0]["photo_height"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from t_photo ");
            // strWhere is a raw SQL condition, blank for all rows; results are ordered by id.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by id ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListByTop(string strWhere, int n)
        {
            StringBuilder strSql = new StringBuilder();
            // n goes straight into TOP, so 0 yields an empty result; ordering is by ID.
            strSql.Append("select top " + n + " * from t_photo ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by ID ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 功能:照片首页--向下兼容
        /// </summary>
        public DataSet ShowInfo(int n, int classid, int catagoryid, int date, int orders)
        {
            //参数说明：个数，班级id,目录id,日期，排序
            StringBuilder strSql = new StringBuilder();
            // n = 0 drops TOP entirely. The where 1=1 lets each optional filter below begin with
            // and, whichever of them are added.
            if (n == 0)
                strSql.Append("select * from blog_photo where 1=1 ");
            else
                strSql.Append("select top " + n + " * from blog_photo where 1=1  ");
            // classid and catagoryid of 0 mean no filter on that column.
            if (classid != 0) { strSql.Append(" and  classid=" + classid); }
            if (catagoryid != 0) { strSql.Append(" and  catagoryid=" + catagoryid); }
            // Today's bounds as text, used only when date is 1.
            String dt1 = System.DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00";
            String dt2 = System.DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59";
            // date 2, 3 and 4 compare against today's midnight minus seven days, one month or one
            // year, formatted by DateTime's default ToString; 0 or any other value adds no date
            // filter.
            if (date == 1) { strSql.Append(" and postdate >'" + dt1 + "' and postdate<='" + dt2 + "'"); }   //今天
            else if (date == 2) { strSql.Append(" and postdate >'" + System.DateTime.Today.AddDays(-7) + "'"); }   //最近一周
            else if (date == 3) { strSql.Append(" and postdate >'" + System.DateTime.Today.AddMonths(-1) + "'"); }   //最近一月
            else if (date == 4) { strSql.Append(" and postdate >'" + System.DateTime.Today.AddYears(-1) + "'"); }    //最近一年
            else if (date == 0) { strSql.Append(""); }    //所有
            // orders 1 sorts newest first, 2 by views; any other value adds no ORDER BY. Example:
            // n=10, classid=3, catagoryid=0, date=0, orders=2 gives select top 10 * from
            // blog_photo where 1=1 and classid=3 order by totalviews desc.
            if (orders == 1)   //分类时间排序
            { strSql.Append(" order by postdate desc"); }
            else if (orders == 2)   //点击率排序
            { strSql.Append(" order by totalviews desc"); }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(int intOrder, int ListCount, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // ListCount 0 means no TOP limit, while any other value limits the row count.
            if (ListCount != 0)
            {
                strSql.Append("select top " + ListCount.ToString() + " * from blog_photo ");
            }
            else
            {
                strSql.Append("select * from blog_photo ");
            }
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // intOrder 1 sorts by views; 0 and every other value sort by postid descending.
            switch (intOrder)
            {
                case 0:
                    strSql.Append(" order by postid desc  ");
                    break;
                case 1:
                    strSql.Append(" order by totalviews desc  ");
                    break;
                default:
                    strSql.Append(" order by postid desc");
                    break;

            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 功能:根据相册编号更新相册封面
        /// </summary>
        public void UpdatePage(int albumsid, string imgfile, string simgfile)
        {
            StringBuilder strSql = new StringBuilder();
            // Sets both cover image paths on the t_photoalbums row whose id is albumsid.
            strSql.Append("update t_photoalbums set imgfile=@imgfile,simgfile=@simgfile");
            strSql.Append(" where id=" + albumsid);
            SqlParameter[] parameters = {
                new SqlParameter("@imgfile", imgfile ?? ""),
                new SqlParameter("@simgfile", simgfile ?? "")
            };
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch (SqlException E)
            {
                throw new Exception(E.Message);
            }
        }
        /// <summary>
        /// 功能:回复更新文件名
        /// </summary>
        public void UpdateFileName(int PostID, string filename)
        {
            StringBuilder strSql = new StringBuilder();
            // Changes only the filename of the blog_photo row with this PostID.
            strSql.Append("update blog_photo set filename=@filename ");
            strSql.Append(" where PostID=" + PostID);
            SqlParameter[] parameters = {
                new SqlParameter("@filename", filename ?? "")
            };
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch (SqlException E)
            {
                throw new Exception(E.Message);
            }
        }
        #endregion ExtensionMethod
        #region 相册分类
        public DataSet GetCatagory(string username)
        {
            StringBuilder strSql = new StringBuilder();
            // Lists the user's blog_catagory rows whose catagorytype is '2', with num returned
            // under the alias sl, ordered by catagoryid.
            strSql.Append("select a.catagoryid,a.catagoryname,num as sl from blog_catagory a where username=@username  and catagorytype='2' order by a.catagoryid");
            SqlParameter[] parameters = {
                new SqlParameter("@username", username ?? "")
            };
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
        #endregion
        #region 照片打水印
        /// <summary>
        /// 功能:照片编辑--照片打水印
        /// </summary>
        public bool makewaterimage(string sourcefile, string watermarkfile, string savefile)
        {
            try
            {
                //载入原始图片               
                Bitmap bm_source = new Bitmap(sourcefile);
                int Width_source, Height_source, width_mark, height_mark, xx, yy;
                int x, y, a, r, g, b;
                Width_source = bm_source.Width;
                Height_source = bm_source.Height;
                Graphics g_source = Graphics.FromImage(bm_source);
                // Draws the bitmap onto its own Graphics at full size before the caption is added.
                g_source.DrawImage(bm_source, 0, 0, bm_source.Width, bm_source.Height);
                // Font size is one eighth of the image width, so a 1000-pixel-wide image gets size
                // 125; the caption string also serves as the font family name.
                Font drawFont = new Font("天下博客", bm_source.Width / 8, FontStyle.Bold);
                SolidBrush drawBrush = new SolidBrush(Color.WhiteSmoke);
                int k = 0;
                k = bm_source.Width / 2;
                // The caption starts 250 pixels left of the horizontal centre when half the width
                // exceeds 250, and otherwise at the left edge; it is always drawn at half height.
                // With width 1000, k = 500 and x = 250.
                if (k > 250)
                {
                    g_source.DrawString("天下博客", drawFont, drawBrush, bm_source.Width / 2 - 250, bm_source.Height / 2);
                }
                else
                {
                    g_source.DrawString("天下博客", drawFont, drawBrush, 0, bm_source.Height / 2);
                }
                //载入水印图片
                Bitmap BM_mark = new Bitmap(watermarkfile);
                width_mark = BM_mark.Width;
                height_mark = BM_mark.Height;

                // If the source is wider than the watermark, the blend covers the watermark's
                // width and height; otherwise the loop bounds are the source's own width and
                // height.
                if (Width_source > width_mark)
                {
                    xx = width_mark;
                    yy = height_mark;
                }
                else
                {
                    xx = Width_source;
                    yy = Height_source;
                }
                // Both loops start at 1, so column 0 and row 0 keep their original pixels.
                for (x = 1; x < xx; x++)
                {
                    for (y = 1; y < yy; y++)
                    {
                        a = BM_mark.GetPixel(x, y).A;
                        r = BM_mark.GetPixel(x, y).R;
                        g = BM_mark.GetPixel(x, y).G;
                        b = BM_mark.GetPixel(x, y).B;
                        // The watermark's own alpha is replaced by a fixed 25, and each colour
                        // channel is brightened by 25 only if the result stays below 255.
                        a = 25;
                        if ((r + 25) < 255) r = r + 25;
                        if ((g + 25) < 255) g = g + 25;
                        if ((b + 25) < 255) b = b + 25;
                        // Skips rows past the bottom of the source, which occur when a narrower
                        // watermark is taller than the source.
                        if (y < Height_source)
                        {
                            Color c = bm_source.GetPixel(x, y);
                            // Each channel is mixed as (mark*25 + source*230)/255 in integer
                            // arithmetic, so a mark R of 100, brightened to 125, over a source R
                            // of 200 gives (3125 + 46000)/255 = 192. The three-value FromArgb
                            // makes the result fully opaque.
                            bm_source.SetPixel(x, y, Color.FromArgb((r * a + c.R * (255 - a)) / 255, (g * a + c.G * (255 - a)) / 255, (b * a + c.B * (255 - a)) / 255));
                        }
                    }
                }
                g_source.Save();
                // The result is written to savefile because the bitmap still holds the source file
                // open.
                bm_source.Save(savefile);
                bm_source.Dispose();
                g_source.Dispose();
                // Deleting the source, copying savefile over its path and then deleting savefile
                // leaves the watermarked image under the original file name.
                System.IO.File.Delete(sourcefile);
                System.IO.File.Copy(savefile, sourcefile, true);
                System.IO.File.Delete(savefile);
                return true;
            }
            catch
            {
                // Any failure, such as a missing file, an unreadable image or an I/O error during
                // the file swap, returns false instead of throwing.
                return false;
            }
        }
        #endregion

        #region 获取照片数量
        public string GetPhotoCount(string username)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts blog_photo rows whose author equals username and returns the count as a
            // string, for example "0" when the user has none.
            strSql.Append("select count(*)  from blog_photo where author=@author");
            SqlParameter[] parameters = {
                new SqlParameter("@author", username ?? "")
            };
            string cnt = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters).ToString();
            if (cnt == string.Empty  )
                return "";
            else
                return cnt;
        }
        #endregion
    }
}
