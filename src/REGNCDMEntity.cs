using Dot.StreamObject;
namespace Ixlelin.Entity {
	/// <summary>
	/// Record of the REGNCDM table. Each mapped property links to a column of the same name.
	/// </summary>
	public class REGNCDMEntity : EntityObject {
		private string _REGN_CODE = "";
		[AttributeMapping (TableName = "REGNCDM", ColumnName = "REGN_CODE")]

		public string REGN_CODE {
			get { return _REGN_CODE; }
			set { _REGN_CODE = value; }
		}
	}
}
