/*
 * Groups a payment response into four parts: header, order, data map and data. Each part is
 * reachable both through a public field and through a virtual property.
 */
using System;

namespace AppPaciente.Core.Clinica_Persistence.Domain
{
    [Serializable]
    public class ResponseVisaDto
    {
        /// <summary>
        /// The public fields and the properties share the same storage, so a write through either
        /// one changes what the other returns.
        /// </summary>
        public ResHeader header;

        public ResOrder order;

        public ResDataMap dataMap;

        public ResData data;



        /// <summary>
        /// Fills every part with an empty instance, so a new object returns no nulls until
        /// something assigns one.
        /// </summary>
        public ResponseVisaDto()
        {
            header = new ResHeader();
            order = new ResOrder();
            dataMap = new ResDataMap();
            data = new ResData();
        }

        public virtual ResHeader Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
            }
        }

        public virtual ResOrder Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }

        public virtual ResDataMap DataMap
        {
            get
            {
                return dataMap;
            }
            set
            {
                dataMap = value;
            }
        }

        public virtual ResData Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

	}
}
