// The gateway's data: what the callers fill in and what the gateway's JSON carries.
using System.Collections.Generic;

namespace Pridevel.Models
{
    public class Credential
    {
        public string User { get; set; }
        public string Password { get; set; }
    }

    public class Environment
    {
        public string Protocol { get; set; }
        public string Host { get; set; }
    }

    public class Session
    {
        public double amount { get; set; }
        public string merchantId { get; set; }
        public string channel { get; set; }
        public AntiFraude antifraud { get; set; }
        public string sessionKey { get; set; }
        public long expirationTime { get; set; }
    }

    public class AntiFraude
    {
        public string clientIp { get; set; }
        public Dictionary<string, string> merchantDefineData { get; set; } = new Dictionary<string, string>();
        public BillingAddress billingAddress { get; set; }
        public string deviceFingerprintId { get; set; }
    }

    public class BillingAddress
    {
        public string street1 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postalCode { get; set; }
        public string country { get; set; }
    }

    public class Order
    {
        public string tokenId { get; set; }
        public string purchaseNumber { get; set; }
        public string productId { get; set; }
        public double amount { get; set; }
        public string currency { get; set; }
        public string installment { get; set; }
        public BillingAddress billingAddress { get; set; }
    }

    public class Customer
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public int documentType { get; set; }
        public string documentNumber { get; set; }
    }

    public class Card
    {
        public string cardNumber { get; set; }
        public string expirationMonth { get; set; }
        public string expirationYear { get; set; }
        public string cvv2 { get; set; }
        public int verify { get; set; }
        public string alias { get; set; }
        public string tokenId { get; set; }
    }

    public class Alias
    {
        public string aliasId { get; set; }
        public string aliasName { get; set; }
        public string cvv2 { get; set; }
        public int requestCVV2 { get; set; }
        public string userToken { get; set; }
    }

    public class Transaction
    {
        public string merchantId { get; set; }
        public string channel { get; set; }
        public string clientIp { get; set; }
        public Order order { get; set; } = new Order();
        public Customer customer { get; set; } = new Customer();
        public Card card { get; set; } = new Card();
        public Alias alias { get; set; } = new Alias();
        public string tokenId { get; set; }
        public long expiration { get; set; }
        public bool redirectToVbV { get; set; }
    }

    public class CardHolder
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public int documentType { get; set; }
        public string documentNumber { get; set; }
    }

    public class Ecommerce
    {
        public string channel { get; set; }
        public string captureType { get; set; }
        public int countable { get; set; }
        public string terminalId { get; set; }
        public int terminalUnattended { get; set; }
        public Order order { get; set; }
        public Card card { get; set; }
        public CardHolder cardHolder { get; set; } = new CardHolder();
        public AntiFraude antifraud { get; set; } = new AntiFraude();
    }

    public class EcommerceEncryptepPayload
    {
        public string payload { get; set; }
        public string key { get; set; }
    }

    public class UserInterface
    {
        public string pageColor { get; set; }
        public System.Drawing.Color entryBorderColor { get; set; }
        public string buttonPaymentColor { get; set; }
        public string buttonPaymentTextColor { get; set; }
        public string buttonPaymentText { get; set; }
        public bool buttonPaymentAmount { get; set; }
        public string buttonPaymentAmountText { get; set; }
        public string buttonPaymentAmountCurrencyConverted { get; set; }
        public string logo { get; set; }
        public int logoHeight { get; set; }
        public int logoWidth { get; set; }
        public int logoTop { get; set; }
        public bool nombreEnable { get; set; }
        public bool apellidoEnable { get; set; }
        public bool correoEnable { get; set; }
        public string nombreComercio { get; set; }
        public bool nombreComercioShow { get; set; }
    }

    public class ConfigurationMerchant
    {
    }

    public class Security
    {
        public string Authorization { get; set; }
        public string accessToken { get; set; }
        public string refreshToken { get; set; }
        public int expiresIn { get; set; }
        public List<Keys> keys { get; set; }
    }

    public class Keys
    {
        public Keys() { }
        public Keys(string token, string baseKey, string iv) { this.token = token; this.baseKey = baseKey; this.iv = iv; }
        public string token { get; set; }
        public string baseKey { get; set; }
        public string iv { get; set; }
    }

    public class Response
    {
        public Response(string code, string message) { this.code = code; this.message = message; }
        public string code { get; set; }
        public string message { get; set; }
    }
}

namespace Pridevel.Models.Enums
{
    public enum Channel { mobile, web }
}
