using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Fentenor.Model;

namespace FenteNor.Repository
{
    //Where C: So the _DataContext or the Context passed in to be type DbContext
    //where C : new() So that you can dynamically instantiate it
    public class BaseRepository<C> : IDisposable where C : DbContext, new()
    {
        #region Fields
        private C _DataContext;
        private const string CODE_FILE = "BaseRepository";
        #endregion Fields

        #region Properties
        //so any class that is going to inherit this class can enable serialization
        protected virtual bool AllowSerialization
        {
            // The getter returns ProxyCreationEnabled, but the setter stores the inverse. Setting
            // true disables proxies, and reading it afterwards gives false.
            get { return _DataContext.Configuration.ProxyCreationEnabled; }
            set { _DataContext.Configuration.ProxyCreationEnabled = !value; }
        }
        #endregion Properties

        #region Contructors
        public BaseRepository()
        {
        }
        #endregion Constructors

        #region Data Context

        /// <summary>
        /// Get current DataContext or creates a new one if it doesn't exist. All DataContext must be of this type.
        /// </summary>
        public virtual C DataContext
        {
            // The context is created lazily on first access and then reused for the life of the
            // repository.
            get
            {
                if (_DataContext == null)
                {
                    _DataContext = new C();

                    // Do not force DB initialization
                    Database.SetInitializer<C>(null);

                    // This turns proxy creation off, so related entities have to be loaded with
                    // Include.
                    AllowSerialization = true;
                }

                return _DataContext;
            }
        }
        #endregion Data Context

        #region CRUD methods
        public virtual void Dispose()
        {
            if (DataContext != null)
            {
                DataContext.Dispose();
            }
        }

        public bool Exist<T>(Expression<Func<T, bool>> predicate) where T : class
        {
            return DataContext.Set<T>().Any(predicate);
        }

        /// <summary>
        /// Save data that does not have an identity column.
        /// </summary>
        /// <typeparam name="T">Class in the model.</typeparam>
        /// <param name="modifiedData">Instace of class.</param>
        public virtual void Save<T>(T modifiedData) where T : class
        {
            //Set the property to edit rather than new
            DataContext.Set<T>().AddOrUpdate(modifiedData);
            DataContext.SaveChanges();
        }

        public List<T> Load<T>(Expression<Func<T, bool>> predicate) where T : class
        {
            var returnData = new List<T>();

            // A null predicate loads the whole table.
            if (predicate == null)
            {
                returnData = DataContext.Set<T>().ToList();
            }
            else
            {
                returnData = DataContext.Set<T>().Where(predicate).ToList();
            }

            return returnData;
        }

        public void Delete<T>(Expression<Func<T, bool>> predicate) where T : class
        {
            List<T> entities = DataContext.Set<T>().Where(predicate).ToList();
            // ToList never returns null, so the delete always runs. An empty match calls
            // SaveChanges with nothing to remove.
            if (entities != null)
            {
                DataContext.Set<T>().RemoveRange(entities);
                DataContext.SaveChanges();
            }
        }
        #endregion CRUD methods

        #region Database Actions
         public double GetDatabaseSize()
        {
            double returnData = 0;
            try
            {
                // This casts the EF context's own connection and only closes it after use,
                // so other calls later rely on EF reopening a closed connection.
                SqlConnection conn = (SqlConnection)DataContext.Database.Connection;
                {
                    conn.Open();

                    try
                    {
                        var command = new SqlCommand("SELECT size/128.0 AS SizeMB FROM sys.database_files WHERE type IN (0)", conn);

                        var reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            returnData = Convert.ToDouble(reader.GetValue(0));
                            break;
                        }
                        reader.Close();
                    }
                    catch (Exception ex)
                    {
                        this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return returnData;
        }
        #endregion Database Actions

        #region Error Log
        public void CaptureErrorLog(string appName, string userName, string machineName, string errorMessage)
        {
            ErrorLog error = new ErrorLog
            {
                ErrorLogId = Guid.NewGuid(),
                AppName = appName,
                UserName = userName,
                MachineName = machineName,
                ErrorMessage = errorMessage,
                CreatedDate = DateTime.UtcNow + CurrentStatus.UTCOffset
            };

            Database.SetInitializer<C>(null);
            using (C logContext = new C())
            {
                logContext.Set<ErrorLog>().Add(error);
                logContext.SaveChanges();
            }
        }
        #endregion Error Log
    }
}
