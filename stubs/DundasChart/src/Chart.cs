// Plain stand-in written for the ObneLin CMS project. It replaces the third-party chart
// control that evlatra/voteview.aspx.cs references as Dundas.Charting.WebControl.Chart.
// No chart is drawn: the control renders its title and each series as an HTML table of
// label / value rows. Only the members this project's code uses are provided.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Dundas.Charting.WebControl
{
    /// <summary>Holds a title and series; renders them as plain tables.</summary>
    public class Chart : System.Web.UI.WebControls.WebControl
    {
        private readonly SeriesCollection series = new SeriesCollection();

        public Chart() : base(HtmlTextWriterTag.Div) { }

        public string Title { get; set; }

        public SeriesCollection Series { get { return series; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Title))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "chart-title");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(Title);
                writer.RenderEndTag();
            }
            foreach (Series s in series)
                s.Render(writer);
        }
    }

    public class SeriesCollection : List<Series>
    {
        /// <summary>Adds a new, empty series with this name and returns it.</summary>
        public Series Add(string name)
        {
            var s = new Series(name);
            base.Add(s);
            return s;
        }
    }

    public class Series
    {
        private readonly DataPointCollection points = new DataPointCollection();

        public Series(string name) { Name = name; }

        public string Name { get; set; }
        /// <summary>Kept only; every series renders as a table.</summary>
        public string ChartType { get; set; }
        public string CustomAttributes { get; set; }
        /// <summary>Link of each point's label; keywords as in ToolTip.</summary>
        public string Href { get; set; }
        public string LegendHref { get; set; }
        public string LegendToolTip { get; set; }
        /// <summary>Title of each row; keywords #INDEX, #VALX, #VAL (optionally #VAL{format}), #PERCENT.</summary>
        public string ToolTip { get; set; }
        public Color BorderColor { get; set; }
        public int ShadowOffset { get; set; }

        public DataPointCollection Points { get { return points; } }

        internal void Render(HtmlTextWriter writer)
        {
            double total = 0;
            foreach (DataPoint p in points) total += p.YValue;

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "chart-series");
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "3");
            writer.AddStyleAttribute(HtmlTextWriterStyle.BorderCollapse, "collapse");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            if (!string.IsNullOrEmpty(Name))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Caption);
                writer.WriteEncodedText(Name);
                writer.RenderEndTag();
            }
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint p = points[i];
                if (!string.IsNullOrEmpty(ToolTip))
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, Expand(ToolTip, i, p, total));
                if ((p.CustomAttributes ?? "").IndexOf("Exploded=true", StringComparison.OrdinalIgnoreCase) >= 0)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!string.IsNullOrEmpty(Href))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, Expand(Href, i, p, total));
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText(p.AxisLabel ?? "");
                    writer.RenderEndTag();
                }
                else
                {
                    writer.WriteEncodedText(p.AxisLabel ?? "");
                }
                writer.RenderEndTag();

                writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "right");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(p.YValue.ToString(CultureInfo.InvariantCulture));
                writer.RenderEndTag();

                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private static readonly Regex Keyword = new Regex(@"#(INDEX|VALX|PERCENT|VAL)(\{[^}]*\})?");

        private static string Expand(string text, int index, DataPoint p, double total)
        {
            return Keyword.Replace(text, m =>
            {
                string format = m.Groups[2].Success ? m.Groups[2].Value.Trim('{', '}') : "";
                switch (m.Groups[1].Value)
                {
                    case "INDEX": return index.ToString(CultureInfo.InvariantCulture);
                    case "VALX": return p.AxisLabel ?? "";
                    case "PERCENT":
                        double pct = total == 0 ? 0 : p.YValue / total;
                        return pct.ToString(format.Length > 0 ? format : "P2", CultureInfo.InvariantCulture);
                    default: return p.YValue.ToString(format.Length > 0 ? format : "G", CultureInfo.InvariantCulture);
                }
            });
        }
    }

    public class DataPointCollection : List<DataPoint>
    {
        /// <summary>
        /// Replaces the points with one point per x value: its label is xValues[i] and its
        /// Y values are yValues[k][i] for each k (0 where an array is shorter).
        /// </summary>
        public void DataBindXY(string[] xValues, params double[][] yValues)
        {
            Clear();
            if (xValues == null) return;
            int ys = yValues == null ? 0 : yValues.Length;
            for (int i = 0; i < xValues.Length; i++)
            {
                var y = new double[Math.Max(ys, 1)];
                for (int k = 0; k < ys; k++)
                    y[k] = yValues[k] != null && i < yValues[k].Length ? yValues[k][i] : 0;
                Add(new DataPoint { AxisLabel = xValues[i], YValues = y });
            }
        }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double[] YValues { get; set; }
        public string CustomAttributes { get; set; }

        internal double YValue { get { return YValues != null && YValues.Length > 0 ? YValues[0] : 0; } }
    }
}
