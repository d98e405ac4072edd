using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Lephone.Core;
using Lephone.Data;
using Lephone.Config.Framework;
using Lephone.Data.Definition;
using Lephone.Data.Dynamic;
using Lephone.Logging;
using Lephone.Logging.Impl;
using Lephone.Processor;
using Lephone.Tools.DotLiquid;
using Lephone.Util.Net;
using Lephone.Data.SqlEntry;
using Lephone.Web;
using System.Web.UI.WebControls.Expressions;
using System.Web.UI.WebControls.FilteringAlgorithms;
using System.Web.SessionState;

namespace TortaRen
{
    public partial class CambiosLogin : System.Web.UI.Page
    {
        private String nomb;
        private long nombid;
        
    }
}
