/*
 * Holds one shipping-fee rule: a mode identifier, start and end areas stored both as names and as
 * id strings, two decimal amounts, a description and a formula string. Each property only reads or
 * writes its private field; nothing here computes a fee or keeps the name and id strings in step.
 */
using System;

namespace ObneLin.CMS.Model
{
    //运费表
    /// <summary>
    /// 运费表
    /// </summary>
    public class mt_ShipArea
    {
        private Int32 _id;
        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private Int32 _modeid;
        public Int32 ModeID
        {
            get { return _modeid; }
            set { _modeid = value; }
        }

        /// <summary>
        /// Start_Areas and Start_Areas_Id are separate fields, so updating one leaves the other
        /// unchanged; a caller changing the area set has to set both for them to agree.
        /// </summary>
        private string _start_areas;
        public string Start_Areas
        {
            get { return _start_areas; }
            set { _start_areas = value; }
        }

        private string _end_areas;
        public string End_Areas
        {
            get { return _end_areas; }
            set { _end_areas = value; }
        }

        /// <summary>
        /// Price and AddPrice are decimal and read as 0 until set; negative amounts are not
        /// rejected.
        /// </summary>
        private decimal _price;
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }

        private decimal _addprice;
        public decimal AddPrice
        {
            get { return _addprice; }
            set { _addprice = value; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _formula;
        public string Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }


        private string _start_areas_id;
        public string Start_Areas_Id
        {
            get { return _start_areas_id; }
            set { _start_areas_id = value; }
        }


        private string _end_areas_id;
        public string End_Areas_Id
        {
            get { return _end_areas_id; }
            set { _end_areas_id = value; }
        }

    }
}
