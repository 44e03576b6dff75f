using AppPaciente.Core.Clinica_Persistence.Domain;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace AppPaciente
{
    public class UtilesCommons
    {

        public static double ConvertToDouble(string Value)
         {
            if (Value == null)
            {
                return 0;
            }

            double dValue;

            double.TryParse(Value, NumberStyles.Any, CultureInfo.InvariantCulture, out dValue);

            if (double.IsNaN(dValue) || double.IsInfinity(dValue))
            {
                return 0;
            }

            return dValue;
        }

        public static string tipoDocumentoUnDigit(string tipoDoc)
        {
            string codeDoc = "";
            if (tipoDoc.Length > 0)
            {
                codeDoc = tipoDoc.Substring(0, 1);
                return codeDoc;
            }
            else
            {
                return null;
            }
        }

        public static Documentos tipoDocumentoUnCadena(string tipoDoc, List<Documentos>  obj)
        {
            string codeDoc = "";
            Documentos rpta = new Documentos();
            if (obj.Count > 0)
            {
                int index = 0;
                foreach (var IT in obj)
                {
                    if (IT.codigo.Equals(tipoDoc))
                    {
                        IT.index = index;
                        rpta = IT;
                        return rpta;
                    }
                    index++;
                }
            }
            else
            {
                return null;
            }
            return null;

        }
        public static bool esVacio(DateTime fecha)
        {
            bool resultado = false;
            return resultado;
        }




        public static int convertEntero(String strValue)
        {
            int resultado = 0;
            string s = string.Empty;
            try
            {
                resultado = System.Int32.Parse(strValue);
            }
            catch (System.FormatException fe)
            {
                return 0;
            }
            return resultado;
        }

        public static bool noEsVacio(DateTime fecha)
        {

            return !esVacio(fecha);

        }

        public static bool IsNumeric(String value)
        {
            return value.All(Char.IsNumber);
        }
        public static bool esVacio(string stringValue)
        {
            bool resultado = (stringValue == null || stringValue.Trim() == string.Empty) ? true : false;
            return resultado;
        }

        public static bool noEsVacio(string str)
        {
            return !esVacio(str);
        }

        public static bool esVacio(IList lst)
        {
            return (lst == null || lst.Count < 1);
        }

        public static bool noEsVacio(IList lst)
        {
            return !esVacio(lst);
        }

        public static bool sonCadenasIguales(string str1, string str2)
        {

            if (esVacio(str1) && esVacio(str2))
            {
                return true;
            }
            else if (esVacio(str1) && noEsVacio(str2))
            {
                return false;
            }
            else if (noEsVacio(str1) && esVacio(str2))
            {
                return false;
            }
            else
            {
                if (str1.Equals(str2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        public static string trim(string value)
        {
            if (value == null) return null;

            return value.Trim();
        }

        public static DateTime getFormatDateInicio(DateTime fecha)
        {
            bool resultado = true;
            string formatFecha = "dd/MM/yyyy";
            string formatFechaTime = "dd/MM/yyyy HH:mm:ss.fff";
            string concat = fecha.ToString(formatFecha, CultureInfo.InvariantCulture) + " 00:00:00.000";
            fecha = DateTime.ParseExact(concat, formatFechaTime, CultureInfo.InvariantCulture);
            return fecha;
        }

        public static DateTime getFormatDateFin(DateTime fecha)
        {
            bool resultado = true;
            string formatFecha = "dd/MM/yyyy";
            string formatFechaTime = "dd/MM/yyyy HH:mm:ss.fff";
            string concat = fecha.ToString(formatFecha, CultureInfo.InvariantCulture) + " 23:59:59.999";
            fecha = DateTime.ParseExact(concat, formatFechaTime, CultureInfo.InvariantCulture);
            return fecha;
        }

        public static string getCifrado(string parametro_key)
        {
            string strSalida = null;
            try
            {
                char nextChar;
                int code = 0;
                int lenContador = 0;
                if (parametro_key != null)
                {
                    strSalida = "";
                    for (int i = 0; i < parametro_key.Length; i++)
                    {

                        nextChar = parametro_key[i];
                        code = nextChar;
                        lenContador = i + 1;
                        code = code + lenContador ;
                        strSalida = strSalida + ((char)code).ToString();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return strSalida;
        }

        public static string getDescifrado(string parametro_key)
        {
            string strSalida = null;
            try
            {
                char nextChar;
                int code = 0;
                int lenContador = 0;
                if (parametro_key != null)
                {
                    strSalida = "";
                    for (int i = 0; i < parametro_key.Length; i++)
                    {

                        nextChar = parametro_key[i];
                        code = nextChar;
                        lenContador = i + 1;
                        code = code - lenContador;
                        strSalida = strSalida + ((char)code).ToString();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return strSalida;
        }

        private static readonly int iteration = 1000;
        private static readonly int sizeSalt = 16;
        private static readonly int sizeHash = 20;

        public static string APP_CODE_DESK = "WF"; //WF=WindowsForms;
        public static string APP_CODE_WEB = "WW"; //WW=WebApplication

        public static string HOST_APP = "HOST_UNDEF";

        /// <summary>Perfil del usuario</summary>
        public static string CODIGO_PERFIL = "PE";
        /// <summary>Codigo de Usuario</summary>
        public static string CODIGO_USUARIO = "US";

        public static string BLOQUEADO_db = "B";

        public static String ACTIVO_db = "A";
        public static String EST_CAMBIAR_db = "C";

        public static String INACTIVO_db = "I";
        public static int ACTIVO_NUM_db = 1;
        public static int INACTIVO_NUM_db = 2;



        /// <summary>'S' = Es como decir "yes" en el sistema, El Código de "SI o NO"</summary>
        public static String SI_db = "S";
        public static String YES_db = "Y";
        /// <summary>'N' = Es como decir "no" en el sistema, El Código de "SI o NO"</summary>
        public static String NO_db = "N";


        public static string APLICACION_CODIGO_SYS = "SY";
        public static string SEGURIDADGRUPO_COMPANIA = "999999";
        public static string PAR_SEGURIDADGRUPO_COMPANIA = "COMPANIASOCIO";
        public static string PAR_HABILITAR_DEPENDENCIA_CODE = "HAB_DEPEND";

        public static string INSERT_db = "I";
        public static string UPDATE_db = "U";
        public static string DELETE_db = "D";
        public static string TIPOO_OBJETO_db = "O";
        public static string TIPOO_CARPETA_db = "C";
        public static string TIPOO_ARCHIVO_db = "A";

        public static string FILTRO_NO_IN_TIPOOBJETO = "NO_IN_TIPODEOBJETO";
        public static string FILTRO_RANGO_MONTO = "CONS_RANGOMONTO";


        public static int CODE_WF_ETAPA_ACTUAL = 1;
        public static int CODE_WF_ETAPA_BLOQUEADA = 2;
        public static int CODE_WF_ETAPA_ANTERIOR = 3;
        public static int CODE_WF_ETAPA_SIGUIENTE = 4;


        public static string ICON_STATE_INI = "fa fa-clock-o";
        public static string ICON_STATE_MIDDLE = "fa fa-cogs";
        public static string ICON_STATE_END = "fa fa-check-circle";

        public static string TREE_TEMPLATE_TYPE_ETAPA = "Etapa";
        public static string TREE_TEMPLATE_TYPE_DOCUMENTO = "Document";
        public static string TREE_TEMPLATE_TYPE_DEFAULT = "Default";
        public static string TREE_TEMPLATE_TYPE_EMPTY = "Empty";

        public static string TIPO_EJERCICIO_PRESUPUESTO = "TIPO_P";
        public static string TIPO_EJERCICIO_CONTABILIZADO = "TIPO_R";
        public static string TIPO_EJERCICIO_COMPROMETIDO = "TIPO_C";


        public static string TIPO_TEXTO_db = "T";
        public static string TIPO_NUMERO_db = "N";
        public static string TIPO_FECHA_db = "D";

        public static string FLUJO_TIPO_PADRE_CODE = "P";
        public static string FLUJO_TIPO_HIJO_CODE = "H";

        public static string PAR_LONGIN_INTENTOSPERM = "LOG_INPERM";
        public static string LOGIN_CREDENCIAL_WINDOWS = "remote";

        public static string LOGIN_TIPO_USUARIO_BLOQUEADO = "USUARIO_BLOQUEADO";
        public static string LOGIN_TIPO_USUARIO_PRE_BLOQUEADO = "USUARIO_PRE_BLOQUEADO";
        public static string LOGIN_TIPO_USUARIO_INCORRECTO = "USUARIO_INCORRECTO";
        public static string LOGIN_TIPO_USUARIO_SINPERMISO = "USUARIO_SINPERMISO";
        public static string LOGIN_TIPO_USUARIO_CORRECTO = "USUARIO_CORRECTO";
        public static string LOGIN_TIPO_USUARIO_INACTIVO = "USUARIO_INACTIVO";
        public static string LOGIN_TIPO_USUARIO_NO_EXISTE_EMPL_PERSONA = "USUARIO_NOEXISTE_EMP_PER";

        private static string EncryptionKey = "aquituclave";
        static byte[] key = { };

        static byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        public static string PROYECTO_TODOS_MENOS_OG_CODE = "99";
        public static string PROYECTO_ONGOING_CODE = "OG";

        public static string MONEDA_LOCAL_CODE = "LO";
        public static string MONEDA_DOLAR_CODE = "EX";

        public static string Encrypt(string texto)
        {
            string encrypt = "";
            try
            {
                key = System.Text.Encoding.UTF8.GetBytes(EncryptionKey.Substring(0, 8));
                var des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(texto);
                var ms = new System.IO.MemoryStream();
                var cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                encrypt = Convert.ToBase64String(ms.ToArray());
                return encrypt;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        public static string Decrypt(string stringToDecrypt)
        {
            byte[] inputByteArray = new byte[stringToDecrypt.Length];
            try
            {
                key = System.Text.Encoding.UTF8.GetBytes(EncryptionKey.Substring(0, 8));
                var des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(stringToDecrypt);
                var ms = new System.IO.MemoryStream();
                var cs = new CryptoStream(ms, des.CreateDecryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        public static string EncodePassword(string password)
        {
            byte[] salt = new byte[UtilesCommons.sizeSalt];
            new RNGCryptoServiceProvider().GetBytes(salt);
            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, iteration);
            byte[] hash = pbkdf2.GetBytes(UtilesCommons.sizeHash);
            byte[] hashBytes = new byte[sizeHash + sizeSalt];
            Array.Copy(salt, 0, hashBytes, 0, sizeSalt);
            Array.Copy(hash, 0, hashBytes, sizeSalt, sizeHash);

            return System.Convert.ToBase64String(hashBytes);
        }

        public static bool VerifyEncodedPassword(string inputPassword, string encodedPassword)
        {
            byte[] hashBytes = System.Convert.FromBase64String(encodedPassword);

            byte[] salt = new byte[sizeSalt];
            Array.Copy(hashBytes, 0, salt, 0, sizeSalt);

            Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(inputPassword, salt, iteration);
            byte[] hash = pbkdf2.GetBytes(sizeHash);

            return CompareByteArrays(hashBytes, hash);
        }

        private static bool CompareByteArrays(byte[] hashBytes, byte[] hash)
        {
            for (int i = 0; i < sizeHash; i++)
                if (hashBytes[i + sizeSalt] != hash[i])
                    return false;
            return true;
        }

        private static string GetHeaderOrDefault(string name, string defaultValue)
        {
            return null;
        }

        public static List<EntidadFiltros> cargaMes(string codMes, string descMes)
        {
            int indexMes = 0;

            List<EntidadFiltros> clbMes = new List<EntidadFiltros>();

            EntidadFiltros filtro = new EntidadFiltros();

            filtro = new EntidadFiltros();
            filtro.codigo = "01";
            filtro.descripcion = "Enero";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "02";
            filtro.descripcion = "Febrero";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "03";
            filtro.descripcion = "Marzo";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "04";
            filtro.descripcion = "Abril";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "05";
            filtro.descripcion = "Mayo";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "06";
            filtro.descripcion = "Junio";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "07";
            filtro.descripcion = "Julio";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "08";
            filtro.descripcion = "Agosto";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "09";
            filtro.descripcion = "Setiembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "10";
            filtro.descripcion = "Octubre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "11";
            filtro.descripcion = "Noviembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "12";
            filtro.descripcion = "Diciembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
         
            return clbMes;
        }
        public static List<EntidadFiltros> cargaEstadoCivil(string codMes, string descMes)
        {
            int indexMes = 0;

            List<EntidadFiltros> clbMes = new List<EntidadFiltros>();

            EntidadFiltros filtro = new EntidadFiltros();

            filtro = new EntidadFiltros();
            filtro.codigo = "C";
            filtro.descripcion = "CASADO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "S";
            filtro.descripcion = "SOLTERO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "D";
            filtro.descripcion = "DIVORCIADO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "V";
            filtro.descripcion = "VIUDO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "O";
            filtro.descripcion = "OTROS";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();

            return clbMes;
        }
        public static int indexMes(string codMes, string descMes)
        {
            int indexMes = 0;

            List<EntidadFiltros> clbMes = new List<EntidadFiltros>();

            EntidadFiltros filtro = new EntidadFiltros();

            filtro = new EntidadFiltros();
            filtro.codigo = "01";
            filtro.descripcion = "Enero";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "02";
            filtro.descripcion = "Febrero";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "03";
            filtro.descripcion = "Marzo";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "04";
            filtro.descripcion = "Abril";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "05";
            filtro.descripcion = "Mayo";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "06";
            filtro.descripcion = "Junio";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "07";
            filtro.descripcion = "Julio";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "08";
            filtro.descripcion = "Agosto";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "09";
            filtro.descripcion = "Setiembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "10";
            filtro.descripcion = "Octubre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "11";
            filtro.descripcion = "Noviembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "12";
            filtro.descripcion = "Diciembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            foreach (var item in clbMes)
            {
                if (item.codigo.Equals(codMes))
                {
                    return indexMes;
                }
                indexMes = indexMes + 1;
            }

            return 0;
        }
        public static string obtenerCodigoMes(string codMes, string descMes)
        {
            int indexMes = 0;

            List<EntidadFiltros> clbMes = new List<EntidadFiltros>();

            EntidadFiltros filtro = new EntidadFiltros();

            filtro = new EntidadFiltros();
            filtro.codigo = "01";
            filtro.descripcion = "Enero";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "02";
            filtro.descripcion = "Febrero";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "03";
            filtro.descripcion = "Marzo";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "04";
            filtro.descripcion = "Abril";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "05";
            filtro.descripcion = "Mayo";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "06";
            filtro.descripcion = "Junio";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "07";
            filtro.descripcion = "Julio";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "08";
            filtro.descripcion = "Agosto";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "09";
            filtro.descripcion = "Setiembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "10";
            filtro.descripcion = "Octubre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "11";
            filtro.descripcion = "Noviembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "12";
            filtro.descripcion = "Diciembre";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            foreach (var item in clbMes)
            {
                if (item.descripcion.Equals(descMes))
                {
                    return item.codigo;
                }
                indexMes = indexMes + 1;
            }

            return null;
        }
        public static int indexEstadoCivil(string codigo, string descripcion)
        {
            int indexMes = 0;

            List<EntidadFiltros> clbMes = new List<EntidadFiltros>();

            EntidadFiltros filtro = new EntidadFiltros();

            filtro = new EntidadFiltros();
            filtro.codigo = "C";
            filtro.descripcion = "CASADO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "S";
            filtro.descripcion = "SOLTERO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "D";
            filtro.descripcion = "DIVORCIADO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "V";
            filtro.descripcion = "VIUDO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "O";
            filtro.descripcion = "OTROS";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            foreach (var item in clbMes)
            {
                if (item.codigo.Equals(codigo))
                {
                    return indexMes;
                }
                indexMes = indexMes + 1;
            }

            return 0;
        }
        public static string obtenerCodigoEC(string codigo, string descripcion)
        {
            int indexMes = 0;

            List<EntidadFiltros> clbMes = new List<EntidadFiltros>();

            EntidadFiltros filtro = new EntidadFiltros();

            filtro = new EntidadFiltros();
            filtro.codigo = "C";
            filtro.descripcion = "CASADO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "S";
            filtro.descripcion = "SOLTERO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "D";
            filtro.descripcion = "DIVORCIADO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "V";
            filtro.descripcion = "VIUDO(A)";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            filtro.codigo = "O";
            filtro.descripcion = "OTROS";
            clbMes.Add(filtro);

            filtro = new EntidadFiltros();
            foreach (var item in clbMes)
            {
                if (item.descripcion.Equals(descripcion))
                {
                    return item.codigo;
                }
                indexMes = indexMes + 1;
            }

            return null;
        }
    }
}
