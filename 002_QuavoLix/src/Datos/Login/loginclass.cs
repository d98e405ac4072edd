using System;
using Lephone.Data;
using Lephone.Data.Definition;
using Lephone.Data;

namespace TortaRen
{
    [DbContext("Access2")]
    public abstract class LoginCorreo : DbObjectModel<LoginCorreo>
    {

        public abstract string CorreoLF { get; set; }

        public abstract string ClaveCorreoLF { get; set; }
    }

    [DbContext("Access2")]
    public abstract class LoginTabla : DbObjectModel<LoginTabla>
    {

        public abstract string Nombre { get; set; }

        public abstract string Clave { get; set; }

        public abstract string Email { get; set; }

        public abstract string Permisos { get; set; }

    }

    [DbContext("Access2")]
    public abstract class Ingresos : DbObjectModel<Ingresos>
    {

        public abstract string Nombre { get; set; }


        public abstract DateTime Fecha { get; set; }

        public abstract string IP { get; set; }

        public abstract string Tipo { get; set; }

    }
}
