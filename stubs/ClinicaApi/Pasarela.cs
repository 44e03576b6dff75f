// Stand-in for the card gateway (a billing service): security keys, session, BIN, transaction token and the encrypted authorization, which answers unpaid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace ClinicaApi
{
    public static class Pasarela
    {
        // Only test code sets it: the authorization then approves.
        public static bool Aprueba;

        // The merchants' users and passwords, as the app's Constants hold them.
        internal static readonly Dictionary<string, string> Comercios = new Dictionary<string, string>
        {
            ["gateway.site1@hospital.example"] = "<VISA_SITE1_PASSWORD>",
            ["gateway.site2@hospital.example"] = "<VISA_SITE2_PASSWORD>",
            ["visa.test@payments.example"] = "<VISA_TEST_PASSWORD>"
        };

        internal static string Marca(string tarjeta) => tarjeta.StartsWith("4") ? "visa" : tarjeta.StartsWith("5") ? "mastercard" : tarjeta.StartsWith("34") || tarjeta.StartsWith("37") ? "amex" : "dinersclub";

        internal static bool Luhn(string n) =>
            n.Length > 0 && n.All(char.IsDigit) && n.Reverse().Select((c, i) => (c - '0') * (i % 2 == 1 ? 2 : 1)).Sum(x => x > 9 ? x - 9 : x) % 10 == 0;
    }

    public static partial class Server
    {
        static partial void MapPasarela(WebApplication app, Datos d)
        {
            var accesos = new HashSet<string>();
            var sesiones = new HashSet<string>();
            var llaves = new Dictionary<string, (byte[] k, byte[] iv)>();
            string Nuevo(int n) => Convert.ToHexString(RandomNumberGenerator.GetBytes(n));
            string Auth(HttpContext h) => h.Request.Headers.Authorization.ToString();
            bool Vale(HashSet<string> s, HttpContext h) { lock (llaves) return s.Contains(Auth(h)); }
            IResult J(object o, int estado = 200) => Results.Json(o, Json, statusCode: estado);
            IResult No() => J(new { errorCode = 401, errorMessage = "Unauthorized access" }, 401);

            app.MapPost("/api.security/v2/security/keys", (HttpContext h) =>
            {
                var a = Auth(h);
                string[] uc;
                try { uc = Encoding.UTF8.GetString(Convert.FromBase64String(a.StartsWith("Basic ") ? a.Substring(6) : "")).Split(':', 2); }
                catch (FormatException) { return No(); }
                if (uc.Length < 2 || !Pasarela.Comercios.TryGetValue(uc[0], out var clave) || clave != uc[1]) return No();
                var acceso = Nuevo(32);
                var keys = Enumerable.Range(0, 2).Select(_ => (token: Nuevo(16), k: RandomNumberGenerator.GetBytes(32), iv: RandomNumberGenerator.GetBytes(16))).ToList();
                lock (llaves)
                {
                    accesos.Add(acceso);
                    keys.ForEach(x => llaves[x.token] = (x.k, x.iv));
                }
                return J(new
                {
                    accessToken = acceso, refreshToken = Nuevo(32), expiresIn = 3600,
                    keys = keys.Select(x => new { x.token, baseKey = Convert.ToBase64String(x.k), iv = Convert.ToBase64String(x.iv) })
                }, 201);
            });

            app.MapPost("/api.ecommerce/v2/ecommerce/token/session/{merchantId}", (HttpContext h) =>
            {
                if (!Vale(accesos, h)) return No();
                var clave = Nuevo(32);
                lock (llaves) sesiones.Add(clave);
                return J(new { sessionKey = clave, expirationTime = DateTimeOffset.Now.AddMinutes(15).ToUnixTimeMilliseconds() });
            });

            app.MapGet("/api.ecommerce/v2/ecommerce/bin/{bin}", (HttpContext h, string bin) =>
                Vale(accesos, h) ? J(new { bin, brand = Pasarela.Marca(bin) }) : No());

            app.MapPost("/api.ecommerce/v2/ecommerce/token/transaction/{merchantId}", (HttpContext h) =>
                Vale(sesiones, h) ? J(new { tokenId = Nuevo(16), expiration = DateTimeOffset.Now.AddMinutes(15).ToUnixTimeMilliseconds() }) : No());

            // The card and order come AES-encrypted with a key the security call issued; unpaid unless Pasarela.Aprueba.
            app.MapPost("/api.authorization/v3/authorization/ecommerce/encrypted/{merchantId}", async (HttpContext h) =>
            {
                if (!Vale(accesos, h)) return No();
                var fecha = DateTime.Now.ToString("yyMMddHHmmss");
                JsonNode e;
                try
                {
                    var cuerpo = await JsonNode.ParseAsync(h.Request.Body);
                    (byte[] k, byte[] iv) llave;
                    lock (llaves) llave = llaves[Api.Txt(cuerpo["key"])];
                    using var aes = Aes.Create();
                    var cifrado = Convert.FromBase64String(Api.Txt(cuerpo["payload"]));
                    e = JsonNode.Parse(aes.CreateDecryptor(llave.k, llave.iv).TransformFinalBlock(cifrado, 0, cifrado.Length));
                }
                catch (Exception)
                {
                    return J(new { errorCode = 400, errorMessage = "NOT AUTHORIZED", data = new { ACTION_CODE = "909", ACTION_DESCRIPTION = "No se pudo descifrar la solicitud de pago.", TRANSACTION_DATE = fecha } }, 400);
                }
                var tarjeta = Api.Txt(e["card"]?["cardNumber"]) ?? "";
                var monto = ((double?)e["order"]?["amount"] ?? 0).ToString("0.00", CultureInfo.InvariantCulture);
                var moneda = Api.Txt(e["order"]?["currency"]);
                var datos = new Dictionary<string, string>
                {
                    ["BRAND"] = Pasarela.Marca(tarjeta), ["CARD"] = tarjeta.Length > 10 ? tarjeta[..6] + new string('*', tarjeta.Length - 10) + tarjeta[^4..] : tarjeta,
                    ["AMOUNT"] = monto, ["CURRENCY"] = moneda, ["TRANSACTION_DATE"] = fecha
                };
                if (!Pasarela.Luhn(tarjeta))
                {
                    datos["ACTION_CODE"] = "180";
                    datos["ACTION_DESCRIPTION"] = "Número de tarjeta inválido.";
                    return J(new { errorCode = 400, errorMessage = "NOT AUTHORIZED", data = datos }, 400);
                }
                var aprueba = Pasarela.Aprueba;
                datos["ACTION_CODE"] = aprueba ? "000" : "191";
                datos["ACTION_DESCRIPTION"] = aprueba ? "Aprobado y completado con éxito" : "Operación denegada. Contacte a la entidad emisora de su tarjeta.";
                datos["STATUS"] = aprueba ? "Authorized" : "Not Authorized";
                if (aprueba)
                {
                    datos["TRANSACTION_ID"] = Nuevo(8);
                    datos["AUTHORIZATION_CODE"] = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
                }
                var orden = new { purchaseNumber = Api.Txt(e["order"]?["purchaseNumber"]), amount = monto, currency = moneda, actionCode = datos["ACTION_CODE"], transactionDate = fecha };
                return J(new { order = orden, dataMap = datos });
            });
        }
    }
}
