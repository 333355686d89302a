/*
 * Reads and writes rows of one PostgreSQL table, whose name is fixed at construction, without
 * knowing its columns in advance. Every public method first calls GetSchema. That is an empty
 * query whose result carries the column list, the primary key and which columns allow nulls. The
 * method then builds one statement from that shape and hands it, with numbered $n parameters, to
 * DataLib.LoadTable. Identifiers always pass through Quote, and values never enter the SQL text.
 * Writes and deletes end in RETURNING, so the count of returned rows reports whether any row was
 * touched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.Exception;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold
{
    /// <summary>
    /// Data access for one master or plan table in PostgreSQL. The table's key and its NOT NULL
    /// columns are read from the database itself, so one class serves every master.
    /// </summary>
    public class DEMasterDAL : IDEMasterDAL, IDEMasterDALExtended, IDEMasterDALNew
    {
        #region member variables

        /// <summary>
        /// Shared by every call: each public method runs both its schema query and its statement
        /// through this same instance.
        /// </summary>
        private DataLib dataLibrary = null;
        /// <summary>
        /// Quoted, so the name keeps its case.
        /// </summary>
        private string tableName = null;

        #endregion

        #region Constructor

        /// <summary>
        /// A null DataLib stands for the default connection.
        /// </summary>
        public DEMasterDAL(DataLib dataLib, string masterTable)
        {
            this.dataLibrary = dataLib ?? new DataLib();
            // Quote doubles any embedded double quote, so a"b becomes "a""b". A null table name
            // makes the Replace call throw NullReferenceException here.
            this.tableName = Quote(masterTable);
        }

        #endregion

        #region IDEMasterDAL Members

        public DataTable GetMasterKeyData(string sortColumn)
        {
            string keyColumn = null;
            string columns = null;
            try
            {
                // The table must have a primary key. Only its first column is used, here and in
                // every other method.
                keyColumn = GetSchema().PrimaryKey[0].ColumnName;
                // An empty or null sort column falls back to the key, so the list then comes in
                // key order.
                if (string.IsNullOrEmpty(sortColumn))
                {
                    sortColumn = keyColumn;
                }
                // The key is selected only once when it is also the sort column. For key AgencyID
                // and sort Name the statement reads SELECT "AgencyID", "Name" FROM the table ORDER
                // BY "Name".
                columns = sortColumn == keyColumn ? Quote(keyColumn) : Quote(keyColumn) + ", " + Quote(sortColumn);
                return this.dataLibrary.LoadTable("SELECT " + columns + " FROM " + this.tableName + " ORDER BY " + Quote(sortColumn));
            }
            catch
            {
                throw;
            }
        }

        public DataRow GetMasterRow(object primaryKeyValue)
        {
            DataTable table = null;
            try
            {
                table = GetSchema();
                // A null key asks for a blank row built from the schema, not added to any table.
                // The tests rely on its key being DBNull, so that SaveMaster will insert it.
                if (primaryKeyValue == null)
                {
                    return table.NewRow();
                }
                // The schema table is replaced by the query result, which has the same columns;
                // the key value goes in as $1.
                table = this.dataLibrary.LoadTable("SELECT * FROM " + this.tableName + " WHERE " + Quote(table.PrimaryKey[0].ColumnName) + " = $1", primaryKeyValue);
                // An unknown key returns no rows and yields null rather than throwing.
                return table.Rows.Count == 0 ? null : table.Rows[0];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes only the table's own columns; a caller may have added others to the row.
        /// </summary>
        public bool SaveMaster(DataRow masterRow)
        {
            DataTable schema = null;
            string keyColumn = null;
            List<string> columns = new List<string>();
            List<string> placeholders = new List<string>();
            List<object> values = new List<object>();
            DataTable written = null;
            try
            {
                schema = GetSchema();
                keyColumn = schema.PrimaryKey[0].ColumnName;
                // Walks the table's columns in schema order. The key is left out, so the database
                // supplies it on insert and it is never rewritten on update. Columns the caller's
                // row lacks are also left out, so they keep their default or stored value.
                foreach (DataColumn column in schema.Columns)
                {
                    if (column.ColumnName != keyColumn && masterRow.Table.Columns.Contains(column.ColumnName))
                    {
                        values.Add(masterRow[column.ColumnName]);
                        columns.Add(Quote(column.ColumnName));
                        // Each placeholder is numbered by the count just reached, so $1..$n line
                        // up with values. With Name and Code written, the lists are ("Name",
                        // "Code") and ($1, $2).
                        placeholders.Add("$" + values.Count);
                    }
                }
                // A DBNull key marks a row never saved, such as GetMasterRow(null) hands out; any
                // other key value means update.
                if (masterRow[keyColumn] == DBNull.Value)
                {
                    written = this.dataLibrary.LoadTable("INSERT INTO " + this.tableName + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", placeholders) + ") RETURNING " + Quote(keyColumn), values.ToArray());
                    // The generated key is written back into the caller's row, so saving the same
                    // row object again takes the update branch.
                    masterRow[keyColumn] = written.Rows[0][0];
                }
                else
                {
                    // The key is appended after the written values, so with two columns written it
                    // becomes $3 in the WHERE clause.
                    values.Add(masterRow[keyColumn]);
                    // The ROW(...) form keeps the column-list SET valid in PostgreSQL even when
                    // only one column is written.
                    written = this.dataLibrary.LoadTable("UPDATE " + this.tableName + " SET (" + string.Join(", ", columns) + ") = ROW(" + string.Join(", ", placeholders) + ") WHERE " + Quote(keyColumn) + " = $" + values.Count + " RETURNING " + Quote(keyColumn), values.ToArray());
                }
                // True when the insert returned its key or the update matched a row. An update for
                // a key no longer present returns no row and so false.
                return written.Rows.Count > 0;
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteMaster(object primaryKeyValue)
        {
            string keyColumn = null;
            try
            {
                // Quoted once and used both in the filter and in RETURNING.
                keyColumn = Quote(GetSchema().PrimaryKey[0].ColumnName);
                // Deleting an unknown key returns no rows, so the result is false rather than an
                // exception.
                return this.dataLibrary.LoadTable("DELETE FROM " + this.tableName + " WHERE " + keyColumn + " = $1 RETURNING " + keyColumn, primaryKeyValue).Rows.Count > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every column the table declares NOT NULL, the key aside, must hold a value that is not
        /// blank.
        /// </summary>
        public bool ValidateMaster(DataRow masterRow)
        {
            DataTable schema = null;
            ErrorCollection errors = new ErrorCollection();
            try
            {
                schema = GetSchema();
                foreach (DataColumn column in schema.Columns)
                {
                    // Reads each NOT NULL column from the caller's row by name, so the row must
                    // carry all of them or the indexer throws. Convert.ToString turns DBNull into
                    // an empty string, so a missing value and a whitespace-only value such as
                    // three spaces both fail.
                    if (!column.AllowDBNull && column != schema.PrimaryKey[0] && string.IsNullOrWhiteSpace(Convert.ToString(masterRow[column.ColumnName])))
                    {
                        // The field is the column name and the message is built from it, for
                        // example field Name with "Enter valid Name."; the numeric code is always
                        // 0 here.
                        errors.Add(new Error(ErrorTypes.Validation, SeverityTypes.Critical, 0, column.ColumnName, "Enter valid " + column.ColumnName + "."));
                    }
                }
                // All blank columns are gathered first and thrown together in one exception, so
                // the caller sees every failing field at once.
                if (errors.Count > 0)
                {
                    throw new Bralerio.AppServices.Exception.Exception(errors);
                }
                return false;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region IDEMasterDALExtended Members

        public DataSet GetLookUpViewData(DBParameters parameters)
        {
            string filter = "";
            List<object> values = new List<object>();
            DataSet lookUpView = new DataSet();
            try
            {
                // Values and filter text grow in the same loop, so each placeholder number matches
                // its value in whatever order DBParameters enumerates. {Name: n, FolioAlertID: k}
                // becomes WHERE "Name" = $1 AND "FolioAlertID" = $2.
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    values.Add(parameter.Value);
                    filter += (values.Count == 1 ? " WHERE " : " AND ") + Quote(parameter.Key) + " = $" + values.Count;
                }
                // With no parameters the filter stays empty and the whole table comes back, as the
                // DataSet's only table, Tables[0].
                lookUpView.Tables.Add(this.dataLibrary.LoadTable("SELECT * FROM " + this.tableName + filter, values.ToArray()));
                return lookUpView;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// The table's columns, with no rows: its key and NOT NULL columns come marked.
        /// </summary>
        private DataTable GetSchema()
        {
            // WHERE false matches no row, so only the description of the columns comes back.
            return this.dataLibrary.LoadTable("SELECT * FROM " + this.tableName + " WHERE false");
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        #endregion
    }
}
