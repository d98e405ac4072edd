/*
 * Declares two Access4 entities: T_ESPECIALIDADES lists specialty names, and T_INDICACIONES holds
 * named indication texts tied to a specialty by its text.
 */
using Lephone.Data;
using Lephone.Data.Definition;

namespace TortaRen
{
    /// <summary>
    /// Descripción breve de T_ESPECIALIDADES
    /// </summary>
    [DbContext("Access4")]
    public abstract class T_ESPECIALIDADES : DbObjectModel<T_ESPECIALIDADES>
    {
        public abstract string ESPECIALIDAD { get; set; }
    }

    /// <summary>
    /// Descripción breve de T_INDICACIONES
    /// </summary>
    [DbContext("Access4")]
    public abstract class T_INDICACIONES : DbObjectModel<T_INDICACIONES>
    {
        [AllowNull]
        [Length(255)]
        public abstract string NOMBRE { get; set; }

        /// <summary>
        /// ESPECIALIDADES stores the ESPECIALIDAD text itself, not an id. IndicacionesWeb filters
        /// on it with the specialty dropdown's value.
        /// </summary>
        [Length(255)]
        [AllowNull]
        public abstract string ESPECIALIDADES { get; set; }

        [AllowNull]
        public abstract string INDICA { get; set; }
        public abstract T_INDICACIONES Initialize(string NOMBRE, string ESPECIALIDADES, string INDICA);
    }
}
