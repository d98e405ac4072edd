/*
 * Declares the Access5 entity TABLACYD: rows carrying Ano, MES and Semana, the Medicopyp and
 * EPSpyp text columns, and integer counters.
 */
using System.Web;
using Lephone.Data;
using Lephone.Data.Definition;

namespace TortaRen
{
    /// <summary>
    /// Descripción breve de TABLACYD
    /// </summary>
    [DbContext("Access5")]
    public abstract class TABLACYD : DbObjectModel<TABLACYD>
    {
        /// <summary>
        /// Ano, MES and Semana are separate int columns rather than one date, so a row can be
        /// filtered on any of them directly.
        /// </summary>
        public abstract int Ano { get; set; }

        public abstract int MES { get; set; }

        public abstract int Semana { get; set; }

        public abstract string Medicopyp { get; set; }

        public abstract string EPSpyp { get; set; }

        /// <summary>
        /// The counters from CYD to BK reappear in TABLACYDCONTROL with a TC suffix.
        /// </summary>
        public abstract int CYD { get; set; }

        public abstract int CYDC { get; set; }

        public abstract int PNFF { get; set; }

        public abstract int PNFFC { get; set; }

        public abstract int PNFH { get; set; }

        public abstract int PNFHC { get; set; }

        public abstract int DIU { get; set; }

        public abstract int JOVEN { get; set; }

        public abstract int CPN { get; set; }

        public abstract int CPNC { get; set; }

        public abstract int AV { get; set; }

        public abstract int ADULTO { get; set; }

        public abstract int CCV { get; set; }

        public abstract int TD { get; set; }

        public abstract int BK { get; set; }
    }
}
