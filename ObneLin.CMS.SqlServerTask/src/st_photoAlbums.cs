/*
 * Stores and fetches photo album records in t_photoAlbums, and runs listing, counting and counter
 * updates against blog_photo and blog_catagory. Each method builds T-SQL text and hands it to
 * SqlHelper with the connection string read once from the SQLConnString app setting. Add, Update
 * and GetModel map an mt_photoAlbums object to and from one row keyed by its id column, while the
 * listing methods return raw DataSets with caller-supplied filters appended as written. Several
 * methods catch SqlException and rethrow it as a plain Exception with the same message.
 * makewaterimage does not touch the database: it draws text and blends a second image into a
 * picture file with System.Drawing, replacing the file in place.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.FrameWork;
using ObneLin.CMS.Model;
using ObneLin.CMS.IDbTask;
using System.Configuration;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:mt_photoAlbums
    /// </summary>
    public class st_photoAlbums
    {
        /// <summary>
        /// Loaded once per application domain and used by every query method.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];
        public st_photoAlbums()
        { }

        /// <summary>
        /// Prepares text for a quoted SQL literal. Null becomes an empty string and each single
        /// quote is doubled, e.g. it's becomes it''s.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">mt_photoAlbums</param>
        public int Add(mt_photoAlbums model)
        {
            // Writes every column in a fixed list. The values are positional, so each Append below
            // must stay in the same order as the column names above.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_photoAlbums(");
            strSql.Append("Title,Content,Author,source,UserID,PostDate,ClassID,IpAddress,IsHide,IsComment,catagoryid,TotalViews,IsTop,FileName,CommentHits,type,fname,TagID,TagName,classname,isbest,ischeck,filepath,fileext,filesize,photo_width,photo_height,catagoryname,flash,commend,keyword,specialid,imgfile,simgfile,siteid");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("'" + SqlText(model.Title) + "',");
            strSql.Append("'" + SqlText(model.Content) + "',");
            strSql.Append("'" + SqlText(model.Author) + "',");
            strSql.Append("'" + SqlText(model.Source) + "',");
            // Numeric fields go in unquoted. PostDate, IsTop and filesize are quoted without
            // SqlText, so they carry their default ToString text, and PostDate's text depends on
            // the current culture.
            strSql.Append(model.UserID + ",");
            strSql.Append("'" + model.PostDate + "',");
            strSql.Append(model.ClassID + ",");
            strSql.Append("'" + SqlText(model.IpAddress) + "',");
            strSql.Append(model.IsHide + ",");
            strSql.Append(model.IsComment + ",");
            strSql.Append(model.catagoryid + ",");
            strSql.Append(model.TotalViews + ",");
            strSql.Append("'" + model.IsTop + "',");
            strSql.Append("'" + SqlText(model.FileName) + "',");
            strSql.Append(model.CommentHits + ",");
            strSql.Append(model.type + ",");
            strSql.Append("'" + SqlText(model.fname) + "',");
            strSql.Append("'" + SqlText(model.TagID) + "',");
            strSql.Append("'" + SqlText(model.TagName) + "',");
            strSql.Append("'" + SqlText(model.classname) + "',");
            strSql.Append(model.isbest + ",");
            strSql.Append(model.IsCheck + ",");
            strSql.Append("'" + SqlText(model.filepath) + "',");
            strSql.Append("'" + SqlText(model.fileext) + "',");
            strSql.Append("'" + model.filesize + "',");
            strSql.Append("'" + SqlText(model.photo_width) + "',");
            strSql.Append("'" + SqlText(model.photo_height) + "',");
            strSql.Append("'" + SqlText(model.catagoryname) + "',");
            strSql.Append(model.Flash + ",");
            strSql.Append(model.Commend + ",");
            strSql.Append("'" + SqlText(model.KeyWord) + "',");
            strSql.Append(model.SpecialID + ",");
            strSql.Append("'" + SqlText(model.ImgFile) + "',");
            strSql.Append("'" + SqlText(model.sImgFile) + "',");
            strSql.Append("'" + SqlText(model.SiteID) + "'");
            strSql.Append(")");
            int id = 0;
            try
            {
                // The insert and " select  @@identity" run as one batch, so the scalar is the
                // identity of the new row. A null scalar makes Convert.ToInt32 return 0.
                id = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString() + " select  @@identity"));
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // Callers receive a System.Exception that carries only the SqlException message,
                // so they cannot catch SqlException itself or read its error number.
                throw new Exception(e.Message);
            }
            return id;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>        
        /// <param name="model">mt_photoAlbums</param>
        public void Update(mt_photoAlbums model)
        {
            // Writes every column listed below from the model, whether or not the caller changed
            // it. source, keyword, specialid and siteid are not part of this statement and keep
            // their stored values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_photoAlbums set ");
            strSql.Append("Title='" + SqlText(model.Title) + "',");
            strSql.Append("Content='" + SqlText(model.Content) + "',");
            strSql.Append("Author='" + SqlText(model.Author) + "',");
            strSql.Append("UserID=" + model.UserID + ",");
            strSql.Append("PostDate='" + model.PostDate + "',");
            strSql.Append("ClassID=" + model.ClassID + ",");
            strSql.Append("IpAddress='" + SqlText(model.IpAddress) + "',");
            strSql.Append("IsHide=" + model.IsHide + ",");
            strSql.Append("IsComment=" + model.IsComment + ",");
            strSql.Append("catagoryid=" + model.catagoryid + ",");
            strSql.Append("TotalViews=" + model.TotalViews + ",");
            strSql.Append("IsTop='" + model.IsTop + "',");
            strSql.Append("FileName='" + SqlText(model.FileName) + "',");
            strSql.Append("CommentHits=" + model.CommentHits + ",");
            strSql.Append("type=" + model.type + ",");
            strSql.Append("fname='" + SqlText(model.fname) + "',");
            strSql.Append("TagID='" + SqlText(model.TagID) + "',");
            strSql.Append("TagName='" + SqlText(model.TagName) + "',");
            strSql.Append("classname='" + SqlText(model.classname) + "',");
            strSql.Append("isbest=" + model.isbest + ",");
            strSql.Append("ischeck=" + model.IsCheck + ",");
            strSql.Append("filepath='" + SqlText(model.filepath) + "',");
            strSql.Append("fileext='" + SqlText(model.fileext) + "',");
            strSql.Append("filesize='" + model.filesize + "',");
            strSql.Append("photo_width='" + SqlText(model.photo_width) + "',");
            strSql.Append("photo_height='" + SqlText(model.photo_height) + "',");
            strSql.Append("catagoryname='" + SqlText(model.catagoryname) + "',");
            strSql.Append("Flash='" + model.Flash + "',");
            strSql.Append("Commend='" + model.Commend + "',");
            strSql.Append("ImgFile='" + SqlText(model.ImgFile) + "',");
            strSql.Append("sImgFile='" + SqlText(model.sImgFile) + "'");
            // model.ID selects the row. An id with no row updates nothing and raises no error.
            strSql.Append(" where id=" + model.ID);
            try
            {
                int rows = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            // T-SQL accepts delete without from. The row to remove is chosen by id.
            strSql.Append("delete t_photoalbums ");
            strSql.Append(" where id=" + ID);
            try
            {
                int rows = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }

        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public mt_photoAlbums GetModel(int PostID)
        {

            StringBuilder strSql = new StringBuilder();
            // select * returns all columns, but only the ones read below are copied. source,
            // keyword, specialid and siteid stay at the model's initial values.
            strSql.Append("select * from t_photoAlbums ");
            strSql.Append(" where id=" + PostID);
            mt_photoAlbums model = new mt_photoAlbums();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // ID is taken from the argument rather than from the row.
            model.ID = PostID;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Text columns are copied with ToString, so a NULL becomes an empty string rather
                // than null.
                model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                model.Author = ds.Tables[0].Rows[0]["Author"].ToString();
                // A NULL numeric column gives empty text and is skipped, leaving the model's
                // initial value.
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
                // IsTop, filesize, Flash and Commend are converted without the empty check, so a
                // NULL in any of them makes Convert.ToInt32 throw FormatException.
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
                    model.IsCheck = int.Parse(ds.Tables[0].Rows[0]["ischeck"].ToString());
                }
                model.filepath = ds.Tables[0].Rows[0]["filepath"].ToString();
                model.fileext = ds.Tables[0].Rows[0]["fileext"].ToString();
                model.filesize = Convert.ToInt32(ds.Tables[0].Rows[0]["filesize"].ToString());
                model.photo_width = ds.Tables[0].Rows[0]["photo_width"].ToString();
                model.photo_height = ds.Tables[0].Rows[0]["photo_height"].ToString();
                model.catagoryname = ds.Tables[0].Rows[0]["catagoryname"].ToString();
                model.ImgFile = ds.Tables[0].Rows[0]["imgfile"].ToString();
                model.sImgFile = ds.Tables[0].Rows[0]["simgfile"].ToString();

                model.Flash = Convert.ToInt32(ds.Tables[0].Rows[0]["Flash"].ToString());
                model.Commend = Convert.ToInt32(ds.Tables[0].Rows[0]["Commend"].ToString());

                return model;
            }
            else
            {
                // When no row has that id, the method returns null.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is appended verbatim after where. A blank string returns every row and a
            // null one throws at Trim. Rows come back in ascending id order.
            strSql.Append("select * from t_photoalbums ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by id  ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// count is inserted as text after top, so it must be a number SQL Server accepts there.
        /// Rows come back highest id first, e.g. count "5" returns the five highest ids that match
        /// strWhere.
        /// </summary>
        public DataSet GetListByTop(string strWhere, string count)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + count + " * from t_photoalbums ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by id desc ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// Lists blog_photo rows filtered by class, category and a posting-date window. An n of
        /// zero means no row limit, and a classid or catagoryid of zero drops that filter. The
        /// constant where 1=1 lets every filter start with and.
        /// </summary>
        public DataSet ShowInfo(int n, int classid, int catagoryid, int date, int orders)
        {

            StringBuilder strSql = new StringBuilder();
            string postdate, enddate;
            if (n == 0)
            {
                strSql.Append("select * from blog_photo where 1=1 ");
            }
            else
            {
                strSql.Append("select top " + n + " * from blog_photo where 1=1  ");
            }
            if (classid != 0)
            {
                strSql.Append(" and  classid=" + classid);
            }
            if (catagoryid != 0)
            {
                strSql.Append(" and  catagoryid=" + catagoryid);
            }
            // Both bounds of today's window are built as yyyy-MM-dd text with fixed times, and
            // they are used only when date is 1.
            postdate = System.DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00";
            enddate = System.DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59";

            if (date == 1)
            {
                // date 1 keeps rows posted after midnight today, up to 23:59:59 inclusive. A row
                // stamped exactly at midnight is excluded by the strict >.
                strSql.Append(" and postdate >'" + postdate + "' and postdate<='" + enddate + "'");
            }
            else if (date == 2)
            {
                // date 2, 3 and 4 keep rows posted after midnight 7 days, one month or one year
                // before today. These bounds use DateTime's default current-culture text, not the
                // yyyy-MM-dd form above. Any other date value, including 0, adds no date filter.
                strSql.Append(" and postdate >'" + System.DateTime.Today.AddDays(-7) + "'");
            }
            else if (date == 3)
            {
                strSql.Append(" and postdate >'" + System.DateTime.Today.AddMonths(-1) + "'");

            }
            else if (date == 4)
            {
                strSql.Append(" and postdate >'" + System.DateTime.Today.AddYears(-1) + "'");
            }
            else if (date == 0)
            {
                strSql.Append("");
            }
            // orders 1 sorts newest first, 2 sorts by views, and any other value leaves the order
            // to the server. E.g. n 10, classid 3, date 0 and orders 2 give "select top 10 * from
            // blog_photo where 1=1 and classid=3 order by totalviews desc".
            if (orders == 1)
            {
                strSql.Append(" order by postdate desc");

            }
            else if (orders == 2)
            {
                strSql.Append(" order by totalviews desc");
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int intOrder, int ListCount, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // This overload queries blog_photo rather than t_photoAlbums. A ListCount of zero
            // returns all matching rows.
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
            // intOrder 1 sorts by views, descending. 0 and every other value sort by postid,
            // descending.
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
        /// 更新访问次数
        /// </summary>
        public void UpdateViewNum(int postid)
        {
            StringBuilder strSql = new StringBuilder();
            // The increment happens inside the UPDATE itself, so concurrent calls each add one
            // without a separate read. A NULL totalviews stays NULL, since NULL + 1 is NULL.
            strSql.Append("update blog_photo set totalviews=totalviews+1");
            strSql.Append(" where postid=" + postid);
            try
            {
                int rows = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
        }
        public void UpdateFileName(int PostID, string filename)
        {
            StringBuilder strSql = new StringBuilder();
            // Sets filename on the blog_photo row whose PostID matches, with the new name escaped
            // through SqlText.
            strSql.Append("update blog_photo set filename='" + SqlText(filename) + "' ");
            strSql.Append(" where PostID=" + PostID);
            try
            {
                int rows = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
        }



        public DataSet GetCatagory(string username)
        {

            StringBuilder strSql = new StringBuilder();
            // Returns the categories of type '2' owned by username, ordered by catagoryid, with
            // the num column renamed sl.
            strSql.Append("select a.catagoryid,a.catagoryname,num as sl from blog_catagory a where username='" + SqlText(username) + "'  and catagorytype='2' order by a.catagoryid");

            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// Stamps text onto an image file and blends a second image into it, then replaces
        /// sourcefile with the result. savefile serves only as a temporary path and is deleted at
        /// the end. Returns true when every step finishes, and false on any exception, such as a
        /// missing file or a pixel coordinate outside either bitmap.
        /// </summary>
        public bool makewaterimage(string sourcefile, string watermarkfile, string savefile)
        {
            bool success;
            try
            {
                System.Drawing.Bitmap image = new System.Drawing.Bitmap(sourcefile);
                // imgheight holds the source width and imgwidth holds the source height, and the
                // code below uses them that way.
                int imgheight = image.Width;
                int imgwidth = image.Height;
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);
                // Drawing the bitmap onto its own Graphics at full size leaves the picture
                // unchanged.
                g.DrawImage(image, 0, 0, image.Width, image.Height);
                // The font size is one eighth of the image width in points, e.g. an image 1000
                // pixels wide gives 125. The same string serves as both the font family name and
                // the drawn text.
                System.Drawing.Font f = new System.Drawing.Font("示例相册", image.Width / 8, System.Drawing.FontStyle.Bold);
                System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.WhiteSmoke);
                int a = 0;
                a = image.Width / 2;

                // The text starts 250 pixels left of centre when half the width exceeds 250, and
                // at the left edge otherwise. It is always placed at half the height, so for an
                // image 1000 pixels wide x is 250.
                if (a > 250)
                {
                    g.DrawString("示例相册", f, b, image.Width / 2 - 250, image.Height / 2);
                }
                else
                {
                    g.DrawString("示例相册", f, b, 0, image.Height / 2);
                }
                System.Drawing.Bitmap copyImage = new System.Drawing.Bitmap(watermarkfile);
                int imgWidth = copyImage.Width;   //判断剪切的宽度
                int ImgHeight = copyImage.Height; //判断剪切的高度
                int Width;
                int Height;
                int Left;
                int Top;
                // When the source is wider than the watermark, the blend area has the watermark's
                // size and sits in the bottom-right corner: an 800x600 source and a 200x100
                // watermark give Left 600 and Top 500. Otherwise the area starts at the origin and
                // spans the whole source, which needs a watermark at least that large.
                if (imgheight > imgWidth)
                {
                    Left = imgheight - imgWidth;
                    Top = imgwidth - ImgHeight;
                    Width = imgWidth;
                    Height = ImgHeight;
                }
                else
                {
                    Left = 0;
                    Top = 0;
                    Width = imgheight;
                    Height = imgwidth;
                }

                int right, green;
                // Both loops start at 1, so the first row and column of the area are never
                // blended; in the 200x100 example, 199x99 pixels are touched.
                for (int i = 1; i < Width; i++)
                {
                    for (int j = 1; j < Height; j++)
                    {
                        int alpha = copyImage.GetPixel(i, j).A;
                        right = copyImage.GetPixel(i, j).R;
                        green = copyImage.GetPixel(i, j).G;
                        int blue = copyImage.GetPixel(i, j).B;
                        // The watermark's own alpha is read but then replaced by a fixed 25, so
                        // every pixel gets the same weight.
                        alpha = 25;
                        // Each channel is brightened by 25 only while the sum stays below 255, so
                        // a channel of 230 or more is left as it is.
                        if ((right + 25) < 255)
                            right = right + 25;
                        if ((green + 25) < 255)
                            green = green + 25;
                        if ((blue + 25) < 255)
                            blue = blue + 25;
                        System.Drawing.Color back = image.GetPixel(Left + i, Top + j);
                        // Takes a weighted average with integer division and keeps the
                        // background's alpha. A brightened watermark red of 125 over a background
                        // red of 200 gives (25*125 + 230*200)/255 = 192.
                        image.SetPixel(Left + i, Top + j, System.Drawing.Color.FromArgb(back.A, (alpha * right + (255 - alpha) * back.R) / 255, (alpha * green + (255 - alpha) * back.G) / 255, (alpha * blue + (255 - alpha) * back.B) / 255));
                    }
                }
                // Graphics.Save records only the drawing state; the pixels reach disk through
                // image.Save.
                g.Save();
                // The bitmap opened from sourcefile keeps that file locked until it is disposed.
                // The result therefore goes to savefile first and is copied over sourcefile only
                // after Dispose.
                image.Save(savefile);
                image.Dispose();
                g.Dispose();
                // These three steps replace sourcefile with the saved result and then remove
                // savefile.
                System.IO.File.Delete(sourcefile);
                System.IO.File.Copy(savefile, sourcefile, true);
                System.IO.File.Delete(savefile);
                success = true;
            }
            catch
            {
                success = false;
            }
            return success;
        }

        public string GetPhotoCount(string username)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts the blog_photo rows whose author equals username and returns the number as
            // text, e.g. "12". count(*) yields 0 rather than no row when nothing matches.
            strSql.Append("select count(*)  from blog_photo where author='" + SqlText(username) + "'");
            string photocount = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString()).ToString();
            if (photocount == string.Empty)
            {
                return "";
            }
            else
            {
                return photocount;
            }
        }
        #endregion  BasicMethod
    }
}
