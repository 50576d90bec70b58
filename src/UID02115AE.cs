/*
 * Holds one FORWTBM record as ten string properties, each tied to its column by AttributeMapping.
 * It also carries fields with no mapping that the UI action and its model pass back and forth: an
 * exception list, a data status, activity codes, security codes and add/change audit values. Every
 * string field starts as "", so a fresh entity returns no null from a getter unless a setter
 * stores one. PK_DATA derives a key string from FORW_CODE alone.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
namespace Ixlelin.UserPanel {
	public class UID02115AE : EntityObject {
		/// <summary>
		/// FORW_CODE is the only column PK_DATA uses, so it serves as this entity's key.
		/// </summary>
		private string _FORW_CODE = "";
		/// <summary>
		/// The attribute applies to the property declared below it, despite the blank line between
		/// them. Each mapped property in this class repeats this field, attribute and property
		/// pattern against table FORWTBM.
		/// </summary>
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_CODE")]

		public string FORW_CODE {
			get { return _FORW_CODE; }
			set { _FORW_CODE = value; }
		}

		private string _FORW_NAME01 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_NAME01")]

		public string FORW_NAME01 {
			get { return _FORW_NAME01; }
			set { _FORW_NAME01 = value; }
		}

		private string _FORW_ADR01 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_ADR01")]

		public string FORW_ADR01 {
			get { return _FORW_ADR01; }
			set { _FORW_ADR01 = value; }
		}

		private string _FORW_ADR02 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_ADR02")]

		public string FORW_ADR02 {
			get { return _FORW_ADR02; }
			set { _FORW_ADR02 = value; }
		}

		private string _FORW_ADR03 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_ADR03")]

		public string FORW_ADR03 {
			get { return _FORW_ADR03; }
			set { _FORW_ADR03 = value; }
		}

		private string _FORW_ADR04 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_ADR04")]

		public string FORW_ADR04 {
			get { return _FORW_ADR04; }
			set { _FORW_ADR04 = value; }
		}

		/// <summary>
		/// REGN_CODE has no FORW_ prefix, but it is still mapped to table FORWTBM like the other
		/// columns.
		/// </summary>
		private string _REGN_CODE = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "REGN_CODE")]

		public string REGN_CODE {
			get { return _REGN_CODE; }
			set { _REGN_CODE = value; }
		}

		private string _FORW_CONT = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_CONT")]

		public string FORW_CONT {
			get { return _FORW_CONT; }
			set { _FORW_CONT = value; }
		}

		private string _FORW_FAX = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_FAX")]

		public string FORW_FAX {
			get { return _FORW_FAX; }
			set { _FORW_FAX = value; }
		}

		private string _FORW_TEL = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "FORW_TEL")]

		public string FORW_TEL {
			get { return _FORW_TEL; }
			set { _FORW_TEL = value; }
		}

        // MANDATORY FOR PAINVOKER
        public List<LogisticException> Exceptions = new List<LogisticException> ();
        /// <summary>
        /// None of the fields from here on carry AttributeMapping, so the mapping does not tie them
        /// to FORWTBM columns.
        /// </summary>
        private string _DATA_ATVT_CODE = "";
        /// <summary>
        /// The UI action copies a retrieved entity into its view only when the model has changed
        /// this from "Unproven" to "Verified".
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";
        private string _P_DATA = "";
        /// <summary>
        /// Each entity gets its own Wxf instance, so the getter returns non-null until a setter
        /// replaces it.
        /// </summary>
        private Wxf _Wxf = new Wxf ();
        private string _USECURITY_CODE1 = "";
        private string _USECURITY_CODE2 = "";
        private string _USECURITY_CODE3 = "";
        private string _USECURITY_CODE4 = "";
        private string _USECURITY_CODE5 = "";
        private string _USECURITY_CODE6 = "";
        /// <summary>
        /// This is the only int field here, and it starts at 50 rather than zero.
        /// </summary>
        private int _USECURITY_RIGHT = 50;
        /// <summary>
        /// The add and change values are plain strings, so whoever sets them decides their format.
        /// </summary>
        private string _UZADD_DATE = "";
        private string _UZADD_USER = "";
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";

        public string DATA_STATUS_CODE {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public string DATA_ATVT_CODE {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }

        public string ATVT_CODE {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        
        public string P_DATA {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }

        public Wxf Wxf {
            get { return _Wxf; }
            set { _Wxf = value; }
        }

        public string PK_DATA {
            // Recomputed on every get; for FORW_CODE "A1" the encoder receives "FORW_CODE=A1". The
            // PICKUP branch of the UI action reads FORW_CODE back from name=value pairs with
            // Base64 decoding turned on, which is the same shape.
            get { return ZZGeneral.Base64Encoder ("FORW_CODE=" + FORW_CODE); }
        }

        public string USECURITY_CODE1 {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }

        public string USECURITY_CODE2 {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }

        public string USECURITY_CODE3 {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }

        public string USECURITY_CODE4 {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }

        public string USECURITY_CODE5 {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }

        public string USECURITY_CODE6 {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        public int USECURITY_RIGHT {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }

        public string UZADD_DATE {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }

        public string UZADD_USER {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }

        public string UZCHG_DATE {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }

        public string UZCHG_USER {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
	}
}
