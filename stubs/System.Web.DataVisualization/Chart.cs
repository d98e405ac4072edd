// Stand-in for System.Web.UI.DataVisualization.Charting.Chart, a renderer that is
// not served: the points of each series render as a small HTML table.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    [ParseChildren(true)]
    public class Chart : WebControl
    {
        private readonly List<Series> series = new List<Series>();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<Series> Series
        {
            get { return series; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<table id=\"" + ClientID + "\">");
            foreach (var serie in series)
            {
                foreach (var point in serie.Points)
                {
                    writer.Write("<tr><td>" + HttpUtility.HtmlEncode(point.Key) + "</td><td>" + HttpUtility.HtmlEncode(point.Value) + "</td></tr>");
                }
            }
            writer.Write("</table>");
        }
    }

    public class Series
    {
        public readonly DataPointCollection Points = new DataPointCollection();
    }

    public class DataPointCollection : List<KeyValuePair<object, object>>
    {
        /// <summary>
        /// Unlike the charting library's AddXY, which takes several Y values and returns the new
        /// point's index, this stub stores a single Y and returns nothing.
        /// </summary>
        public void AddXY(object x, object y)
        {
            Add(new KeyValuePair<object, object>(x, y));
        }
    }
}
