/*
 * Holds one row of the FORWTBM table as a plain record: each public property wraps a private field
 * and carries an AttributeMapping that names the table and a column with the same name as the
 * property, for code that maps properties to columns through that attribute. Text columns start as
 * empty strings, so a property that was never set reads as "" rather than null. The two DateTime
 * columns start at DateTime.MinValue and the int column starts at 0. The accessors do no checking,
 * trimming or conversion, so a null assigned to a string property is stored and returned as null.
 */
using System;
using Dot.StreamObject;
namespace Ixlelin.Entity {
	/// <summary>
	/// Record of the FORWTBM table. Each mapped property links to a column of the same name.
	/// </summary>
	public class FORWTBMEntity : EntityObject {
		/// <summary>
		/// Starts as "" so a new record's code reads as empty rather than null; nothing here checks
		/// that a value is set or unique before the record is used.
		/// </summary>
		private string _FORW_CODE = "";
		/// <summary>
		/// Although a blank line follows it, this attribute attaches to the property declared next,
		/// not to the field above, so moving or reordering lines must keep each attribute directly
		/// ahead of its own property.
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

		/// <summary>
		/// The four address columns are independent: an empty middle part stays "" and the later
		/// parts are not shifted up.
		/// </summary>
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
		/// REGNCDMEntity maps a column of the same name to the REGNCDM table; nothing here checks
		/// that a value set on this property exists there.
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

		/// <summary>
		/// With no initializer, a new record holds DateTime.MinValue until it is set, and as a
		/// value type it can never hold null.
		/// </summary>
		private DateTime _ZADD_DATE;
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZADD_DATE")]

		public DateTime ZADD_DATE {
			get { return _ZADD_DATE; }
			set { _ZADD_DATE = value; }
		}

		private string _ZADD_USER = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZADD_USER")]

		public string ZADD_USER {
			get { return _ZADD_USER; }
			set { _ZADD_USER = value; }
		}

		/// <summary>
		/// Like ZADD_DATE, this starts at DateTime.MinValue; neither setter compares the two dates,
		/// so a change date earlier than the add date is accepted.
		/// </summary>
		private DateTime _ZCHG_DATE;
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZCHG_DATE")]

		public DateTime ZCHG_DATE {
			get { return _ZCHG_DATE; }
			set { _ZCHG_DATE = value; }
		}

		private string _ZCHG_USER = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZCHG_USER")]

		public string ZCHG_USER {
			get { return _ZCHG_USER; }
			set { _ZCHG_USER = value; }
		}

		/// <summary>
		/// The six ZSECURITY_CODE properties follow one pattern, each on its own column; they start
		/// empty and are set independently of one another.
		/// </summary>
		private string _ZSECURITY_CODE1 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZSECURITY_CODE1")]

		public string ZSECURITY_CODE1 {
			get { return _ZSECURITY_CODE1; }
			set { _ZSECURITY_CODE1 = value; }
		}

		private string _ZSECURITY_CODE2 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZSECURITY_CODE2")]

		public string ZSECURITY_CODE2 {
			get { return _ZSECURITY_CODE2; }
			set { _ZSECURITY_CODE2 = value; }
		}

		private string _ZSECURITY_CODE3 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZSECURITY_CODE3")]

		public string ZSECURITY_CODE3 {
			get { return _ZSECURITY_CODE3; }
			set { _ZSECURITY_CODE3 = value; }
		}

		private string _ZSECURITY_CODE4 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZSECURITY_CODE4")]

		public string ZSECURITY_CODE4 {
			get { return _ZSECURITY_CODE4; }
			set { _ZSECURITY_CODE4 = value; }
		}

		private string _ZSECURITY_CODE5 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZSECURITY_CODE5")]

		public string ZSECURITY_CODE5 {
			get { return _ZSECURITY_CODE5; }
			set { _ZSECURITY_CODE5 = value; }
		}

		private string _ZSECURITY_CODE6 = "";
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZSECURITY_CODE6")]

		public string ZSECURITY_CODE6 {
			get { return _ZSECURITY_CODE6; }
			set { _ZSECURITY_CODE6 = value; }
		}

		/// <summary>
		/// This is the only int column: it starts at 0, and the setter accepts any value, including
		/// a negative one.
		/// </summary>
		private int _ZSECURITY_RIGHT;
		[AttributeMapping (TableName = "FORWTBM", ColumnName = "ZSECURITY_RIGHT")]

		public int ZSECURITY_RIGHT {
			get { return _ZSECURITY_RIGHT; }
			set { _ZSECURITY_RIGHT = value; }
		}
	}
}
