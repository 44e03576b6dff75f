/*
 * Holds one payment order result as plain values: the token and transaction identifiers, the
 * purchase and product numbers, the requested and authorized amounts, the currency, and the codes
 * and date returned for the transaction. Each private field has a virtual property whose getter
 * and setter pass the value through unchanged. No checks are made, so nulls and empty strings are
 * kept exactly as given.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    /// <summary>
    /// Marked serializable so field-based runtime serializers copy the private fields below as they
    /// are.
    /// </summary>
    [Serializable]
    public class ResOrder
    {
		string tokenId;

		string purchaseNumber;

		string productId;

		/// <summary>
		/// Requested amount, kept separate from authorizedAmount; no setter links or compares the
		/// two.
		/// </summary>
		double amount;

		string currency;

		double authorizedAmount;

		string authorizationCode;

		string actionCode;

		string traceNumber;

		/// <summary>
		/// Kept as text; nothing here parses it or checks its format.
		/// </summary>
		string transactionDate;

		string transactionId;



		public ResOrder()
		{
		}

		public virtual string TokenId
		{
			get
			{
				return this.tokenId;
			}
			set
			{
				this.tokenId = value;
			}
		}

		public virtual string PurchaseNumber
		{
			get
			{
				return this.purchaseNumber;
			}
			set
			{
				this.purchaseNumber = value;
			}
		}

		public virtual string ProductId
		{
			get
			{
				return this.productId;
			}
			set
			{
				this.productId = value;
			}
		}

		public virtual double Amount
		{
			get
			{
				return this.amount;
			}
			set
			{
				this.amount = value;
			}
		}

		public virtual string Currency
		{
			get
			{
				return this.currency;
			}
			set
			{
				this.currency = value;
			}
		}

		public virtual double AuthorizedAmount
		{
			get
			{
				return this.authorizedAmount;
			}
			set
			{
				this.authorizedAmount = value;
			}
		}

		public virtual string AuthorizationCode
		{
			get
			{
				return this.authorizationCode;
			}
			set
			{
				this.authorizationCode = value;
			}
		}

		public virtual string ActionCode
		{
			get
			{
				return this.actionCode;
			}
			set
			{
				this.actionCode = value;
			}
		}

		public virtual string TraceNumber
		{
			get
			{
				return this.traceNumber;
			}
			set
			{
				this.traceNumber = value;
			}
		}

		public virtual string TransactionDate
		{
			get
			{
				return this.transactionDate;
			}
			set
			{
				this.transactionDate = value;
			}
		}

		public virtual string TransactionId
		{
			get
			{
				return this.transactionId;
			}
			set
			{
				this.transactionId = value;
			}
		}
	}
}
