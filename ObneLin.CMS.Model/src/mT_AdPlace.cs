/*
 * Carries one ad placement record as a serializable set of properties, each a pass-through to a
 * private field with no checks. The numeric fields are nullable Int32, so an unset value reads as
 * null rather than 0, which lets callers tell a missing value from zero.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 版位
    /// </summary>
    [Serializable]
    public class mT_AdPlace
    {

        private Int32? _boardid;

        public Int32? boardid
        {
            get { return _boardid; }
            set { _boardid = value; }
        }
        private string _boardname;

        public string BoardName
        {
            get { return _boardname; }
            set { _boardname = value; }
        }
        private string _readme;

        public string Readme
        {
            get { return _readme; }
            set { _readme = value; }
        }

        private Int32? _adrate;

        public Int32? AdRate
        {
            get { return _adrate; }
            set { _adrate = value; }
        }

        private string _filename;
        public string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }

        private Int32? _maxads;

        public Int32? Maxads
        {
            get { return _maxads; }
            set { _maxads = value; }
        }

        private Int32? _useup;
        public Int32? useup
        {
            get { return _useup; }
            set { _useup = value; }
        }
        /// <summary>
        /// SiteID starts as an empty string, unlike the other string fields here, so reading it
        /// before it is set gives "" and not null.
        /// </summary>
        private string _siteid = "";
        public string SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }


    }
}
