using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;

/// <summary>
/// The processing rules of all plans as a typed DataSet (one table, ProcessingRule): each row names
/// a folder that a plan (ProviderID) watches, with its action and the file kinds it takes.
/// BackupRules.xml and the DefaultRules files are this DataSet's XML.
/// </summary>
[Serializable]
public class ProcessingRules : DataSet
{
	private ProcessingRuleDataTable mProcessingRule;

	public ProcessingRules()
	{
		DataSetName = "ProcessingRules";
		mProcessingRule = new ProcessingRuleDataTable();
		Tables.Add(mProcessingRule);
	}

	/// <summary>Remoting carries the rules as their XML.</summary>
	protected ProcessingRules(SerializationInfo info, StreamingContext context)
		: this()
	{
		ReadXml(new StringReader(info.GetString("Rules")));
		AcceptChanges();
	}

	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		info.AddValue("Rules", GetXml());
	}

	public ProcessingRuleDataTable ProcessingRule
	{
		get { return mProcessingRule; }
	}

	[Serializable]
	public class ProcessingRuleDataTable : DataTable, System.Collections.IEnumerable
	{
		public ProcessingRuleDataTable()
			: base("ProcessingRule")
		{
			Columns.Add("ID", typeof(string));
			Columns.Add("ProviderID", typeof(string));
			Columns.Add("Enabled", typeof(bool));
			Columns.Add("IsSystem", typeof(bool));
			Columns.Add("Type", typeof(string));
			Columns.Add("Path", typeof(string));
			Columns.Add("Action", typeof(string));
			Columns.Add("Recursive", typeof(bool));
			Columns.Add("Extensions", typeof(string));
			Columns.Add("Exceptions", typeof(string));
			Columns.Add("Tags", typeof(string));
		}

		protected ProcessingRuleDataTable(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public int Count
		{
			get { return Rows.Count; }
		}

		public ProcessingRuleRow this[int index]
		{
			get { return (ProcessingRuleRow)Rows[index]; }
		}

		public ProcessingRuleRow NewProcessingRuleRow()
		{
			return (ProcessingRuleRow)NewRow();
		}

		public void AddProcessingRuleRow(ProcessingRuleRow row)
		{
			Rows.Add(row);
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return Rows.GetEnumerator();
		}

		protected override DataTable CreateInstance()
		{
			return new ProcessingRuleDataTable();
		}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new ProcessingRuleRow(builder);
		}

		protected override Type GetRowType()
		{
			return typeof(ProcessingRuleRow);
		}
	}

	public class ProcessingRuleRow : DataRow
	{
		internal ProcessingRuleRow(DataRowBuilder builder)
			: base(builder)
		{
		}

		private string Str(string column)
		{
			return IsNull(column) ? string.Empty : (string)this[column];
		}

		private bool Bool(string column, bool defaultValue)
		{
			return IsNull(column) ? defaultValue : (bool)this[column];
		}

		public string ID { get { return Str("ID"); } set { this["ID"] = value; } }
		public string ProviderID { get { return Str("ProviderID"); } set { this["ProviderID"] = value; } }
		public bool Enabled { get { return Bool("Enabled", true); } set { this["Enabled"] = value; } }
		public bool IsSystem { get { return Bool("IsSystem", false); } set { this["IsSystem"] = value; } }
		public string Type { get { return Str("Type"); } set { this["Type"] = value; } }
		public string Path { get { return Str("Path"); } set { this["Path"] = value; } }
		public string Action { get { return Str("Action"); } set { this["Action"] = value; } }
		public bool Recursive { get { return Bool("Recursive", true); } set { this["Recursive"] = value; } }
		/// <summary>File patterns the rule takes, separated by ';' (empty: every file).</summary>
		public string Extensions { get { return Str("Extensions"); } set { this["Extensions"] = value; } }
		/// <summary>File patterns the rule leaves out, separated by ';'.</summary>
		public string Exceptions { get { return Str("Exceptions"); } set { this["Exceptions"] = value; } }
		public string Tags { get { return Str("Tags"); } set { this["Tags"] = value; } }
	}
}
