/*
 * Holds eight string values, each behind a virtual property that reads and writes its own private
 * backing field with no checks or conversion, so AMOUNT and the other values stay text.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
	/// <summary>
	/// With [Serializable], field-based runtime serializers store the private _Conflict fields
	/// under those field names, while property-based serializers use the public upper-case property
	/// names.
	/// </summary>
	[Serializable]
	public class ResData
	{
		private string CURRENCY_Conflict;
		private string ACTION_CODE_Conflict;
		private string STATUS_Conflict;
		private string ACTION_DESCRIPTION_Conflict;
		private string AMOUNT_Conflict;
		private string SIGNATURE_Conflict;
		private string BRAND_Conflict;
		private string MERCHANT_Conflict;
		/// <summary>
		/// Each property is virtual, so a subclass can override its getter and setter; an override
		/// that never calls the base member leaves the backing field unused, because that field is
		/// private to this class.
		/// </summary>
		public virtual string CURRENCY
		{
			get
			{
				return CURRENCY_Conflict;
			}
			set
			{
				CURRENCY_Conflict = value;
			}
		}
		public virtual string ACTION_CODE
		{
			get
			{
				return ACTION_CODE_Conflict;
			}
			set
			{
				ACTION_CODE_Conflict = value;
			}
		}
		public virtual string STATUS
		{
			get
			{
				return STATUS_Conflict;
			}
			set
			{
				STATUS_Conflict = value;
			}
		}
		public virtual string ACTION_DESCRIPTION
		{
			get
			{
				return ACTION_DESCRIPTION_Conflict;
			}
			set
			{
				ACTION_DESCRIPTION_Conflict = value;
			}
		}
		public virtual string AMOUNT
		{
			get
			{
				return AMOUNT_Conflict;
			}
			set
			{
				AMOUNT_Conflict = value;
			}
		}
		public virtual string SIGNATURE
		{
			get
			{
				return SIGNATURE_Conflict;
			}
			set
			{
				SIGNATURE_Conflict = value;
			}
		}
		public virtual string BRAND
		{
			get
			{
				return BRAND_Conflict;
			}
			set
			{
				BRAND_Conflict = value;
			}
		}
		public virtual string MERCHANT
		{
			get
			{
				return MERCHANT_Conflict;
			}
			set
			{
				MERCHANT_Conflict = value;
			}
		}
	}
}
