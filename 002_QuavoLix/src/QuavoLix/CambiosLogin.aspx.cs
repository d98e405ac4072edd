using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Lephone.Data;
using Lephone.Data.Definition;
using System.Web.UI.WebControls.Expressions;
using System.Web.SessionState;

namespace TortaRen
{
    public partial class CambiosLogin : System.Web.UI.Page
    {
        private String nomb;
        private long nombid;
        
    }
}
