/*
 * Declares the Access2 entities for login accounts, their mail credentials and an access log,
 * along with LoginTabla's PBKDF2 password hashing and check.
 */
using System;
using System.Security.Cryptography;
using Lephone.Data;
using Lephone.Data.Definition;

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

        // La clave se guarda como "sal:resumen" (Base64) de PBKDF2-SHA256, nunca en claro.
        public static string Cifrar(string clave)
        {
            // A new random 16-byte salt on each call means hashing the same password twice gives
            // different stored strings.
            byte[] sal = new byte[16];
            RandomNumberGenerator.Create().GetBytes(sal);
            return Cifrar(clave, sal);
        }

        private static string Cifrar(string clave, byte[] sal)
        {
            // 10,000 PBKDF2-SHA256 iterations yield a 32-byte digest. In Base64 the 16-byte salt
            // takes 24 characters and the digest takes 44.
            byte[] resumen = new Rfc2898DeriveBytes(clave, sal, 10000, HashAlgorithmName.SHA256).GetBytes(32);
            return Convert.ToBase64String(sal) + ":" + Convert.ToBase64String(resumen);
        }

        public bool ClaveEs(string clave)
        {
            // A null Clave becomes an empty string, splits into one part and never matches. Base64
            // has no ':', so a stored value splits into exactly two parts, and a malformed salt
            // part makes FromBase64String throw.
            string[] partes = String.Concat(Clave).Split(':');
            return partes.Length == 2 && Cifrar(clave, Convert.FromBase64String(partes[0])) == Clave;
        }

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
