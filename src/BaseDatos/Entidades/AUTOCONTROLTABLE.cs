/*
 * Declares an abstract database entity whose abstract properties become its stored columns, with
 * the concrete implementation supplied by the DbObjectModel base library.
 */
using Lephone.Data.Definition;
using Lephone.Data;

namespace TortaRen
{
    /// <summary>
    /// Binds this entity to the data context configured under the name "Access5".
    /// </summary>
    [DbContext("Access5")]
    public abstract class AUTOCONTROLTABLE : DbObjectModel<AUTOCONTROLTABLE>
    {
        public abstract string NOMBRE { get; set; }
        public abstract Date FECHA { get; set; }
        public abstract int DIANO { get; set; }
        public abstract int LAB { get; set; }
        public abstract int IMG { get; set; }
        public abstract int REM { get; set; }
        public abstract int FOR { get; set; }
    }
}
