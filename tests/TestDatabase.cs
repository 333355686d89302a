using System;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF.Tests
{
    /// <summary>
    /// The database that db/start made, and rows put there by hand for the read-only classes.
    /// </summary>
    internal static class TestDatabase
    {
        internal static readonly DataLib DataLib = new DataLib();

        /// <summary>
        /// Inserts a row with that name and returns its new key.
        /// </summary>
        internal static object InsertNamed(string table, string keyColumn, string name)
        {
            return DataLib.LoadTable("INSERT INTO \"" + table + "\" (\"Name\") VALUES ($1) RETURNING \"" + keyColumn + "\"", name).Rows[0][0];
        }

        internal static string UniqueName()
        {
            return "test " + Guid.NewGuid();
        }
    }
}
