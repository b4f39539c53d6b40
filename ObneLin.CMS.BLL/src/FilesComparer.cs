/*
 * Orders FileFolderInfo entries by a column chosen from a sort expression, for use by list
 * sorting. Name, extension and size compare as text ignoring case, while the modify-date column is
 * parsed to DateTime before comparing. An unrecognised column falls back to ordering by name.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.BLL
{
    /// <summary>
    /// Comparer for sorting file and folder entries by the selected column.
    /// </summary>
    public class FilesComparer : IComparer<FileFolderInfo>
    {
        // The column to sort by.
        private string _sortColumn;


        public FilesComparer(string sortExpression)
        {
            // The expression is stored as given and lower-cased on each comparison.
            _sortColumn = sortExpression;
        }

        #region IComparer<FileFolderInfo> Members

        public int Compare(FileFolderInfo x, FileFolderInfo y)
        {
            int returnValue = 0;

            // Lower-casing lets "Name" and "name" select the same branch.
            switch (_sortColumn.ToLower())
            {

                case "name":
                    returnValue = string.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase);
                    break;
                case "ext":
                    returnValue = string.Compare(x.Ext, y.Ext, StringComparison.InvariantCultureIgnoreCase);
                    break;
                case "size":
                    returnValue = string.Compare(x.FormatSize, y.FormatSize, StringComparison.InvariantCultureIgnoreCase);
                    break;
                case "modifydate":
                    // DateTime.Parse reads the formatted text with the current culture and throws
                    // FormatException if either value does not parse.
                    returnValue = DateTime.Compare(DateTime.Parse(x.FormatModifyDate), DateTime.Parse(y.FormatModifyDate));
                    break;
                default:
                    returnValue = string.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase);
                    break;
            }

            return returnValue;
        }

        #endregion
    }
}
