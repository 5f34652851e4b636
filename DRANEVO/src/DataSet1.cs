/*
 * Builds a typed DataSet of five string-only tables. Each table is a TypedTable subclass that
 * fixes its column names in its constructor and adds rows through a typed Add…Row method whose
 * parameters follow the column order. The DataSet constructor creates each table once, keeps it in
 * a get-only property and registers that same instance in Tables. Row objects come from the
 * DataTable machinery: GetRowType names the row class and each table's NewRowFromBuilder
 * constructs it. Rows.Add therefore hands back an instance whose typed properties read and write
 * by column name.
 */
using System.Data;

namespace DRANEVO
{
    /// <summary>
    /// Typed data set of the all-data report (ReportMake): string columns only.
    /// DataTable1 general settings, DataTable2 the print header, DataTable3 profiles by step,
    /// DataTable4 PID blocks, DataTable5 pattern options.
    /// </summary>
    public class DataSet1 : DataSet
    {
        /// <summary>
        /// Get-only: each table is assigned once in the constructor, so the property and Tables
        /// hold the same object for the life of the set.
        /// </summary>
        public DataTable1DataTable DataTable1 { get; }
        public DataTable2DataTable DataTable2 { get; }
        public DataTable3DataTable DataTable3 { get; }
        public DataTable4DataTable DataTable4 { get; }
        public DataTable5DataTable DataTable5 { get; }

        public DataSet1()
        {
            // DataSetName is the name of the root element when the set is written as XML, so
            // changing it changes that element.
            DataSetName = "DataSet1";
            // The assignment yields the new table, so one statement both sets the property and
            // adds the table to Tables. A DataTable can belong to only one DataSet, so these table
            // objects cannot also be added to another set.
            Tables.Add(DataTable1 = new DataTable1DataTable());
            Tables.Add(DataTable2 = new DataTable2DataTable());
            Tables.Add(DataTable3 = new DataTable3DataTable());
            Tables.Add(DataTable4 = new DataTable4DataTable());
            Tables.Add(DataTable5 = new DataTable5DataTable());
        }

        /// <summary>Table of string columns whose rows are of type TRow.</summary>
        public abstract class TypedTable<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// base(name) sets TableName. Columns are added in the order given, and AddRow's values
            /// must follow that same order: for DataTable1, the first value goes to ParaName and
            /// the second to ParaSet. A repeated column name makes Columns.Add throw.
            /// </summary>
            protected TypedTable(string name, params string[] columns) : base(name)
            {
                foreach (string c in columns)
                {
                    Columns.Add(c, typeof(string));
                }
            }
            /// <summary>
            /// Reports TRow as the row type so the table knows which row class it holds; each
            /// subclass pairs this with NewRowFromBuilder, which actually constructs the TRow.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(TRow); }
            /// <summary>
            /// Rows.Add builds a row through NewRowFromBuilder, fills the values by position and
            /// appends it; the cast to TRow holds only because each subclass overrides
            /// NewRowFromBuilder. Fewer values than columns leave the rest DBNull, and more values
            /// than columns throw ArgumentException. A null value gives the column its default,
            /// DBNull, so the matching typed getter then throws.
            /// </summary>
            protected TRow AddRow(params object[] values) { return (TRow)Rows.Add(values); }
        }

        /// <summary>
        /// Two-column table; each row holds one ParaName and one ParaSet string.
        /// </summary>
        public class DataTable1DataTable : TypedTable<DataTable1Row>
        {
            public DataTable1DataTable() : base("DataTable1", "ParaName", "ParaSet") { }
            /// <summary>
            /// Without this override the table would create plain DataRow objects, and the (TRow)
            /// cast in AddRow would throw InvalidCastException.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DataTable1Row(builder); }
            public DataTable1Row AddDataTable1Row(string ParaName, string ParaSet)
            {
                // Returns the appended row, so a caller can still change its fields through the
                // typed properties.
                return AddRow(ParaName, ParaSet);
            }
        }

