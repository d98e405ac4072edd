/*
 * Declares the Access5 entity TABLACYDCONTROL: a year, the MedicopypTC and EPSpypTC text columns,
 * and integer counters. Its counter names match those of TABLACYD with a TC suffix, but it has no
 * MES or Semana column.
 */
using System.Web;
using Lephone.Data;
using Lephone.Data.Definition;

namespace TortaRen
{
    /// <summary>
    /// Descripción breve de TABLACYDCONTROL
    /// </summary>
    [DbContext("Access5")]
    public abstract class TABLACYDCONTROL : DbObjectModel<TABLACYDCONTROL>
    {
        public abstract int AnoTC { get; set; }

        public abstract string MedicopypTC { get; set; }

        public abstract string EPSpypTC { get; set; }

        /// <summary>
        /// All counters are non-nullable int, so every saved row stores a number for each of them.
        /// </summary>
        public abstract int CYDTC { get; set; }

        public abstract int CYDCTC { get; set; }

        public abstract int PNFFTC { get; set; }

        public abstract int PNFFCTC { get; set; }

        public abstract int PNFHTC { get; set; }

        public abstract int PNFHCTC { get; set; }

        public abstract int DIUTC { get; set; }

        public abstract int JOVENTC { get; set; }

        public abstract int CPNTC { get; set; }

        public abstract int CPNCTC { get; set; }

        public abstract int AVTC { get; set; }

        public abstract int ADULTOTC { get; set; }

        public abstract int CCVTC { get; set; }

        public abstract int TDTC { get; set; }

        public abstract int BKTC { get; set; }
    }
}
