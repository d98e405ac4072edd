/*
 * Declares three Lephone entities on the Access3 connection. EATABLA holds report, patient, event
 * and analysis columns, while CLASIFEA and TIPOEA each hold a single text column.
 */
using System;
using Lephone.Data;
using Lephone.Data.Definition;


namespace TortaRen
{
    [DbContext("Access3")]
    public abstract class EATABLA : DbObjectModel<EATABLA>
    {
        public abstract DateTime FECHAREPORTE { get; set; }


        public abstract string IDENTIFICACIONPACIENTE { get; set; }

        public abstract string NOMBREPACIENTE { get; set; }

        public abstract string REPORTA { get; set; }

        public abstract string TIPOEVENTO { get; set; }

        public abstract string DESCRIPCIONEVENTO { get; set; }

        public abstract string DIAGNOSTICO { get; set; }

        public abstract string MANEJOINSTAURADO { get; set; }

        public abstract string INFORMOAFLIA { get; set; }

        public abstract string ESTADO { get; set; }

        public abstract string ANALISIS { get; set; }

        public abstract string CLASIFICACION { get; set; }

        /// <summary>
        /// FECHAANALISIS is the only nullable date here, so a row can be saved before an analysis
        /// date is set. FECHAREPORTE always holds a value.
        /// </summary>
        public abstract DateTime? FECHAANALISIS { get; set; }

        public abstract string PUBLICAR { get; set; }

    }


    [DbContext("Access3")]
    public abstract class CLASIFEA : DbObjectModel<CLASIFEA>
    {
        public abstract string CLASIFICAEA { get; set; }
    }

    [DbContext("Access3")]
    public abstract class TIPOEA : DbObjectModel<TIPOEA>
    {
        public abstract string TIPOEVENTOAD { get; set; }
    }
}