        public class DataTable2DataTable : TypedTable<DataTable2Row>
        {
            /// <summary>
            /// Nine columns, and AddDataTable2Row passes all nine values in exactly this order;
            /// reordering the names here without reordering the argument list puts values under the
            /// wrong column.
            /// </summary>
            public DataTable2DataTable() : base("DataTable2", "Address", "Tel", "Header", "Title", "Koumoku", "SetData", "TaniT", "Day", "SoName") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DataTable2Row(builder); }
            public DataTable2Row AddDataTable2Row(string Address, string Tel, string Header, string Title, string Koumoku, string SetData, string TaniT, string Day, string SoName)
            {
                return AddRow(Address, Tel, Header, Title, Koumoku, SetData, TaniT, Day, SoName);
            }
        }

        public class DataTable3DataTable : TypedTable<DataTable3Row>
        {
            /// <summary>
            /// ParaName plus ten step columns: one row carries one parameter across steps 1 to 10,
            /// with Step1 as the second value given to AddRow.
            /// </summary>
            public DataTable3DataTable() : base("DataTable3", "ParaName", "Step1", "Step2", "Step3", "Step4", "Step5", "Step6", "Step7", "Step8", "Step9", "Step10") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DataTable3Row(builder); }
            public DataTable3Row AddDataTable3Row(string ParaName, string Step1, string Step2, string Step3, string Step4, string Step5, string Step6, string Step7, string Step8, string Step9, string Step10)
            {
                return AddRow(ParaName, Step1, Step2, Step3, Step4, Step5, Step6, Step7, Step8, Step9, Step10);
            }
        }

        public class DataTable4DataTable : TypedTable<DataTable4Row>
        {
            /// <summary>
            /// Same shape as DataTable3, with Block1 to Block10 in place of the steps.
            /// </summary>
            public DataTable4DataTable() : base("DataTable4", "ParaName", "Block1", "Block2", "Block3", "Block4", "Block5", "Block6", "Block7", "Block8", "Block9", "Block10") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DataTable4Row(builder); }
            public DataTable4Row AddDataTable4Row(string ParaName, string Block1, string Block2, string Block3, string Block4, string Block5, string Block6, string Block7, string Block8, string Block9, string Block10)
            {
                return AddRow(ParaName, Block1, Block2, Block3, Block4, Block5, Block6, Block7, Block8, Block9, Block10);
            }
        }

        public class DataTable5DataTable : TypedTable<DataTable5Row>
        {
            /// <summary>
            /// Same shape again, with Pattern1 to Pattern10.
            /// </summary>
            public DataTable5DataTable() : base("DataTable5", "ParaName", "Pattern1", "Pattern2", "Pattern3", "Pattern4", "Pattern5", "Pattern6", "Pattern7", "Pattern8", "Pattern9", "Pattern10") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DataTable5Row(builder); }
            public DataTable5Row AddDataTable5Row(string ParaName, string Pattern1, string Pattern2, string Pattern3, string Pattern4, string Pattern5, string Pattern6, string Pattern7, string Pattern8, string Pattern9, string Pattern10)
            {
                return AddRow(ParaName, Pattern1, Pattern2, Pattern3, Pattern4, Pattern5, Pattern6, Pattern7, Pattern8, Pattern9, Pattern10);
            }
        }

        // A column never set is DBNull; reading it throws, as in a generated typed data set.
        public class DataTable1Row : DataRow
        {
            /// <summary>
            /// Internal constructor: code outside this assembly obtains rows only from a table,
            /// through its NewRowFromBuilder.
            /// </summary>
            internal DataTable1Row(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Each getter casts the stored object to string, which throws InvalidCastException on
            /// DBNull. Each setter stores into the column of the same name, so a mistyped name
            /// string throws ArgumentException at run time rather than failing to compile.
            /// </summary>
            public string ParaName { get { return (string)this["ParaName"]; } set { this["ParaName"] = value; } }
            public string ParaSet { get { return (string)this["ParaSet"]; } set { this["ParaSet"] = value; } }
        }

        public class DataTable2Row : DataRow
        {
            internal DataTable2Row(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// These properties map one-to-one onto the columns DataTable2DataTable declares; a
            /// column renamed there must be renamed in the index string here too.
            /// </summary>
            public string Address { get { return (string)this["Address"]; } set { this["Address"] = value; } }
            public string Tel { get { return (string)this["Tel"]; } set { this["Tel"] = value; } }
            public string Header { get { return (string)this["Header"]; } set { this["Header"] = value; } }
            public string Title { get { return (string)this["Title"]; } set { this["Title"] = value; } }
            public string Koumoku { get { return (string)this["Koumoku"]; } set { this["Koumoku"] = value; } }
            public string SetData { get { return (string)this["SetData"]; } set { this["SetData"] = value; } }
            public string TaniT { get { return (string)this["TaniT"]; } set { this["TaniT"] = value; } }
            public string Day { get { return (string)this["Day"]; } set { this["Day"] = value; } }
            public string SoName { get { return (string)this["SoName"]; } set { this["SoName"] = value; } }
        }

        public class DataTable3Row : DataRow
        {
            internal DataTable3Row(DataRowBuilder rb) : base(rb) { }
            public string ParaName { get { return (string)this["ParaName"]; } set { this["ParaName"] = value; } }
            /// <summary>
            /// Stepn is column n of the table, ParaName being column 0, so this[3] reads the same
            /// value as Step3.
            /// </summary>
            public string Step1 { get { return (string)this["Step1"]; } set { this["Step1"] = value; } }
            public string Step2 { get { return (string)this["Step2"]; } set { this["Step2"] = value; } }
            public string Step3 { get { return (string)this["Step3"]; } set { this["Step3"] = value; } }
            public string Step4 { get { return (string)this["Step4"]; } set { this["Step4"] = value; } }
            public string Step5 { get { return (string)this["Step5"]; } set { this["Step5"] = value; } }
            public string Step6 { get { return (string)this["Step6"]; } set { this["Step6"] = value; } }
            public string Step7 { get { return (string)this["Step7"]; } set { this["Step7"] = value; } }
            public string Step8 { get { return (string)this["Step8"]; } set { this["Step8"] = value; } }
            public string Step9 { get { return (string)this["Step9"]; } set { this["Step9"] = value; } }
            public string Step10 { get { return (string)this["Step10"]; } set { this["Step10"] = value; } }
        }

        public class DataTable4Row : DataRow
        {
            internal DataTable4Row(DataRowBuilder rb) : base(rb) { }
            public string ParaName { get { return (string)this["ParaName"]; } set { this["ParaName"] = value; } }
            /// <summary>
            /// Blockn is likewise column n, after ParaName at column 0.
            /// </summary>
            public string Block1 { get { return (string)this["Block1"]; } set { this["Block1"] = value; } }
            public string Block2 { get { return (string)this["Block2"]; } set { this["Block2"] = value; } }
            public string Block3 { get { return (string)this["Block3"]; } set { this["Block3"] = value; } }
            public string Block4 { get { return (string)this["Block4"]; } set { this["Block4"] = value; } }
            public string Block5 { get { return (string)this["Block5"]; } set { this["Block5"] = value; } }
            public string Block6 { get { return (string)this["Block6"]; } set { this["Block6"] = value; } }
            public string Block7 { get { return (string)this["Block7"]; } set { this["Block7"] = value; } }
            public string Block8 { get { return (string)this["Block8"]; } set { this["Block8"] = value; } }
            public string Block9 { get { return (string)this["Block9"]; } set { this["Block9"] = value; } }
            public string Block10 { get { return (string)this["Block10"]; } set { this["Block10"] = value; } }
        }

        public class DataTable5Row : DataRow
        {
            internal DataTable5Row(DataRowBuilder rb) : base(rb) { }
            public string ParaName { get { return (string)this["ParaName"]; } set { this["ParaName"] = value; } }
            /// <summary>
            /// Patternn is likewise column n, after ParaName at column 0.
            /// </summary>
            public string Pattern1 { get { return (string)this["Pattern1"]; } set { this["Pattern1"] = value; } }
            public string Pattern2 { get { return (string)this["Pattern2"]; } set { this["Pattern2"] = value; } }
            public string Pattern3 { get { return (string)this["Pattern3"]; } set { this["Pattern3"] = value; } }
            public string Pattern4 { get { return (string)this["Pattern4"]; } set { this["Pattern4"] = value; } }
            public string Pattern5 { get { return (string)this["Pattern5"]; } set { this["Pattern5"] = value; } }
            public string Pattern6 { get { return (string)this["Pattern6"]; } set { this["Pattern6"] = value; } }
            public string Pattern7 { get { return (string)this["Pattern7"]; } set { this["Pattern7"] = value; } }
            public string Pattern8 { get { return (string)this["Pattern8"]; } set { this["Pattern8"] = value; } }
            public string Pattern9 { get { return (string)this["Pattern9"]; } set { this["Pattern9"] = value; } }
            public string Pattern10 { get { return (string)this["Pattern10"]; } set { this["Pattern10"] = value; } }
        }
    }
}
