/*
 * Declares the table access offered on an organization's database. It covers raw commands,
 * inserts, updates and deletes by row id with the acting user name, and table reads with an
 * optional parameterized filter, sort and page. It also includes the info and error logging used
 * by the writes.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace QuaviRa.DataAccess.Client
{
    public interface IDataAccessClient
    {
        int ExecuteCommand(string commandText);
        void Insert(string tableName, List<DbParameterModel> values, Guid id, string userName);
        void Update(string tableName, List<DbParameterModel> values, Guid id, string userName);
        void DeleteItem(string tableName, Guid id, string userName);
        DataTable GetDataTable(string tableName);
        DataTable GetDataTable(string tableName, string where, WhereParameter[] whereArguments, string sort, int pageSize, int pageIndex);
        void LogInfo(string assemblyName, string className, string methodName, string message);
        void LogError(string assemblyName, string className, string methodName, string message);
    }
}
