/*
 * Defines a pluggable job importer. Initialize supplies lookup tables for authors, departments,
 * job types, department and type pairs and typists, along with the author mode and author id. The
 * importer can then be configured, shown as a dialog, started and stopped, and it reports through
 * ImporterEvent.
 */
using System;
using System.Data;

namespace Drabetia.Client.Services.JobImport
{
    public interface IImporter
    {
        string Name { get;  }
        string URI { get; set; }
        bool IsDisposed { get; }
        bool IsConfigured { get; }

        string SkinName { get; set; }
        event EventHandler<ImporterEventArgs> ImporterEvent;

        void Dispose();

        bool Configure();
        void ShowDialog();
        bool Start();
        bool Stop();

        /// <summary>
        /// Each overload extends the one before it: the second adds a user id and password, and the
        /// third also adds an author list table.
        /// </summary>
        void Initialize(DataTable Authors, DataTable Departments, DataTable JobTypes, DataTable DeptTypes,
           DataTable Typists, bool IsAuthorImport, int AuthorId, string SkinName);

        void Initialize(DataTable Authors, DataTable Departments, DataTable JobTypes, DataTable DeptTypes,
           DataTable Typists, bool IsAuthorImport, int AuthorId, string SkinName,
           string UserId, string Password);

        void Initialize(DataTable Authors, DataTable Departments, DataTable JobTypes, DataTable DeptTypes,
           DataTable Typists, bool IsAuthorImport,int AuthorId, string SkinName,
           string UserId, string Password, DataTable AuthorList);        
    }
}
