/*
 * Declares four entities: ACTABLA and Metas on Access5, and TipoSeguimiento and Seguimiento on
 * Access6. ACTABLA holds a name and a date plus integer columns, and Metas holds four integer
 * columns. Seguimiento stores IdentificacionPte, Seguimientoa, Accion and Usuario text with a
 * date.
 */
using System.Web;
using Lephone.Data;
using Lephone.Data.Definition;

namespace TortaRen
{
    /// <summary>
    /// Descripción breve de ACTABLA
    /// </summary>
    [DbContext("Access5")]
    public abstract class ACTABLA : DbObjectModel<ACTABLA>
    {
        public abstract string NOMBRE { get; set; }

        /// <summary>
        /// FECHA uses the Date type rather than DateTime, as does Seguimiento.Fecha.
        /// </summary>
        public abstract Date FECHA { get; set; }

        public abstract int DIANO { get; set; }

        public abstract int ANO { get; set; }

        public abstract int LAB { get; set; }

        public abstract int IMG { get; set; }

        public abstract int REM { get; set; }

        public abstract int FOR { get; set; }

        public abstract int NUMPACIENTES { get; set; }

        public abstract int NUMLAB { get; set; }

        public abstract int NUMIMG { get; set; }

        public abstract int NUMREM { get; set; }

        public abstract int NUMFOR { get; set; }
    }

    [DbContext("Access5")]
    public abstract class Metas : DbObjectModel<Metas>
    {
        /// <summary>
        /// Metas names its columns Metalab, Metaimg, Metarem and Metaform, while ACTABLA uses LAB,
        /// IMG, REM and FOR.
        /// </summary>
        public abstract int Metalab { get; set; }

        public abstract int Metaimg { get; set; }

        public abstract int Metarem { get; set; }

        public abstract int Metaform { get; set; }
    }

    [DbContext("Access6")]
    public abstract class TipoSeguimiento : DbObjectModel<TipoSeguimiento>
    {
        public abstract string NombreSeguimiento { get; set; }
    }

    [DbContext("Access6")]
    public abstract class Seguimiento : DbObjectModel<Seguimiento>
    {
        public abstract string IdentificacionPte { get; set; }

        public abstract string Seguimientoa { get; set; }

        public abstract string Accion { get; set; }

        public abstract string Usuario { get; set; }

        public abstract Date Fecha { get; set; }
    }
}
